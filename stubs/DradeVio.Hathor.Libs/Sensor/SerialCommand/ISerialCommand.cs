// Stand-in for the vendor framework's serial command (DradeVio.Hathor.Libs.Sensor.SerialCommand).
namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>A command sent to a serial instrument and the reply it expects.</summary>
    public interface ISerialCommand
    {
        string Info { get; }

        /// <summary>The command name that starts the packet.</summary>
        string Command { get; }

        /// <summary>How many reply packets the command expects.</summary>
        int ResponseCount { get; }

        bool IsResponseFinished { get; }

        /// <summary>True when each reply packet is handed to FromPacket(packet, i) with its number.</summary>
        bool IsResponseArray { get; }

        byte[] ToPacket();

        void FromPacket(byte[] packet);

        void FromPacket(byte[] packet, int i);
    }
}
