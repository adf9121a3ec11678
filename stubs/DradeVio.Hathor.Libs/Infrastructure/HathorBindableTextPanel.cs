// Stand-in for the vendor framework's read-only text panel (DradeVio.Hathor.Libs.Infrastructure.HathorBindableTextPanel).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public class HathorBindableTextPanel
    {
        public HathorBindableTextPanel(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public static implicit operator HathorBindableTextPanel(string value)
        {
            return new HathorBindableTextPanel(value);
        }
    }
}
