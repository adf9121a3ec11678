// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Infrastructure.IHathorSerializationSubBinder).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public interface IHathorSerializationSubBinder
    {
    }
}
