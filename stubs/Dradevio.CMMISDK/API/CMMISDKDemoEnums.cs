// Stand-in for the instrument SDK's demo-instrument value sets (namespace Dradevio.CMMISDK.API): calibration state,
// data kind, specular component and aperture, with the names the demo instruments use.
namespace Dradevio.CMMISDK.API
{
    public enum _CMMISDK_CalStatus
    {
        Off,
        Ok,
        OkWithDateLimit,
        NG,
    }

    public enum _CMMISDK_DataType
    {
        Color,
        Spectral,
    }

    public enum _CMMISDK_SpecularComponent
    {
        SCI = 1,
        SCE = 2,
        SCI_SCE = 3,
        CMMISDK_SCIEX = SCI,
        CMMISDK_SCE = SCE,
        CMMISDK_SCIXSCE = SCI_SCE,
    }

    public enum _CMMISDK_MeasureArea
    {
        CMMISDK_DiameterLarge = 1,
        CMMISDK_DiameterMiddle = 2,
        CMMISDK_DiameterSmall = 3,
    }
}
