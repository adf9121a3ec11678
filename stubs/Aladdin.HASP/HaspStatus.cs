// Stand-in for the HASP licence runtime's status codes (Aladdin.HASP.HaspStatus).
namespace Aladdin.HASP
{
    /// <summary>The result of a runtime call; only StatusOk is a success.</summary>
    public enum HaspStatus
    {
        StatusOk = 0,
        KeyNotFound,
        EmptyScopeResults,
        RehostNotAllowed
    }
}
