// Stand-in for the HASP licence runtime's memory file ids (Aladdin.HASP.HaspFileId).
namespace Aladdin.HASP
{
    public enum HaspFileId
    {
        ReadWrite
    }
}
