// Stand-in for the vendor framework's colour calculation (DradeVio.Hathor.Libs.Core.Color.CalcColor).
using System;

namespace DradeVio.Hathor.Libs.Core.Color
{
    public static class CalcColor
    {
        /// <summary>Code of L*a*b* values.</summary>
        public const int Lab = 1101;

        /// <summary>Code of Hunter Lab values.</summary>
        public const int HunterLab = 1601;

        /// <summary>Turns colour values of the given kind (Lab 1101, Hunter Lab 1601) back into X, Y, Z.</summary>
        public static ColorXYZ CalculateInvert(int colorCode, ObservationConditionItem condition, double[] values)
        {
            var white = WhitePoint.Of(condition.Illuminant, condition.Observer);
            double x, y, z;
            switch (colorCode)
            {
                case Lab:
                    var fy = (values[0] + 16.0) / 116.0;
                    var fx = fy + values[1] / 500.0;
                    var fz = fy - values[2] / 200.0;
                    x = white[0] * InverseF(fx);
                    y = white[1] * InverseF(fy);
                    z = white[2] * InverseF(fz);
                    break;
                case HunterLab:
                    var ka = 175.0 / 198.04 * (white[0] + white[1]);
                    var kb = 70.0 / 218.11 * (white[1] + white[2]);
                    var yr = Math.Pow(values[0] / 100.0, 2);
                    var sy = Math.Sqrt(yr);
                    y = yr * white[1];
                    x = (values[1] * sy / ka + yr) * white[0];
                    z = (yr - values[2] * sy / kb) * white[2];
                    break;
                default:
                    throw new NotSupportedException(string.Format("Colour code {0} cannot be inverted.", colorCode));
            }
            return new ColorXYZ(x, y, z, condition.Observer, condition.Illuminant);
        }

        private static double InverseF(double t)
        {
            const double delta = 6.0 / 29.0;
            return t > delta ? t * t * t : 3 * delta * delta * (t - 4.0 / 29.0);
        }
    }
}
