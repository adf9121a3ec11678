// Stand-in for the vendor framework's calibration record list (DradeVio.Hathor.Libs.Core.CalibrationHistory.CalibrationHistories).
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.Core.CalibrationHistory
{
    public class CalibrationHistories : ICalibrationHistories
    {
        private readonly List<CalibrationHistory> _histories = new List<CalibrationHistory>();

        public void Add(CalibrationHistory history)
        {
            _histories.Add(history);
        }

        public DateTimeOffset? GetCaibrationDate(int measuredType, int measurementArea, int specularComponent, int calibrationType)
        {
            return _histories
                .Where(h => h.MeasuredType == measuredType && h.MeasurementArea == measurementArea
                            && h.SpecularComponent == specularComponent && h.CalibrationType == calibrationType)
                .Select(h => (DateTimeOffset?)h.Date)
                .Max();
        }
    }
}
