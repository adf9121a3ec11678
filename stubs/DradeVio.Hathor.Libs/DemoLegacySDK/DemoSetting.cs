// Stand-in for the vendor framework's demo instrument setting (DradeVio.Hathor.Libs.DemoLegacySDK).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    /// <summary>A setting of the demo instrument: its value and the values it accepts.</summary>
    public abstract class DemoSetting
    {
        public CapabilityList Capability { get; } = new CapabilityList();

        public int Data { get; set; }
    }
}
