using System;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO.SubBinder
{
    /// <summary>
    /// Maps stored CM5 condition type names to a concrete versioned DTO so records saved under
    /// older or base names still load.
    /// </summary>
    public class CM5MeasurementConditionDTOSubBinder : IHathorSerializationSubBinder
    {
        public string BaseTypeName
        {
            get => "CM5MeasurementConditionDTO";
        }
        /// <summary>
        /// Compared by exact string, so a renamed assembly makes every stored CM5 record fail to
        /// bind here.
        /// </summary>
        private string _assemblyName = "DradeVio.Hathor.Sensors.CM5Sensor.CM5";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            // This plugin ignore the difference of assembly versions. So no version check necessary.
            if (assemblyName != _assemblyName)
                return false;

            // TypeName is expressed in dot seperated string like this.
            // Aaa.Bbb.Ccc         : Ccc is TypeName
            // Aaa.Bbb.Ccc.Ddd     : Ddd is nested Type of Ccc
            // Aaa.Bbb+Ccc.Ddd+Eee : Eee is nested Type of Ddd. Ddd is nested type of Ccc.
            //                       Ccc is first level type existing in Bbb namespace

            var tn = typeFullName;
            // For "A.B+C+D" this takes "C", the first nested segment, not the last; for
            // "A.B.CM5MeasurementConditionDTO_V1" it takes the text after the last dot.
            if (tn.Contains('+'))
                tn = tn.Split('+')[1];
            else
                tn = tn.Split('.').Last();

            // Bind base type and versioned type
            if (!tn.StartsWith(BaseTypeName))
                return false;
            // If versioned type exists, bind the type
            else if (tn == "CM5MeasurementConditionDTO_V1")
            {
                t = typeof(CM5MeasurementConditionDTO_V1);
                return true;
            }

            // Base type and latest version bind to the latest versioned type
            t = typeof(CM5MeasurementConditionDTO_V2);
            return true;
        }
    }
}
