// Stand-in for the HASP licence runtime (Aladdin.HASP.Hasp).
using System;

namespace Aladdin.HASP
{
    /// <summary>
    /// Login, key information, transfer and update calls. No key is present on this machine, so
    /// every call is refused: logins fail and information queries find no key.
    /// </summary>
    public class Hasp : IDisposable
    {
        public Hasp(HaspFeature feature)
        {
            Feature = feature;
        }

        public HaspFeature Feature { get; }

        public HaspStatus Login(byte[] vendorCode, string scope)
        {
            return HaspStatus.KeyNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.KeyNotFound;
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile(fileId);
        }

        public static HaspStatus GetInfo(string scope, string format, byte[] vendorCode, ref string info)
        {
            info = string.Empty;
            return HaspStatus.EmptyScopeResults;
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            info = string.Empty;
            return HaspStatus.EmptyScopeResults;
        }

        public static HaspStatus Transfer(string action, string scope, string vendorCode, string recipient, ref string info)
        {
            info = string.Empty;
            return HaspStatus.KeyNotFound;
        }

        public static HaspStatus Update(string update, ref string acknowledge)
        {
            acknowledge = string.Empty;
            return HaspStatus.KeyNotFound;
        }

        public void Dispose()
        {
        }
    }
}
