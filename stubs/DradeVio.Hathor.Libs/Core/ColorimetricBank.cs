// Stand-in for the vendor framework's colorimetric values (DradeVio.Hathor.Libs.Core.ColorimetricBank).
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Colorimetric;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>Values the instrument computed itself (indices, differences), as text by kind.</summary>
    public class ColorimetricBank : MeasuredDataComponent
    {
        public Dictionary<ColorimetricTypeEnum, string> Values { get; } = new Dictionary<ColorimetricTypeEnum, string>();
    }
}
