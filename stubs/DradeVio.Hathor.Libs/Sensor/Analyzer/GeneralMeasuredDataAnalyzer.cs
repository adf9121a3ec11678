// Stand-in for the vendor framework's measured data analyser (DradeVio.Hathor.Libs.Sensor.Analyzer.GeneralMeasuredDataAnalyzer).
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Sensor.Analyzer
{
    /// <summary>Reads properties and values out of measured data, whatever the instrument.</summary>
    public class GeneralMeasuredDataAnalyzer
    {
        /// <summary>The property of the code from each bank that holds one, in bank order, as T.</summary>
        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return measuredData.Banks
                .Where(b => b.HasProperty(pCode))
                .Select(b => b.Property(pCode))
                .OfType<T>();
        }

        /// <summary>The largest spectral value, or null when the data holds no spectrum.</summary>
        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            var values = measuredData.Spectrums.SelectMany(s => s.Data).ToList();
            return values.Count == 0 ? (double?)null : values.Max();
        }

        public bool IsValidText(TextValidator validator, string text)
        {
            return validator.IsValid(text);
        }
    }
}
