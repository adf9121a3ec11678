// Stand-in for the vendor framework's reason a condition cannot be applied (DradeVio.Hathor.Libs.Core.CannotApplyCause).
namespace DradeVio.Hathor.Libs.Core
{
    public enum CannotApplyCause
    {
        None,
        InvalidCondition,
    }
}
