// Stand-in for the vendor framework's combo box entry (DradeVio.Hathor.Libs.Infrastructure.HathorComboBoxItem<T>).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public class HathorComboBoxItem<T>
    {
        public HathorComboBoxItem(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public T Value { get; }

        public string Text { get; }

        public override string ToString()
        {
            return Text;
        }
    }
}
