// Stand-in for the vendor framework's combo box view property (DradeVio.Hathor.Libs.Infrastructure.ApplicableHathorComboBoxProperty<T>).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>A choice among items; Value is the chosen item (null when the value is none of them).</summary>
    public class ApplicableHathorComboBoxProperty<T> : ApplicableProperty<HathorComboBoxItem<T>>
    {
        public ApplicableHathorComboBoxProperty(T value, ObservableCollection<HathorComboBoxItem<T>> items, object tag, double width)
            : base(items.FirstOrDefault(i => EqualityComparer<T>.Default.Equals(i.Value, value)))
        {
            Items = items;
            Tag = tag;
            Width = width;
        }

        public ObservableCollection<HathorComboBoxItem<T>> Items { get; }

        public object Tag { get; }

        public double Width { get; }

        /// <summary>Chooses the item holding the value, if there is one.</summary>
        public void ChangeValue(T value)
        {
            var item = Items.FirstOrDefault(i => EqualityComparer<T>.Default.Equals(i.Value, value));
            if (item != null)
            {
                Value = item;
            }
        }
    }
}
