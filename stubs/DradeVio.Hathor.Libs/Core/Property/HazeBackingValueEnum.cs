// Stand-in for the vendor framework's value set of HazeBacking (DradeVio.Hathor.Libs.Core.Property.HazeBackingValueEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum HazeBackingValueEnum
    {
        BlackBack,
        WhiteBack,
    }
}
