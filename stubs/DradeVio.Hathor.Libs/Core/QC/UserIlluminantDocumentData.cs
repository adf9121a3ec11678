// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.UserIlluminantDocumentData).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class UserIlluminantDocumentData
    {
    }
}
