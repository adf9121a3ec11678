// Stand-in for the vendor framework's string-resource id (DradeVio.Hathor.Libs.Infrastructure.IDString).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>The id of a localised string.</summary>
    public sealed class IDString
    {
        public IDString(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public static implicit operator IDString(string id)
        {
            return new IDString(id);
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
