// Stand-in for the vendor framework's colour value builder (DradeVio.Hathor.Libs.Core.DataBuilder.XYZBuilder).
using DradeVio.Hathor.Libs.Core.Color;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    /// <summary>Builds a colour bank: X, Y, Z under an observer and illuminant; AddIlluminant starts a further entry.</summary>
    public class XYZBuilder : MeasuredDataComponentBuilder<XYZBuilder>
    {
        private readonly ColorBank _bank;
        private double _x;
        private double _y;
        private double _z;
        private ObserverEnum _observer;
        private IlluminantEnum _illuminant = IlluminantEnum.D65;
        private ColorSpaceEnum _originalColorSpace = ColorSpaceEnum.XYZ;

        public XYZBuilder() : this(new ColorBank())
        {
        }

        private XYZBuilder(ColorBank bank) : base(bank)
        {
            _bank = bank;
        }

        public XYZBuilder X(double x)
        {
            _x = x;
            return this;
        }

        public XYZBuilder Y(double y)
        {
            _y = y;
            return this;
        }

        public XYZBuilder Z(double z)
        {
            _z = z;
            return this;
        }

        public XYZBuilder XYZ(double x, double y, double z)
        {
            return X(x).Y(y).Z(z);
        }

        public XYZBuilder Observer(ObserverEnum observer)
        {
            _observer = observer;
            return this;
        }

        public XYZBuilder Illuminant(IlluminantEnum illuminant)
        {
            _illuminant = illuminant;
            return this;
        }

        public XYZBuilder OriginalColorSpace(ColorSpaceEnum colorSpace)
        {
            _originalColorSpace = colorSpace;
            return this;
        }

        /// <summary>Stores the values set so far as one entry and starts the next (for a further illuminant).</summary>
        public XYZBuilder AddIlluminant()
        {
            _bank.Add(new ColorXYZ(_x, _y, _z, _observer, _illuminant) { OriginalColorSpace = _originalColorSpace });
            return this;
        }

        internal void Complete()
        {
            AddIlluminant();
        }
    }
}
