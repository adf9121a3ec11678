// Stand-in for the vendor framework's typed serial command parameter (DradeVio.Hathor.Libs.Sensor.SerialCommand.SerialCommandParameter_t<T>).
namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>A parameter holding a value of type T.</summary>
    public abstract class SerialCommandParameter_t<T> : CommandParameterBase
    {
        protected SerialCommandParameter_t(string name) : base(name)
        {
        }

        public T Value { get; set; }
    }
}
