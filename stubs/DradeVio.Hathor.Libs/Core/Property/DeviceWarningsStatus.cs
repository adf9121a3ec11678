// Stand-in for the vendor framework's measured-data property DeviceWarningsStatus (DradeVio.Hathor.Libs.Core.Property.DeviceWarningsStatus).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceWarningsStatus : PropertyBase<int>
    {
        public DeviceWarningsStatus(int value) : base(PropertyCode.DeviceWarningsStatus, value)
        {
        }
    }
}
