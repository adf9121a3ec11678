// Stand-in for the vendor framework's common string ids (DradeVio.Hathor.Libs.Infrastructure.IDSConst): the ids the project names.
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public static class IDSConst
    {
        public static readonly IDString IDS_SENSOR_CONNECT_ERR = new IDString("IDS_SENSOR_CONNECT_ERR");
    }
}
