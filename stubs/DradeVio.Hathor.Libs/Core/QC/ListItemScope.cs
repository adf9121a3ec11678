// Stand-in for the vendor framework's list item scope (DradeVio.Hathor.Libs.Core.QC.ListItemScope).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public enum ListItemScope
    {
        Global,
        GlobalOnly,
    }
}
