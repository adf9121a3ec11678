// Stand-in for the vendor framework's measured-data property DeviceModel (DradeVio.Hathor.Libs.Core.Property.DeviceModel).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceModel : PropertyBase<string>
    {
        public DeviceModel(string value) : base(PropertyCode.DeviceModel, value)
        {
        }

        public static implicit operator DeviceModel(string model)
        {
            return model == null ? null : new DeviceModel(model);
        }

        public static implicit operator string(DeviceModel model)
        {
            return model?.Value;
        }
    }
}
