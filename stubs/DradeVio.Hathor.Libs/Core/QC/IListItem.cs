// Stand-in for the vendor framework's list item (DradeVio.Hathor.Libs.Core.QC.IListItem).
namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>An item a tolerance or a display list refers to, known by its code.</summary>
    public interface IListItem
    {
        int Id { get; }
    }
}
