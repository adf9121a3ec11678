// Stand-in for the vendor framework's deep-copy interface (DradeVio.Hathor.Libs.Infrastructure.IDeepCloneable<T>).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public interface IDeepCloneable<T>
    {
        T DeepClone();
    }
}
