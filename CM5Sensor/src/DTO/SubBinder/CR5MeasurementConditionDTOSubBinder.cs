using System;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO;
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO.SubBinder
{
    /// <summary>
    /// Same scheme as the CM5 sub-binder, for CR5 condition records.
    /// </summary>
    public class CR5MeasurementConditionDTOSubBinder : IHathorSerializationSubBinder
    {
        public string BaseTypeName => "CR5MeasurementConditionDTO";
        /// <summary>
        /// Both CR5 and CM5 records are expected from the same assembly name.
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
            // For "A.B+C+D" the first nested segment "C" is used; otherwise the last dot-separated
            // part.
            if (tn.Contains('+'))
                tn = tn.Split('+')[1];
            else
                tn = tn.Split('.').Last();

            // Bind base type and versioned type
            if (!tn.StartsWith(BaseTypeName))
                return false;
            // If versioned type exists, bind the type
            else if (tn == "CR5MeasurementConditionDTO_V1")
            {
                t = typeof(CR5MeasurementConditionDTO_V1);
                return true;
            }

            // Base type and latest version bind to the latest versioned type
            t = typeof(CR5MeasurementConditionDTO_V2);
            return true;
        }
    }
}
