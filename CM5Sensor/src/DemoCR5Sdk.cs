/*
 * Supplies fixed settings for a demo CR5 model of the CM5-series SDK through three overrides. Each
 * override fills ref parameters that the base class hands in, setting a capability list and a
 * default choice.
 */
using Dradevio.CMMISDK.API;
using DradeVio.Hathor.Libs.DemoLegacySDK;
using System.Collections.Generic;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public class DemoCR5Sdk : DemoCM5SeriesSdk
    {
        public DemoCR5Sdk()
        {
        }

        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalPlateId)
        {
            // The shared base setup runs first and gets the white calibration plate id by
            // reference. The instrument info is then replaced with a new object, so any value
            // passed in is discarded.
            InstInfoCommInit(ref whiteCalPlateId);
            instrumentInfo = new InstrumentInfo("510",
                9999999, 1, 0, 9999, 360, 740, 10);
        }

        protected override void InitMeasArea(ref MeasArea area)
        {
            List<int> capability = new List<int>
            {
                (int) _CMMISDK_MeasureArea.CMMISDK_DiameterSmall,
                (int)_CMMISDK_MeasureArea.CMMISDK_DiameterMiddle,
                (int)_CMMISDK_MeasureArea.CMMISDK_DiameterLarge
            };
            // The small, middle and large diameters are all offered, while the small one is the
            // default.
            area.Capability.SetProperty(capability);
            area.Data = (int)_CMMISDK_MeasureArea.CMMISDK_DiameterSmall;
        }

        protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
        {
            // Keys 1 to 3 map to the three specular modes, and writing by index overwrites any
            // entries already held for those keys.
            convertMeasScieTable[1] = _CMMISDK_SpecularComponent.CMMISDK_SCIEX;
            convertMeasScieTable[2] = _CMMISDK_SpecularComponent.CMMISDK_SCE;
            convertMeasScieTable[3] = _CMMISDK_SpecularComponent.CMMISDK_SCIXSCE;

            List<int> capability = new List<int>
            {
                (int) _CMMISDK_SpecularComponent.CMMISDK_SCIEX,
                (int)_CMMISDK_SpecularComponent.CMMISDK_SCE,
                (int)_CMMISDK_SpecularComponent.CMMISDK_SCIXSCE
            };
            scie.Capability.SetProperty(capability);
            // SCE is the default, even though it is second in the capability list.
            scie.Data = (int)_CMMISDK_SpecularComponent.CMMISDK_SCE;
        }
    }
}
