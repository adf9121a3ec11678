// Stand-in for the vendor framework's demo instrument result (DradeVio.Hathor.Libs.DemoLegacySDK.LegacySdkError).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public enum LegacySdkError
    {
        Success,
        CmdRetryShortage,
        CmdAnyError,
        CmdTimeoutError,
    }
}
