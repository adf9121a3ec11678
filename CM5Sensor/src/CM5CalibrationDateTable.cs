/*
 * Tracks calibration dates and a calibration status for each of the six pairings of SCI or SCE
 * specular component with SAV, MAV or LAV measurement area. SetConditions picks the row that
 * matches the current measurement conditions, inside a lock, and adjusts its status for the user
 * calibration mode. The Update methods then write into that row and the Get methods read from it.
 * Until the first SetConditions no row is picked, so the Update methods change nothing and the
 * status query throws. A dark calibration clears the later dates, and a white calibration counts
 * as complete only when user calibration mode is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CM5CalibrationDateTable : ICalibrationDateTable
    {
        // Constructor
        internal CM5CalibrationDateTable()
        {
            // FindRow and UpdateCalibrationDateRows look rows up with Single, so each pair must
            // appear here exactly once.
            _calibrationDateRows = new List<CM5CalibrationDateRow>()
            {
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCI, CM5Const.CM5MeasurementAreaEnum.SAV),
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCI, CM5Const.CM5MeasurementAreaEnum.MAV),
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCI, CM5Const.CM5MeasurementAreaEnum.LAV),
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCE, CM5Const.CM5MeasurementAreaEnum.SAV),
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCE, CM5Const.CM5MeasurementAreaEnum.MAV),
                new CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum.SCE, CM5Const.CM5MeasurementAreaEnum.LAV),
            };

            // Starts empty, so status and date queries throw until SetConditions picks a row.
            _currnetCalibrationDateRows = new List<CM5CalibrationDateRow>();
        }

        #region ICalibrationDateTable Member

        public SensorCalibrationStatus GetCalibrationStatus()
        {
            // Returns the first status in _calibrationStatusOrderList that any current row holds,
            // so the least advanced row wins; for example, rows at WhiteCalibratied and
            // DarkCalibratied give DarkCalibratied.
            foreach (var calibrationStatus in _calibrationStatusOrderList)
            {
                var rows = _currnetCalibrationDateRows.Where(item => item.CalibrationStatus == calibrationStatus);

                if (rows.Any())
                {
                    return rows.First().CalibrationStatus;
                }
            }

            // Reached when there are no current rows, or when no row's status is in the order
            // list.
            throw new ArgumentException();
        }

        public DateTimeOffset? GetLastDarkCalibrationDate()
        {
            var calibrationStatus = GetCalibrationStatus();

            if (calibrationStatus == SensorCalibrationStatus.Unknown || calibrationStatus == SensorCalibrationStatus.NotCalibrated)
            {
                return null;
            }

            // Takes the latest dark date across the current rows; with the single row that
            // SetCurrentCalibrationDateRow picks, this is just that row's date.
            return _currnetCalibrationDateRows.Max(item => item.DarkCalibrationDate);
        }

        public DateTimeOffset? GetLastWhiteCalibrationDate()
        {
            var calibrationStatus = GetCalibrationStatus();

            // DarkCalibratied is excluded as well, because UpdateDarkCalibrationDate clears the
            // white date.
            if (calibrationStatus == SensorCalibrationStatus.Unknown || calibrationStatus == SensorCalibrationStatus.NotCalibrated || calibrationStatus == SensorCalibrationStatus.DarkCalibratied)
            {
                return null;
            }

            return _currnetCalibrationDateRows.Max(item => item.WhiteCalibrationDate);
        }

        public DateTimeOffset? GetLastGlossCalibrationDate()
        {
            throw new NotSupportedException();
        }

        public DateTimeOffset? GetLastUserCalibrationDate()
        {
            // UserCalibratied can also come from a white calibration made outside user calibration
            // mode, so the date returned here may be null.
            if (GetCalibrationStatus() == SensorCalibrationStatus.UserCalibratied)
            {
                return _currnetCalibrationDateRows.Max(item => item.UserCalibrationDate);
            }
            else
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Must run before any Update or Get call. The order matters: the outgoing rows are copied
        /// back first, then the new row is picked, then its status is adjusted for the new mode.
        /// </summary>
        internal void SetConditions(CM5Const.CM5SpecularComponentEnum specularComponent, CM5Const.CM5MeasurementAreaEnum measurementArea, bool userCalibrationMode)
        {
            lock (_lock)
            {
                _specularComponent = specularComponent;
                _measurementArea = measurementArea;
                _userCalibrationMode = userCalibrationMode;

                TheLogger.Info($"Set MeasurementConditions.SpecularComponent:{_specularComponent} , MeasurementArea:{_measurementArea}");

                #region Update _currnetCalibrationDateRows

                UpdateCalibrationDateRows();


                #endregion

                #region Set _currntCalibrationDateRow

                SetCurrentCalibrationDateRow();

                #endregion

                #region Update Calibrationstatus

                UpdateCalibrationStatus();

                #endregion
            }
        }

        /// <summary>
        /// A new dark calibration makes the later steps invalid, so the white and user dates are
        /// cleared and the status drops to DarkCalibratied.
        /// </summary>
        public void UpdateDarkCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var item in _currnetCalibrationDateRows)
            {
                item.DarkCalibrationDate = calibrationDate;
                item.WhiteCalibrationDate = null;
                item.UserCalibrationDate = null;
                item.CalibrationStatus = SensorCalibrationStatus.DarkCalibratied;
            }
        }

        public void UpdateWhiteCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var item in _currnetCalibrationDateRows)
            {
                item.WhiteCalibrationDate = calibrationDate;
                // In user calibration mode a user calibration must still follow, so the status
                // stops at WhiteCalibratied. Otherwise the white step completes calibration, and
                // the row becomes UserCalibratied with no user date.
                item.CalibrationStatus = _userCalibrationMode ? SensorCalibrationStatus.WhiteCalibratied : SensorCalibrationStatus.UserCalibratied;
            }
        }

        public void UpdateGlossCalibrationDate(DateTimeOffset? calibrationDate)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The dark and white dates are left as they are; only the last step is recorded.
        /// </summary>
        public void UpdateUserCalibrationDate(DateTimeOffset? calibrationDate)
        {
            foreach (var item in _currnetCalibrationDateRows)
            {
                item.UserCalibrationDate = calibrationDate;
                item.CalibrationStatus = SensorCalibrationStatus.UserCalibratied;
            }
        }


        private void SetCurrentCalibrationDateRow()
        {
            var rows = new List<CM5CalibrationDateRow>();

            // Only SCI and SCE are accepted. Any other value throws before
            // _currnetCalibrationDateRows is replaced, so the previous rows stay picked.
            switch (_specularComponent)
            {
                case CM5Const.CM5SpecularComponentEnum.SCI:
                case CM5Const.CM5SpecularComponentEnum.SCE:
                    rows.Add(FindRow(_specularComponent, _measurementArea));
                    break;
                default:
                    throw new ArgumentException($"Invaid SpecularComponent.{_specularComponent}");
            }

            _currnetCalibrationDateRows = rows;

            if (!_currnetCalibrationDateRows.Any())
            {
                throw new ArgumentException($"The measurement conditions are invalid.SpecularComponent:{_specularComponent} , MeasurementArea:{_measurementArea}");
            }
        }


        private CM5CalibrationDateRow FindRow(
            CM5Const.CM5SpecularComponentEnum specularComponent,
            CM5Const.CM5MeasurementAreaEnum measurementArea)
        {
            // Single throws InvalidOperationException when no row matches, for example for an area
            // outside SAV, MAV and LAV.
            var row = _calibrationDateRows.Where(calibrationDateRow =>
                calibrationDateRow.MeasurementArea == measurementArea &&
                calibrationDateRow.SpecularComponent == specularComponent).Single();

            TheLogger.Info($"MeasurementCondition.SpecularComponent:{row.SpecularComponent} , MeasurementArea:{row.MeasurementArea}");
            return row;
        }


        private void UpdateCalibrationDateRows()
        {
            // On the first call there is nothing to copy back.
            if (_currnetCalibrationDateRows.Count() == 0)
            {
                return;
            }

            foreach (var row in _currnetCalibrationDateRows)
            {
                var item = _calibrationDateRows.Where(calibrationDateRow =>
                  calibrationDateRow.MeasurementArea == row.MeasurementArea &&
                  calibrationDateRow.SpecularComponent == row.SpecularComponent).Single();

                // The user date is not copied here; only the dark and white dates and the status
                // are.
                item.DarkCalibrationDate = row.DarkCalibrationDate;
                item.WhiteCalibrationDate = row.WhiteCalibrationDate;
                item.CalibrationStatus = row.CalibrationStatus;
            }
        }

        private void UpdateCalibrationStatus()
        {
            foreach (var row in _currnetCalibrationDateRows)
            {
                // Rows that have a user date keep their status. Other rows go through the
                // remapping, which changes only the WhiteCalibratied and UserCalibratied states.
                if (!row.UserCalibrationDate.HasValue)
                {
                    var calibrationStatus = row.CalibrationStatus;
                    UpdateCalibrationStatusMain(ref calibrationStatus);
                    row.CalibrationStatus = calibrationStatus;
                }
            }
        }

        /// <summary>
        /// Maps WhiteCalibratied and UserCalibratied to each other according to
        /// _userCalibrationMode; the result is written back through the parameter.
        /// </summary>
        private void UpdateCalibrationStatusMain(ref SensorCalibrationStatus sensorCalibrationStatus)
        {
            switch (sensorCalibrationStatus)
            {
                // Example: a row left at WhiteCalibratied in user mode becomes UserCalibratied
                // when the mode is switched off. That is the same status
                // UpdateWhiteCalibrationDate would have set in that mode.
                case SensorCalibrationStatus.WhiteCalibratied:
                    sensorCalibrationStatus = _userCalibrationMode ? sensorCalibrationStatus : SensorCalibrationStatus.UserCalibratied;
                    break;
                // A UserCalibratied status without a user date comes from a white calibration, so
                // it falls back to WhiteCalibratied when user mode is switched on.
                case SensorCalibrationStatus.UserCalibratied:
                    sensorCalibrationStatus = _userCalibrationMode ? SensorCalibrationStatus.WhiteCalibratied : sensorCalibrationStatus;
                    break;
                default:
                    break;
            }
        }

        #region Member

        /// <summary>
        /// Listed from least to most advanced; GetCalibrationStatus scans it in this order and
        /// throws if a row's status is not listed.
        /// </summary>
        private static readonly IEnumerable<SensorCalibrationStatus> _calibrationStatusOrderList = new List<SensorCalibrationStatus>()
        {
            SensorCalibrationStatus.Unknown,
            SensorCalibrationStatus.NotCalibrated,
            SensorCalibrationStatus.DarkCalibratied,
            SensorCalibrationStatus.WhiteCalibratied,
            SensorCalibrationStatus.UserCalibratied,
        };

        private List<CM5CalibrationDateRow> _calibrationDateRows; // To always keep
        /// <summary>
        /// FindRow returns rows from _calibrationDateRows itself, so changes made through this list
        /// also change those rows.
        /// </summary>
        private IEnumerable<CM5CalibrationDateRow> _currnetCalibrationDateRows; // Secured according to measuring conditions

        private CM5Const.CM5SpecularComponentEnum _specularComponent;
        private CM5Const.CM5MeasurementAreaEnum _measurementArea;
        private bool _userCalibrationMode;

        /// <summary>
        /// Only SetConditions takes this lock.
        /// </summary>
        private object _lock = new object();

        #endregion
    }
}
