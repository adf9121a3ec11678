// Stand-in for the vendor framework's tristimulus value (DradeVio.Hathor.Libs.Core.Color.ColorXYZ).
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.Color
{
    /// <summary>X, Y, Z under one observer and illuminant, and the colour space the values were given in.</summary>
    public class ColorXYZ
    {
        public ColorXYZ(double x, double y, double z, ObserverEnum observer, IlluminantEnum illuminant)
        {
            X = x;
            Y = y;
            Z = z;
            Observer = observer;
            Illuminant = illuminant;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public ObserverEnum Observer { get; }

        public IlluminantEnum Illuminant { get; }

        public ColorSpaceEnum OriginalColorSpace { get; set; } = ColorSpaceEnum.XYZ;
    }
}
