// Stand-in for the vendor framework's colour space conversion (DradeVio.Hathor.Libs.Core.ColorimetricConverter).
using System;
using DradeVio.Hathor.Libs.Core.Color;

namespace DradeVio.Hathor.Libs.Core
{
    public static class ColorimetricConverter
    {
        /// <summary>CIE 1976 L*a*b* of X, Y, Z under the entry's illuminant and observer.</summary>
        public static void ConvertXyzToLab(ColorXYZ color, out double l, out double a, out double b)
        {
            var white = WhitePoint.Of(color.Illuminant, color.Observer);
            var fx = F(color.X / white[0]);
            var fy = F(color.Y / white[1]);
            var fz = F(color.Z / white[2]);
            l = 116.0 * fy - 16.0;
            a = 500.0 * (fx - fy);
            b = 200.0 * (fy - fz);
        }

        /// <summary>Hunter L, a, b of X, Y, Z under the entry's illuminant and observer.</summary>
        public static void ConvertXyzToHunterLab(ColorXYZ color, out double l, out double a, out double b)
        {
            var white = WhitePoint.Of(color.Illuminant, color.Observer);
            var ka = 175.0 / 198.04 * (white[0] + white[1]);
            var kb = 70.0 / 218.11 * (white[1] + white[2]);
            var yr = color.Y / white[1];
            var sy = Math.Sqrt(yr);
            l = 100.0 * sy;
            a = sy == 0 ? 0 : ka * (color.X / white[0] - yr) / sy;
            b = sy == 0 ? 0 : kb * (yr - color.Z / white[2]) / sy;
        }

        private static double F(double t)
        {
            const double delta = 6.0 / 29.0;
            return t > delta * delta * delta ? Math.Pow(t, 1.0 / 3.0) : t / (3 * delta * delta) + 4.0 / 29.0;
        }
    }
}
