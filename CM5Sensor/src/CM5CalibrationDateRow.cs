/*
 * Holds the dark, white and user calibration dates and a calibration status for one pairing of
 * specular component and measurement area.
 */
using System;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CM5CalibrationDateRow
    {
        public CM5CalibrationDateRow(CM5Const.CM5SpecularComponentEnum specularComponent, CM5Const.CM5MeasurementAreaEnum measurementArea)
        {
            SpecularComponent = specularComponent;
            MeasurementArea = measurementArea;
        }

        internal CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }
        internal CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }
        /// <summary>
        /// Null means no date is recorded; when a dark date is set through the table, the white and
        /// user dates are cleared.
        /// </summary>
        internal DateTimeOffset? DarkCalibrationDate { get; set; }
        internal DateTimeOffset? WhiteCalibrationDate { get; set; }
        internal DateTimeOffset? UserCalibrationDate { get; set; }
        internal Libs.Sensor.SensorCalibrationStatus CalibrationStatus { get; set; }
    }
}
