// Stand-in for the vendor framework's colour data (DradeVio.Hathor.Libs.Core.ColorBank).
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Color;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>Colour values of one sample, one entry per illuminant.</summary>
    public class ColorBank : MeasuredDataComponent
    {
        private readonly List<ColorXYZ> _colors = new List<ColorXYZ>();

        public int Count
        {
            get { return _colors.Count; }
        }

        public ColorXYZ this[int index]
        {
            get { return _colors[index]; }
        }

        public void Add(ColorXYZ color)
        {
            _colors.Add(color);
        }
    }
}
