// Stand-in for the vendor framework's editable view property (DradeVio.Hathor.Libs.Infrastructure.ApplicableProperty<T>).
using System.Collections.Generic;
using System.ComponentModel;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>A value shown in a settings view, with whether it may be edited; changes are notified.</summary>
    public class ApplicableProperty<T> : IApplicableProperty
    {
        private T _value;
        private bool _editable = true;

        public ApplicableProperty(T value)
        {
            _value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public T Value
        {
            get { return _value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(_value, value))
                {
                    _value = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                }
            }
        }

        public bool Editable
        {
            get { return _editable; }
            set
            {
                if (_editable != value)
                {
                    _editable = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Editable)));
                }
            }
        }
    }
}
