// Stand-in for the vendor framework's serial port (DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial).
// A normal port name ("COM3", "/dev/ttyUSB0") opens System.IO.Ports.SerialPort; a name "tcp:HOST:PORT" opens a
// TCP connection instead (a serial-over-network adapter, or a simulated instrument on this machine). The setting
// (environment variable) HATHOR_SERIAL_<port name>, e.g. HATHOR_SERIAL_COM7=tcp:127.0.0.1:5000, sends a port to another.
using System;
using System.IO;
using System.Net.Sockets;
using System.IO.Ports;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows
{
    public class Serial : IDisposable
    {
        public const string TcpPrefix = "tcp:";

        public enum Parity
        {
            None = 0,
            Odd = 1,
            Even = 2,
            NoParity = None,
            NOPARITY = None,
        }

        public enum StopBits
        {
            One = 1,
            Two = 2,
            OnestopBit = One,
            ONESTOPBIT = One,
        }

        public enum Handshake
        {
            None = 0,
            XOnXOff = 1,
            RequestToSend = 2,
            noHandshake = None,
            NONE = None,
        }

        private readonly string _port;
        private readonly int _baudRate;
        private readonly Parity _parity;
        private readonly int _dataBits;
        private readonly StopBits _stopBits;
        private readonly Handshake _handshake;
        private readonly bool _dtrEnable;
        private SerialPort _serialPort;
        private TcpClient _tcpClient;

        public Serial(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake, bool dtrEnable)
        {
            _port = port;
            _baudRate = baudRate;
            _parity = parity;
            _dataBits = dataBits;
            _stopBits = stopBits;
            _handshake = handshake;
            _dtrEnable = dtrEnable;
        }

        public string PortName
        {
            get { return _port; }
        }

        /// <summary>The open line, or null before Open and after Close.</summary>
        public Stream Stream { get; private set; }

        public void Open()
        {
            var port = (_port == null ? null : Environment.GetEnvironmentVariable("HATHOR_SERIAL_" + _port)) ?? _port;
            try
            {
                if (port != null && port.StartsWith(TcpPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    var endpoint = port.Substring(TcpPrefix.Length);
                    var colon = endpoint.LastIndexOf(':');
                    _tcpClient = new TcpClient();
                    _tcpClient.Connect(endpoint.Substring(0, colon), int.Parse(endpoint.Substring(colon + 1)));
                    _tcpClient.NoDelay = true;
                    Stream = _tcpClient.GetStream();
                }
                else
                {
                    _serialPort = new SerialPort(port, _baudRate, (System.IO.Ports.Parity)(int)_parity, _dataBits,
                        (System.IO.Ports.StopBits)(int)_stopBits);
                    _serialPort.Handshake = (System.IO.Ports.Handshake)(int)_handshake;
                    _serialPort.DtrEnable = _dtrEnable;
                    _serialPort.Open();
                    Stream = _serialPort.BaseStream;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is UnauthorizedAccessException
                                       || ex is ArgumentException || ex is FormatException || ex is InvalidOperationException)
            {
                Close();
                throw new Exceptions.ConnectFailedSensorException(string.Format("Cannot open port {0}: {1}", _port, ex.Message));
            }
        }

        public void Close()
        {
            Stream = null;
            _serialPort?.Close();
            _serialPort = null;
            _tcpClient?.Close();
            _tcpClient = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
