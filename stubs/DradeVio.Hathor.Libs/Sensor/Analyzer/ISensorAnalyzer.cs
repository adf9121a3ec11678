// Stand-in for the vendor framework's interface (DradeVio.Hathor.Libs.Sensor.Analyzer.ISensorAnalyzer).
namespace DradeVio.Hathor.Libs.Sensor.Analyzer
{
    public interface ISensorAnalyzer
    {
    }
}
