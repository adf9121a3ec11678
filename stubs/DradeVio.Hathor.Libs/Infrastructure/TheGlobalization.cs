// Stand-in for the vendor framework's string localisation (DradeVio.Hathor.Libs.Infrastructure.TheGlobalization).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Translates string ids to text; this stand-in holds no translations, so an id reads as itself.</summary>
    public class TheGlobalization
    {
        public static TheGlobalization Default { get; } = new TheGlobalization();

        public string T(IDString id)
        {
            return id.Id;
        }
    }
}
