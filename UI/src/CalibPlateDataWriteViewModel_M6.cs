using System;
using System.Collections.Generic;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// Calibration plate data write for the CM-M6: twelve white data sets, one per angle, read
    /// from a .cw6 file and written to the instrument with progress.
    /// </summary>
    public class CalibPlateDataWriteViewModel_M6
    {
        public class WhiteCalibrationData
        {
            public WhiteCalibrationData(int wave, double reflectance)
            {
                Wavelength = wave;
                Reflectance = reflectance;
            }

            public int Wavelength { get; set; }
            public double Reflectance { get; set; }

            /// <summary>The row as the page's list shows it.</summary>
            public override string ToString()
            {
                return string.Format("{0} nm   {1:F2}", Wavelength, Reflectance);
            }
        }

        private readonly InstrumentHandler myHandler;

        public CalibPlateDataWriteViewModel_M6(InstrumentHandler handler)
        {
            myHandler = handler;
            myHandler.GetCalibrationPlateData();
            AngleTable = Enum.GetValues(typeof(CalibrationPlateData_M6.Angle)).Cast<CalibrationPlateData_M6.Angle>().ToList();
        }

        public List<CalibrationPlateData_M6.Angle> AngleTable { get; private set; }

        public string GetFileExtention
        {
            get { return "(*" + CalibrationPlateData_M6.FileExtension + ")|*" + CalibrationPlateData_M6.FileExtension; }
        }

        /// <summary>
        /// The data read from the last plate file, or null before a file is read.
        /// </summary>
        public CalibrationPlateData_M6 ImportFileData { get; private set; }

        public List<WhiteCalibrationData> GetWhiteCalData(CalibrationPlateData_M6.Angle angle)
        {
            return ToRows(myHandler.CalibrationPlateData_M6, angle);
        }

        public List<WhiteCalibrationData> GetWhiteCalFileData(CalibrationPlateData_M6.Angle angle)
        {
            return ToRows(ImportFileData, angle);
        }

        public void ReadWhiteCalibrationPlateFile(string filePath)
        {
            ImportFileData = new CalibrationPlateDataFileImport_M6().WhiteCalibrationDataImportForM6(filePath, myHandler.ConnectedInstInfo, myHandler.CalibrationPlateData_M6);
        }

        /// <summary>
        /// Writes the twelve sets (countUpAction runs after each), then reads the instrument's data
        /// back for display. Runs on the progress dialog's worker thread.
        /// </summary>
        public void SetWhiteCalibrationData(CalibrationPlateData_M6 data, Action countUpAction)
        {
            myHandler.SetCalibrationPlateDataForM6(data, countUpAction);
            myHandler.GetCalibrationPlateData();
        }

        private static List<WhiteCalibrationData> ToRows(CalibrationPlateData_M6 data, CalibrationPlateData_M6.Angle angle)
        {
            if (data == null)
            {
                return new List<WhiteCalibrationData>();
            }
            return data.GetCalibrationWaveList(angle)
                .Select((x, i) => new WhiteCalibrationData(data.MinWaveLength + i * data.WaveLengthPitch, x))
                .ToList();
        }
    }
}
