// Stand-in for the vendor framework's calibration record (DradeVio.Hathor.Libs.Core.CalibrationHistory.CalibrationHistory).
using System;

namespace DradeVio.Hathor.Libs.Core.CalibrationHistory
{
    /// <summary>When a calibration of one kind was done for one measuring condition (type, area, specular component as numbers).</summary>
    public class CalibrationHistory
    {
        public enum CalibrationTypeEnum
        {
            Factory,
            User,
        }

        public CalibrationHistory(int measuredType, int measurementArea, int specularComponent, int calibrationType, DateTimeOffset date)
        {
            MeasuredType = measuredType;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            CalibrationType = calibrationType;
            Date = date;
        }

        public int MeasuredType { get; }

        public int MeasurementArea { get; }

        public int SpecularComponent { get; }

        public int CalibrationType { get; }

        public DateTimeOffset Date { get; }
    }
}
