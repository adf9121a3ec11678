// Stand-in for the vendor framework's reference whites (DradeVio.Hathor.Libs.Core.Color).
using System;
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.Color
{
    /// <summary>Tristimulus values of the perfect white (Y = 100) for an illuminant and observer (CIE 15 tables).</summary>
    public static class WhitePoint
    {
        private static readonly Dictionary<(IlluminantEnum, ObserverEnum), double[]> Table = new Dictionary<(IlluminantEnum, ObserverEnum), double[]>
        {
            { (IlluminantEnum.A, ObserverEnum.Angle2), new[] { 109.850, 100.0, 35.585 } },
            { (IlluminantEnum.A, ObserverEnum.Angle10), new[] { 111.144, 100.0, 35.200 } },
            { (IlluminantEnum.C, ObserverEnum.Angle2), new[] { 98.074, 100.0, 118.232 } },
            { (IlluminantEnum.C, ObserverEnum.Angle10), new[] { 97.285, 100.0, 116.145 } },
            { (IlluminantEnum.D50, ObserverEnum.Angle2), new[] { 96.422, 100.0, 82.521 } },
            { (IlluminantEnum.D50, ObserverEnum.Angle10), new[] { 96.720, 100.0, 81.427 } },
            { (IlluminantEnum.D65, ObserverEnum.Angle2), new[] { 95.047, 100.0, 108.883 } },
            { (IlluminantEnum.D65, ObserverEnum.Angle10), new[] { 94.811, 100.0, 107.304 } },
            { (IlluminantEnum.F2, ObserverEnum.Angle2), new[] { 99.187, 100.0, 67.395 } },
            { (IlluminantEnum.F2, ObserverEnum.Angle10), new[] { 103.280, 100.0, 69.026 } },
            { (IlluminantEnum.F7, ObserverEnum.Angle2), new[] { 95.044, 100.0, 108.755 } },
            { (IlluminantEnum.F7, ObserverEnum.Angle10), new[] { 95.792, 100.0, 107.687 } },
            { (IlluminantEnum.F11, ObserverEnum.Angle2), new[] { 100.966, 100.0, 64.370 } },
            { (IlluminantEnum.F11, ObserverEnum.Angle10), new[] { 103.866, 100.0, 65.627 } },
        };

        public static double[] Of(IlluminantEnum illuminant, ObserverEnum observer)
        {
            if (illuminant == IlluminantEnum.D65CutoffUV)
            {
                illuminant = IlluminantEnum.D65;
            }
            else if (illuminant == IlluminantEnum.D50CutoffUV)
            {
                illuminant = IlluminantEnum.D50;
            }
            double[] white;
            if (!Table.TryGetValue((illuminant, observer), out white))
            {
                throw new NotSupportedException(string.Format("No reference white for {0} / {1}.", illuminant, observer));
            }
            return white;
        }
    }
}
