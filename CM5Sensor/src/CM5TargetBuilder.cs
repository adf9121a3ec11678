using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Class that generates CM5-customized TargetBuilder for CM5
    /// </summary>
    public class CM5TargetBuilder : TargetBuilder
    {
        /// <summary>
        /// CM5TargetBuilder.
        /// </summary>
        /// <param name="builder">CM5のTargetBuilder</param>
        public CM5TargetBuilder(CM5DataBuilder builder) 
        : base(builder)
        {
        }
    }
}
