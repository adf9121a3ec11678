// Stand-in for the vendor framework's colour value list item (DradeVio.Hathor.Libs.Core.QC.ICalcColorListItem).
namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>A list item computed from colour data (a colour value or a colour difference).</summary>
    public interface ICalcColorListItem : IListItem
    {
    }
}
