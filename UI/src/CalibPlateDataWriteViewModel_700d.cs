using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Control;

namespace UI
{
    /// <summary>
    /// Calibration plate data write for the CM-700d family: the instrument's white plate data per
    /// area next to the data of a plate file (.cwm for MAV, the .cws beside it for SAV; the
    /// tab-delimited Shift-JIS layout of the other plate files), and the write of the file data.
    /// </summary>
    public class CalibPlateDataWriteViewModel_700d
    {
        public class WhiteCalibrationData
        {
            public WhiteCalibrationData(int wave, double sciref, double sceref)
            {
                Wavelength = wave;
                SCIRef = sciref;
                SCERef = sceref;
            }

            public int Wavelength { get; set; }
            public double SCIRef { get; set; }
            public double SCERef { get; set; }

            /// <summary>The row as the page's list shows it.</summary>
            public override string ToString()
            {
                return string.Format("{0} nm   {1:F2}   {2:F2}", Wavelength, SCIRef, SCERef);
            }
        }

        private const string FileExtention = ".cwm";
        private readonly CM700dInstrumentHandler myHandler;
        private CM700dCalibrationPlateData importFileData;

        public CalibPlateDataWriteViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;
            myHandler.LoadCalibrationPlateData();
            // One entry per area the model has; an empty table means MAV only.
            MeasurementAreaTable = myHandler.CalibPlateMeasAreaTable.Select(x => new ComboBoxItem(x)).ToList();
        }

        public List<ComboBoxItem> MeasurementAreaTable { get; private set; }

        public string GetFileExtention
        {
            get { return "(*" + FileExtention + ")|*" + FileExtention; }
        }

        public List<WhiteCalibrationData> MavWhiteCalData { get { return ToRows(myHandler.CalibPlateData?.MavSciWhiteCalibrationPlateData, myHandler.CalibPlateData?.MavSceWhiteCalibrationPlateData); } }
        public List<WhiteCalibrationData> SavWhiteCalData { get { return ToRows(myHandler.CalibPlateData?.SavSciWhiteCalibrationPlateData, myHandler.CalibPlateData?.SavSceWhiteCalibrationPlateData); } }
        public List<WhiteCalibrationData> MavWhiteCalImportFileData { get { return ToRows(importFileData?.MavSciWhiteCalibrationPlateData, importFileData?.MavSceWhiteCalibrationPlateData); } }
        public List<WhiteCalibrationData> SavWhiteCalImportFileData { get { return ToRows(importFileData?.SavSciWhiteCalibrationPlateData, importFileData?.SavSceWhiteCalibrationPlateData); } }

        public bool IsWhiteDataFile(string filename)
        {
            return Path.GetExtension(filename) == FileExtention;
        }

        /// <summary>
        /// Reads the MAV file, and the SAV file beside it when the model has a SAV area. A file
        /// whose wavelengths differ from the instrument's is refused.
        /// </summary>
        public void ReadWhiteCalibrationPlateFile(string filePath)
        {
            var data = new CM700dCalibrationPlateData(CM700dCalibrationPlateData.MIN_WAVE_LENGTH, CM700dCalibrationPlateData.MAX_WAVE_LENGTH, CM700dCalibrationPlateData.WAVE_LENGTH_PITCH);
            ReadFile(filePath, data, out IDictionary<int, double> sci, out IDictionary<int, double> sce);
            data.MavSciWhiteCalibrationPlateData = sci;
            data.MavSceWhiteCalibrationPlateData = sce;
            if (MeasurementAreaTable.Any(x => x.ItemCode == "ID_STCONFIG_MEASCOND_SAV"))
            {
                ReadFile(Path.ChangeExtension(filePath, ".cws"), data, out sci, out sce);
                data.SavSciWhiteCalibrationPlateData = sci;
                data.SavSceWhiteCalibrationPlateData = sce;
            }
            importFileData = data;
        }

        public void WriteCalibrationPlateData()
        {
            myHandler.SetCalibrationPlateData(importFileData);
            myHandler.LoadCalibrationPlateData();
        }

        /// <summary>
        /// Layout: plate ID (tab-delimited first field), "min max pitch" wavelengths, a label line,
        /// one SCI value a line, a label line, one SCE value a line.
        /// </summary>
        private static void ReadFile(string filePath, CM700dCalibrationPlateData data, out IDictionary<int, double> sci, out IDictionary<int, double> sce)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            try
            {
                using (var reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis")))
                {
                    data.WhitePlateID = reader.ReadLine().Split('\t')[0];
                    string waveLine = reader.ReadLine();
                    if (int.Parse(waveLine.Substring(0, 3)) != data.MinWaveLength ||
                        int.Parse(waveLine.Substring(4, 3)) != data.MaxWaveLength ||
                        int.Parse(waveLine.Substring(8, 2)) != data.WaveLengthPitch)
                    {
                        throw new Exception("ID_ERROR_READCALFILEDATA");
                    }
                    reader.ReadLine();
                    sci = data.SetWhiteCalibrationPlateData(ReadValues(reader, data.DataCount));
                    reader.ReadLine();
                    sce = data.SetWhiteCalibrationPlateData(ReadValues(reader, data.DataCount));
                }
            }
            catch (FileNotFoundException)
            {
                throw new Exception("ID_ERROR_READCALDATA");
            }
            catch (Exception ex) when (ex.Message != "ID_ERROR_READCALFILEDATA")
            {
                throw new Exception("ID_ERROR_READCALFILEDATA");
            }
        }

        private static double[] ReadValues(StreamReader reader, int count)
        {
            var values = new double[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = NumericUtil.DoubleParseInvariantCulture(reader.ReadLine());
            }
            return values;
        }

        private static List<WhiteCalibrationData> ToRows(IDictionary<int, double> sci, IDictionary<int, double> sce)
        {
            if (sci == null || sce == null)
            {
                return new List<WhiteCalibrationData>();
            }
            return sci.OrderBy(x => x.Key).Select(x => new WhiteCalibrationData(x.Key, x.Value, sce[x.Key])).ToList();
        }
    }
}
