// Stand-in for the vendor framework's colorimetric value builder (DradeVio.Hathor.Libs.Core.DataBuilder.ColorimetricBuilder).
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Colorimetric;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    public class ColorimetricBuilder : MeasuredDataComponentBuilder<ColorimetricBuilder>
    {
        private readonly ColorimetricBank _bank;

        public ColorimetricBuilder() : this(new ColorimetricBank())
        {
        }

        private ColorimetricBuilder(ColorimetricBank bank) : base(bank)
        {
            _bank = bank;
        }

        public ColorimetricBuilder ColorimetricDictionary(Dictionary<ColorimetricTypeEnum, string> values)
        {
            foreach (var pair in values)
            {
                _bank.Values[pair.Key] = pair.Value;
            }
            return this;
        }
    }
}
