using System;
using System.Linq;
using Control;
using Dradevio;
using Xunit;

namespace ConfigTool.Tests.Control
{
    [Collection("InstrumentSdk")]
    public class InstrumentHandlerTests
    {
        private static InstrumentHandler ConnectListed(string model, int serial)
        {
            Environment.SetEnvironmentVariable(ColorManagementMISDK.DevicesVariable, $"CM-23d:500;{model}:{serial}");
            var handler = new InstrumentHandler();
            var instrument = handler.GetConnectableInstInfoList().Single(x => x.InstName == $"{model}({serial})");
            handler.Connect(instrument.ComPort);
            handler.LoadInstrumentInfoAndSettings();
            return handler;
        }

        [Fact]
        public void MeasurementSettingAppliedToListedInstrumentIsReadBack()
        {
            var handler = ConnectListed("CM-26d", 1001);
            handler.InstSettingsData.AutoAverageNum = 5;
            handler.InstSettingsData.Modifies.IsModifiedAutoAverageNum = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 1001);

            Assert.Equal(5, reloaded.InstSettingsData.AutoAverageNum);
            Assert.Equal(1001, reloaded.ConnectedInstInfo.SerialNum);
        }
    }
}
