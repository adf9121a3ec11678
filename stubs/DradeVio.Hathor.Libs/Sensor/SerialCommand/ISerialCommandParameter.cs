// Stand-in for the vendor framework's serial command parameter (DradeVio.Hathor.Libs.Sensor.SerialCommand).
namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>One field of a command packet: formats itself for sending and parses itself from a reply.</summary>
    public interface ISerialCommandParameter
    {
        /// <summary>The field's bytes as sent (ASCII), after its range is checked.</summary>
        byte[] ToPacket();

        /// <summary>Reads the field from packet[index .. index+length) and returns the index after it.</summary>
        int FromPacket(byte[] packet, int index, int length);
    }
}
