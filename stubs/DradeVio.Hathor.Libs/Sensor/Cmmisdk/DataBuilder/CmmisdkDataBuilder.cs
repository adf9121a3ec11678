// Stand-in for the vendor framework's instrument data converter (DradeVio.Hathor.Libs.Sensor.Cmmisdk.DataBuilder.CmmisdkDataBuilder).
using System;
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor.Cmmisdk.DataBuilder
{
    public class CmmisdkDataBuilder
    {
        /// <summary>
        /// Resamples a spectrum onto the wavelengths from..to in steps of pitch (both ends included), interpolating
        /// linearly between the spectrum's points; wavelengths outside the spectrum take its nearest end value.
        /// </summary>
        public void ConvertSpectrumData(SpectrumBank spectrum, (int from, int to, int pitch) range, out double[] data)
        {
            var count = (range.to - range.from) / range.pitch + 1;
            data = new double[count];
            var source = spectrum.Data;
            for (var i = 0; i < count; i++)
            {
                var position = (range.from + i * range.pitch - spectrum.From) / (double)spectrum.Pitch;
                if (position <= 0)
                {
                    data[i] = source[0];
                }
                else if (position >= source.Length - 1)
                {
                    data[i] = source[source.Length - 1];
                }
                else
                {
                    var lower = (int)Math.Floor(position);
                    var fraction = position - lower;
                    data[i] = source[lower] + (source[lower + 1] - source[lower]) * fraction;
                }
            }
        }
    }
}
