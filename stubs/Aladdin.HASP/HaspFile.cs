// Stand-in for the HASP licence runtime's key memory file (Aladdin.HASP.HaspFile).
namespace Aladdin.HASP
{
    /// <summary>A memory file of a key. There is no key, so every access is refused.</summary>
    public class HaspFile
    {
        internal HaspFile(HaspFileId fileId)
        {
            FileId = fileId;
        }

        public HaspFileId FileId { get; }

        public HaspStatus FileSize(ref int size)
        {
            size = 0;
            return HaspStatus.KeyNotFound;
        }

        public HaspStatus Read(byte[] data, int offset, int length)
        {
            return HaspStatus.KeyNotFound;
        }

        public HaspStatus Write(byte[] data, int offset, int length)
        {
            return HaspStatus.KeyNotFound;
        }
    }
}
