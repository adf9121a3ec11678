// Stand-in for the vendor framework's string ids (DradeVio.Hathor.Libs.Infrastructure.IDs): the ids the project names.
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public static class IDs
    {
        public static readonly IDString IDS_SENSORS_PLUGIN_CM5_INSTRUMENTNAME = new IDString("IDS_SENSORS_PLUGIN_CM5_INSTRUMENTNAME");

        public static readonly IDString IDS_SENSORS_PLUGIN_CR5_INSTRUMENTNAME = new IDString("IDS_SENSORS_PLUGIN_CR5_INSTRUMENTNAME");
    }
}
