// Stand-in for the vendor framework's editable view property (DradeVio.Hathor.Libs.Infrastructure.IApplicableProperty).
using System.ComponentModel;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    public interface IApplicableProperty : INotifyPropertyChanged
    {
    }
}
