using DradeVio.Hathor.Libs.Sensor;

namespace Control
{
    /// <summary>
    /// A handler for the models reached over a serial line rather than the instrument SDK.
    /// InstrumentHandlerFactory registers every class of this assembly that implements it; each
    /// needs a public constructor taking the instrument name and a static SupportedDevicesList.
    /// </summary>
    public interface ILegacyInstrumentHandler
    {
        ISensor Connect(ISensorArg arg);

        void Disconnect();

        ConnectableInstInfo ConnectedInstInfo();

        void LoadInstrumentInfoAndSettings();
    }
}
