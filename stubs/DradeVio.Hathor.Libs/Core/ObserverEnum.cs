// Stand-in for the vendor framework's standard observer (DradeVio.Hathor.Libs.Core.ObserverEnum).
namespace DradeVio.Hathor.Libs.Core
{
    public enum ObserverEnum
    {
        Angle2,
        Angle10,
        CIE_1931 = Angle2,
        DegOb2 = Angle2,
        Item2deg = Angle2,
        Observer2 = Angle2,
        ANGLE10 = Angle10,
        DegOb10 = Angle10,
    }
}
