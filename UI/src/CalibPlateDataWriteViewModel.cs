using System.Collections.Generic;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// Calibration plate data write for the SDK models: shows the white (and gloss) plate data held
    /// by the instrument and read from plate files, and writes the file data to the instrument.
    /// </summary>
    public class CalibPlateDataWriteViewModel
    {
        /// <summary>
        /// One list row: a wavelength with its SCI and SCE reflectance; models with one white value
        /// per wavelength show it as SCI.
        /// </summary>
        public class WhiteCalibrationData
        {
            public WhiteCalibrationData(int wave, double sciref, double? sceref)
            {
                Wavelength = wave;
                SCIRef = sciref;
                SCERef = sceref;
            }

            public int Wavelength { get; set; }
            public double SCIRef { get; set; }
            public double? SCERef { get; set; }

            /// <summary>The row as the page's list shows it.</summary>
            public override string ToString()
            {
                return string.Format("{0} nm   {1:F2}   {2:F2}", Wavelength, SCIRef, SCERef);
            }
        }

        private readonly InstrumentHandler myHandler;
        private CalibrationPlateData whiteImportFileData;
        private CalibrationPlateData glossImportFileData;

        public CalibPlateDataWriteViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            myHandler.GetCalibrationPlateData();
            // The gloss models and the two-area models choose the area on the page.
            GetMeasAreaDisplayDataList = new List<ComboBoxItem>
            {
                new ComboBoxItem("ID_STCONFIG_MEASCOND_MAV"),
                new ComboBoxItem("ID_STCONFIG_MEASCOND_SAV"),
            };
        }

        private bool HasGloss
        {
            get { return myHandler.ConnectedInstInfo.InstName == InstrumentHandlerFactory.CM25cG || myHandler.ConnectedInstInfo.InstName == InstrumentHandlerFactory.CM26dG; }
        }

        /// <summary>
        /// The open-file filter after the localized text: white plate files (.cwm, with the .cws
        /// beside it), and gloss plate files (.gum) for the gloss models.
        /// </summary>
        public string GetFileExtention
        {
            get { return HasGloss ? "(*.cwm;*.gum)|*.cwm;*.gum" : "(*.cwm)|*.cwm"; }
        }

        public List<ComboBoxItem> GetMeasAreaDisplayDataList { get; private set; }

        public string GetGlossPlateFileID { get { return glossImportFileData?.GlossPlateID.ToString(); } }

        public List<WhiteCalibrationData> GetMAVSCIEWhiteCalData { get { return ToRows(myHandler.CalibPlateData, true); } }
        public List<WhiteCalibrationData> GetSAVSCIEWhiteCalData { get { return ToRows(myHandler.CalibPlateData, false); } }
        public List<WhiteCalibrationData> GetMAVSCIEWhiteCalFileData { get { return ToRows(whiteImportFileData, true); } }
        public List<WhiteCalibrationData> GetSAVSCIEWhiteCalFileData { get { return ToRows(whiteImportFileData, false); } }

        public double GetMAVGlossCalData { get { return myHandler.CalibPlateData.MAVGlossCalibrationPlateData; } }
        public double GetSAVGlossCalData { get { return myHandler.CalibPlateData.SAVGlossCalibrationPlateData; } }
        public double GetMAVGlossCalFileData { get { return glossImportFileData?.MAVGlossCalibrationPlateData ?? 0; } }
        public double GetSAVGlossCalFileData { get { return glossImportFileData?.SAVGlossCalibrationPlateData ?? 0; } }

        public void ReadWhiteCalibrationPlateFile(string filePath)
        {
            var import = new CalibrationPlateDataFileImport();
            ConnectedInstInfo info = myHandler.ConnectedInstInfo;
            CalibrationPlateData instData = myHandler.CalibPlateData;
            string name = info.InstName;
            if (name == InstrumentHandlerFactory.CM25cG) whiteImportFileData = import.WhiteCalibrationDataImportFor25cG(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM26dG) whiteImportFileData = import.WhiteCalibrationDataImportFor26dG(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM26d) whiteImportFileData = import.WhiteCalibrationDataImportFor26d(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM25d) whiteImportFileData = import.WhiteCalibrationDataImportFor25d(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM23d) whiteImportFileData = import.WhiteCalibrationDataImportFor23d(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM17d) whiteImportFileData = import.WhiteCalibrationDataImportFor17d(filePath, info, instData);
            else if (name == InstrumentHandlerFactory.CM16d) whiteImportFileData = import.WhiteCalibrationDataImportFor16d(filePath, info, instData);
        }

        public void ReadGlossCalibrationPlateFile(string filePath)
        {
            var import = new CalibrationPlateDataFileImport();
            ConnectedInstInfo info = myHandler.ConnectedInstInfo;
            if (info.InstName == InstrumentHandlerFactory.CM25cG) glossImportFileData = import.GlossCalibrationDataImportFor25cG(filePath, info);
            else if (info.InstName == InstrumentHandlerFactory.CM26dG) glossImportFileData = import.GlossCalibrationDataImportFor26dG(filePath, info);
        }

        /// <summary>
        /// Writes the white and gloss data read from files in one go (a plate ID of 0 means that
        /// part is not written), then reads the instrument's data back for display.
        /// </summary>
        public void WriteCalibrationPlateData()
        {
            CalibrationPlateData data = whiteImportFileData ?? new CalibrationPlateData();
            if (glossImportFileData != null)
            {
                data.GlossPlateID = glossImportFileData.GlossPlateID;
                data.MAVGlossCalibrationPlateData = glossImportFileData.MAVGlossCalibrationPlateData;
                data.SAVGlossCalibrationPlateData = glossImportFileData.SAVGlossCalibrationPlateData;
            }
            myHandler.SetCalibrationPlateData(data);
            myHandler.GetCalibrationPlateData();
        }

        private static List<WhiteCalibrationData> ToRows(CalibrationPlateData data, bool mav)
        {
            if (data == null)
            {
                return new List<WhiteCalibrationData>();
            }
            Dictionary<int, double> sci = mav ? data.MavSCIWhiteCalibrationPlateData : data.SavSCIWhiteCalibrationPlateData;
            Dictionary<int, double> sce = mav ? data.MavSCEWhiteCalibrationPlateData : data.SavSCEWhiteCalibrationPlateData;
            if (sci.Count == 0)
            {
                // Models with a single white value per wavelength.
                sci = mav ? data.MavWhiteCalibrationPlateData : data.SavWhiteCalibrationPlateData;
            }
            return sci.OrderBy(x => x.Key)
                .Select(x => new WhiteCalibrationData(x.Key, x.Value, sce.TryGetValue(x.Key, out double v) ? v : (double?)null))
                .ToList();
        }
    }
}
