// Stand-in for the vendor framework's enum (DradeVio.Hathor.Libs.Core.CalibrationHistory.CalibrationTypeEnum).
namespace DradeVio.Hathor.Libs.Core.CalibrationHistory
{
    public enum CalibrationTypeEnum
    {
        Default,
        HAZE,
        UserCalibration,
    }
}
