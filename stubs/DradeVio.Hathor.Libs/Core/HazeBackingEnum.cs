// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.HazeBackingEnum).
namespace DradeVio.Hathor.Libs.Core
{
    public enum HazeBackingEnum
    {
        BLACK_BACKING,
    }
}
