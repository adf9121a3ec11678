// Stand-in for the vendor framework's calibration plate id base (DradeVio.Hathor.Libs.Core).
namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>The id written on a calibration plate, kept to at most MaxLength characters.</summary>
    public abstract class CalibrationPlateId
    {
        protected CalibrationPlateId(string id, int maxLength)
        {
            id = id ?? string.Empty;
            DispString = id.Length > maxLength ? id.Substring(0, maxLength) : id;
            MaxLength = maxLength;
        }

        public string DispString { get; }

        public int MaxLength { get; }

        public override string ToString()
        {
            return DispString;
        }
    }
}
