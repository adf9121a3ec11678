// Stand-in for Xceed.Wpf.Toolkit.SpinEventArgs.
using System.Windows;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>Arguments of the Spinned event, raised before the step is applied.</summary>
    public class SpinEventArgs : RoutedEventArgs
    {
        public SpinEventArgs(RoutedEvent routedEvent, SpinDirection direction)
            : base(routedEvent)
        {
            Direction = direction;
        }

        public SpinDirection Direction { get; private set; }
    }
}
