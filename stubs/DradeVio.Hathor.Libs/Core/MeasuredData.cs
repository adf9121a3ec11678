// Stand-in for the vendor framework's measured data (DradeVio.Hathor.Libs.Core.MeasuredData).
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>The banks one measurement (or stored sample/target) consists of.</summary>
    public class MeasuredData
    {
        public MeasuredData(DataAttribute dataAttribute, IEnumerable<IMeasuredDataComponent> banks)
        {
            DataAttribute = dataAttribute;
            Banks = banks.ToList();
        }

        public DataAttribute DataAttribute { get; }

        public IList<IMeasuredDataComponent> Banks { get; }

        public IEnumerable<SpectrumBank> Spectrums
        {
            get { return Banks.OfType<SpectrumBank>(); }
        }

        public IEnumerable<ColorBank> Colors
        {
            get { return Banks.OfType<ColorBank>(); }
        }

        public IEnumerable<ColorimetricBank> Colorimetrics
        {
            get { return Banks.OfType<ColorimetricBank>(); }
        }

        public bool HasSpectrumData()
        {
            return Spectrums.Any();
        }

        public bool HasColorBankData()
        {
            return Colors.Any();
        }
    }
}
