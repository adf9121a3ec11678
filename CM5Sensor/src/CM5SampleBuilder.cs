using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Class that generates CM5-customized SampleBuilder for CM5
    /// </summary>
    public class CM5SampleBuilder : SampleBuilder
    {
        /// <summary>
        /// CM5SampleBuilder.
        /// </summary>
        /// <param name="builder">CM5のSampleBuilder</param>
        public CM5SampleBuilder(CM5DataBuilder builder)
        : base(builder)
        {
        }
    }
}
