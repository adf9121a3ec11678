// Stand-in for Xceed.Wpf.Toolkit.SpinDirection.
namespace Xceed.Wpf.Toolkit
{
    /// <summary>Direction of one spin step.</summary>
    public enum SpinDirection
    {
        Increase,
        Decrease
    }
}
