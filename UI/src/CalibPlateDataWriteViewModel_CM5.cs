/*
 * Backs a screen that shows the white calibration plate values stored on a CM5 or CR5 instrument
 * next to values read from a calibration file, and writes the file values to the instrument.
 * Stored plate data is turned into per-wavelength rows for five cases (reflectance LAV, MAV and
 * SAV, and petri dish LAV and SAV), and a file read fills the matching five import collections.
 * The selected measurement type and area indices decide which stored and imported pair
 * WhiteCalData and WhiteCalImportFileData point at, and the area alone decides the file extension.
 * The handler supplies the tables, the plate data and the firmware version, so a connected
 * instrument is needed from construction on. After a write, the object takes the handler's plate
 * data again and reruns Initialize, which returns it to its not-imported state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using Control;
using DradeVio.Hathor.Libs.Infrastructure;


namespace UI
{
    public class CalibPlateDataWriteViewModel_CM5 : INotifyPropertyChanged
    {
        /// <summary>
        /// Area codes hidden from the area table when petri dish is selected and the connected
        /// firmware does not compare below 1.10.0000.
        /// </summary>
        private static readonly string[] _visibilityMeasurementAreaList =
            new string[] { "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV" };
        /// <summary>
        /// Area codes hidden for petri dish when the connected firmware compares below 1.10.0000,
        /// so of the three area codes only LAV remains on that firmware.
        /// </summary>
        private static readonly string[] _visibilityMeasurementAreaListV1_1 =
            new string[] { "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV", "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV" };
        private readonly string _instrumentName;
        /// <summary>
        /// Supplies the type and area tables, the connected instrument's version, and the write and
        /// reload calls.
        /// </summary>
        private readonly Control.CM5InstrumentHandler _myHandler;
        /// <summary>
        /// Plate data from the last file read. WriteCalibrationPlateData sends this object, and
        /// Initialize resets it to an empty object.
        /// </summary>
        private CM5CalibrationPlateData _importFileData;
        private bool _isFileDataImported;
        private string _whitePlateID;
        private int _selectedMeasurementAreaIndex;
        private int _selectedMeasurementTypeIndex;
        /// <summary>
        /// Cached by the GetFileExtention getter and read by IsWhiteDataFile. It is null until that
        /// getter has run.
        /// </summary>
        private string _fileExtention;
        private List<string> _measCondAreaTable;
        private List<string> _measCondTypeTable;
        private double _fileImportedOpacitySCIE;
        private double _fileImportedOpacitySCE;
        /// <summary>
        /// Stored rows per case, built by LoadRefLavMavSavPlateData from the plate data read from
        /// the instrument.
        /// </summary>
        private ObservableCollection<WhiteCalibrationData> _refLavWhiteCalData;
        private ObservableCollection<WhiteCalibrationData> _refMavWhiteCalData;
        private ObservableCollection<WhiteCalibrationData> _refSavWhiteCalData;
        private ObservableCollection<WhiteCalibrationData> _refPlateLavWhiteCalData;
        private ObservableCollection<WhiteCalibrationData> _refPlateSavWhiteCalData;
        /// <summary>
        /// white plateID of file
        /// </summary>
        private string _whitePlateImportFileID;
        /// <summary>
        /// Imported rows per case, built from the file data by the two LoadImportFile methods.
        /// </summary>
        private ObservableCollection<WhiteCalibrationData> _refLavWhiteCalImportFileData;
        private ObservableCollection<WhiteCalibrationData> _refMavWhiteCalImportFileData;
        private ObservableCollection<WhiteCalibrationData> _refSavWhiteCalImportFileData;
        private ObservableCollection<WhiteCalibrationData> _refPlateLavWhiteCalImportFileData;
        private ObservableCollection<WhiteCalibrationData> _refPlateSavWhiteCalImportFileData;
        /// <summary>
        /// Holds no copy. It points at the same instance as one of the stored Ref collections
        /// above.
        /// </summary>
        private ObservableCollection<WhiteCalibrationData> _whiteCalData;
        private ObservableCollection<WhiteCalibrationData> _whiteCalImportFileData;
        /// <summary>
        /// Its DataCount, MinWaveLength and WaveLengthPitch define the wavelength grid for every
        /// collection built here, the imported ones included.
        /// </summary>
        private CM5CalibrationPlateData _calibrationPlateData;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="handler">CM5Handler</param>
        public CalibPlateDataWriteViewModel_CM5(Control.CM5InstrumentHandler handler)
            : this(handler, handler.InstrumentName, handler.CalibPlateData, handler.CalibPlateMeasAreaTable, handler.CalibPlateMeasTypeTable)
        { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="handler">CM5Handler</param>
        /// <param name="instrumentName">機種名</param>
        /// <param name="calibPlateData">校正板データ</param>
        /// <param name="measCondAreaTable">測定エリアテーブル</param>
        /// <param name="measCondTypeTable">測定タイプテーブル</param>
        public CalibPlateDataWriteViewModel_CM5(Control.CM5InstrumentHandler handler, string instrumentName, CM5CalibrationPlateData calibPlateData, List<string> measCondAreaTable, List<string> measCondTypeTable)
        {
            _myHandler = handler;
            _instrumentName = instrumentName;
            _calibrationPlateData = calibPlateData;
            _measCondAreaTable = measCondAreaTable;
            _measCondTypeTable = measCondTypeTable;
            // Runs after the fields are set because Initialize reads the handler's tables and
            // firmware version and builds the stored rows from _calibrationPlateData.
            Initialize();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="handler">CM5Handler</param>
        /// <param name="instrumentName">機種名</param>
        /// <param name="calibPlateData">校正板データ</param>
        public CalibPlateDataWriteViewModel_CM5(Control.CM5InstrumentHandler handler, string instrumentName, CM5CalibrationPlateData calibPlateData)
        {
            // This overload sets only these three fields and skips Initialize, so the tables and
            // collections stay null. The ReadWhiteCalibrationPlateFile overload that takes the
            // type code and firmware flag reads none of that skipped state.
            _myHandler = handler;
            _instrumentName = instrumentName;
            _calibrationPlateData = calibPlateData;
        }

        #region ComboBoxItem
        /// <summary>
        /// Pairs a code with its localized text from ResourceConverter. All selection logic
        /// compares ItemCode, so translations do not affect which data is shown.
        /// </summary>
        public class ComboBoxItem
        {
            public ComboBoxItem(string code)
            {
                ItemCode = code;
                DisplayText = ResourceConverter.LocalResourceConvert(code);
            }
            public string ItemCode { get; set; }
            public string DisplayText { get; set; }
        }
        #endregion
        #region ImportWhiteData
        /// <summary>
        /// One wavelength row with its SCI and SCE values. Where the source dictionary for a column
        /// is empty, that value is 0.
        /// </summary>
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
                // Example: 400, 98.456 and 97.1 give "400 nm   98.46   97.10". F2 rounds to two
                // decimals and uses the current culture's decimal separator.
                return string.Format("{0} nm   {1:F2}   {2:F2}", Wavelength, SCIRef, SCERef);
            }
        }
        #endregion

        /// <summary>
        /// Filled from the handler's area table minus the codes filtered out for petri dish.
        /// CreateMeasurementAreaTable replaces this collection with a new one on each call.
        /// </summary>
        public ObservableCollection<ComboBoxItem> MeasurementAreaTable { get; private set; }
        public ObservableCollection<ComboBoxItem> MeasurementTypeTable { get; private set; }
        /// <summary>
        /// Initialize writes 0.1 to the backing field directly, so that default raises no change
        /// notification.
        /// </summary>
        public double FileImportedOpacitySCIE
        {
            get { return _fileImportedOpacitySCIE; }
            set
            {
                _fileImportedOpacitySCIE = value;

                OnPropertyChanged("FileImportedOpacitySCIE");
            }
        }
        public double FileImportedOpacitySCE
        {
            get { return _fileImportedOpacitySCE; }
            set
            {
                _fileImportedOpacitySCE = value;

                OnPropertyChanged("FileImportedOpacitySCE");
            }
        }
        public int SelectedMeasurementTypeIndex
        {
            get { return _selectedMeasurementTypeIndex; }
            set
            {
                // The area index is reset through the field, so no notification is raised for
                // SelectedMeasurementAreaIndex. The area table is not rebuilt here;
                // CreateMeasurementAreaTable builds the area list for the new type.
                _selectedMeasurementTypeIndex = value;
                _selectedMeasurementAreaIndex = 0;

                OnPropertyChanged("SelectedMeasurementTypeIndex");
            }
        }
        public int SelectedMeasurementAreaIndex
        {
            get { return _selectedMeasurementAreaIndex; }
            set
            {
                _selectedMeasurementAreaIndex = value;
                OnPropertyChanged("SelectedMeasurementAreaIndex");
            }
        }
        public string WhitePlateID
        {
            get { return _whitePlateID; }
            set
            {
                _whitePlateID = value;

                OnPropertyChanged("WhitePlateID");
            }
        }
        public string WhitePlateImportFileID
        {
            get { return _whitePlateImportFileID; }
            set
            {
                _whitePlateImportFileID = value;

                OnPropertyChanged("WhitePlateImportFileID");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefLavWhiteCalData
        {
            get { return _refLavWhiteCalData; }
            set
            {
                _refLavWhiteCalData = value;

                OnPropertyChanged("RefLavWhiteCalData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefMavWhiteCalData
        {
            get { return _refMavWhiteCalData; }
            set
            {
                _refMavWhiteCalData = value;

                OnPropertyChanged("RefMavWhiteCalData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefSavWhiteCalData
        {
            get { return _refSavWhiteCalData; }
            set
            {
                _refSavWhiteCalData = value;

                OnPropertyChanged("RefSavWhiteCalData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefPlateLavWhiteCalData
        {
            get { return _refPlateLavWhiteCalData; }
            set
            {
                _refPlateLavWhiteCalData = value;

                OnPropertyChanged("RefPlateLavWhiteCalData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefPlateSavWhiteCalData
        {
            get { return _refPlateSavWhiteCalData; }
            set
            {
                _refPlateSavWhiteCalData = value;

                OnPropertyChanged("RefPlateSavWhiteCalData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefLavWhiteCalImportFileData
        {
            get { return _refLavWhiteCalImportFileData; }
            set
            {
                _refLavWhiteCalImportFileData = value;

                OnPropertyChanged("RefLavWhiteCalImportFileData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefMavWhiteCalImportFileData
        {
            get { return _refMavWhiteCalImportFileData; }
            set
            {
                _refMavWhiteCalImportFileData = value;

                OnPropertyChanged("RefMavWhiteCalImportFileData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefSavWhiteCalImportFileData
        {
            get { return _refSavWhiteCalImportFileData; }
            set
            {
                _refSavWhiteCalImportFileData = value;

                OnPropertyChanged("RefSavWhiteCalImportFileData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefPlateLavWhiteCalImportFileData
        {
            get { return _refPlateLavWhiteCalImportFileData; }
            set
            {
                _refPlateLavWhiteCalImportFileData = value;

                OnPropertyChanged("RefPlateLavWhiteCalImportFileData");
            }
        }
        public ObservableCollection<WhiteCalibrationData> RefPlateSavWhiteCalImportFileData
        {
            get { return _refPlateSavWhiteCalImportFileData; }
            set
            {
                _refPlateSavWhiteCalImportFileData = value;

                OnPropertyChanged("RefPlateSavWhiteCalImportFileData");
            }
        }
        /// <summary>
        /// Assigned by ChangeRefWhiteCalData or ChangeRefPlateWhiteCalData, always together with
        /// WhiteCalImportFileData for the same area.
        /// </summary>
        public ObservableCollection<WhiteCalibrationData> WhiteCalData
        {
            get { return _whiteCalData; }
            set
            {
                _whiteCalData = value;

                OnPropertyChanged("WhiteCalData");
            }
        }
        /// <summary>
        /// Also updated alone by DisplayWhitePlateImportFileData after a file read, leaving the
        /// stored side unchanged.
        /// </summary>
        public ObservableCollection<WhiteCalibrationData> WhiteCalImportFileData
        {
            get { return _whiteCalImportFileData; }
            set
            {
                _whiteCalImportFileData = value;

                OnPropertyChanged("WhiteCalImportFileData");
            }
        }
        /// <summary>
        /// Set true at the end of a file read and set false again by Initialize, including the
        /// Initialize run after a write.
        /// </summary>
        public bool IsFileDataImported
        {
            get { return _isFileDataImported; }
            set
            {
                _isFileDataImported = value;

                OnPropertyChanged("IsFileDataImported");
            }
        }
        /// <summary>
        /// Besides returning the dialog filter, the getter stores the extension for
        /// IsWhiteDataFile. Example: area SAV gives ".cws" and the text "(*.cws)|*.cws;".
        /// </summary>
        public string GetFileExtention
        {
            get
            {
                _fileExtention = GetCalibrationExtension();

                return "("+"*" + _fileExtention+")"+"|"+"*" + _fileExtention + ";";
            }
        }
        #region public method
        public string InstrumentName
        {
            get { return _instrumentName; }
        }
        /// <summary>
        /// 校正板ファイル読み込み
        /// </summary>
        /// <param name="filePath">filePath</param>
        public void ReadCalibrationPlateFile(string filePath)
        {
            // Only the CM5 and CR5 names are handled. Any other name goes to HathorAssert.Assert2,
            // and no file is read.
            if (this._instrumentName == InstrumentHandlerFactory.CM5 || this._instrumentName == InstrumentHandlerFactory.CR5)
            {
                ReadWhiteCalibrationPlateFile(filePath);
                return;
            }
            HathorAssert.Assert2(false, "Unexpected InstName [" + this._instrumentName + "]");
        }
        /// <summary>
        /// 測色部測定部校正値の書込み
        /// </summary>
        public void WriteUserCalibrationPlateData()
        {
            // Same instrument check as ReadCalibrationPlateFile. For any other name, nothing is
            // written.
            if (InstrumentName == InstrumentHandlerFactory.CM5 || InstrumentName == InstrumentHandlerFactory.CR5)
            {
                WriteCalibrationPlateData();
                return;
            }
            HathorAssert.Assert2(false, "Unexpected InstName [" + this._instrumentName + "]");
        }
        /// <summary>
        /// アクセス対象のファイルか判定
        /// </summary>
        /// <param name="filename">filename</param>
        /// <returns>アクセス対象のファイルの場合true、それ以外はfalse</returns>
        public bool IsWhiteDataFile(string filename)
        {
            // The == comparison is ordinal and case-sensitive, so "plate.CWL" does not match
            // ".cwl". Before GetFileExtention has been read, the cached value is null and no
            // non-null name matches.
            if (System.IO.Path.GetExtension(filename) == _fileExtention)
            {   // 対象ファイル
                return (true);
            }
            else
            {   // それ以外はNG
                return (false);
            }
        }
        /// <summary>
        /// 測定エリアテーブルの作成
        /// </summary>
        public void CreateMeasurementAreaTable()
        {
            // A new collection replaces the old one instead of being cleared.
            MeasurementAreaTable = new ObservableCollection<ComboBoxItem>();

            foreach (var each in _myHandler.CalibPlateMeasAreaTable)
            {
                // MeasurementTypeTable must already be filled and the type index valid, because
                // IsMeasurementType reads them. IsFirmwareVersion asks the handler for the version
                // on each pass. Example: petri dish on firmware below 1.10.0000 drops MAV and SAV,
                // later firmware drops only MAV, and reflectance keeps every entry.
                if (IsFirmwareVersion() && IsMeasurementType())
                {
                    if (_visibilityMeasurementAreaListV1_1.Contains(each))
                    {
                        continue;
                    }
                }
                else if (IsMeasurementType() && _visibilityMeasurementAreaList.Contains(each))
                {
                    continue;
                }

                MeasurementAreaTable.Add(new ComboBoxItem(each));
            }
        }
        /// <summary>
        /// 測定エリアの対象変更
        /// </summary>
        public void ChangeMeasurementArea()
        {
            // The selected index must lie within the table, or ElementAtOrDefault returns null and
            // reading ItemCode throws. Any type code other than these two leaves both displayed
            // collections as they were.
            if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE")
            {
                ChangeRefWhiteCalData();
            }
            else if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH")
            {
                ChangeRefPlateWhiteCalData();
            }
        }
        /// <summary>
        /// 測定エリアは対象のインポートファイルデータの変更
        /// </summary>
        public void DisplayWhitePlateImportFileData()
        {
            // Uses the same type dispatch as ChangeMeasurementArea but updates only the imported
            // side.
            if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE")
            {
                ChangeRefImportWhiteCalData();
            }
            else if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH")
            {
                ChangeRefPlateImportWhiteCalData();
            }
        }
        /// <summary>
        /// Takes the type code and firmware flag from the caller instead of from the current
        /// selection and instrument, and does not check the instrument name.
        /// </summary>
        public void ReadWhiteCalibrationPlateFile(string filePath, string measCondType, bool isFirmwareVersion)
        {
            CM5CalibrationPlateDataFileImport imp = new CM5CalibrationPlateDataFileImport(this._instrumentName, isFirmwareVersion);

            if (measCondType == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE")
            {
                // The importer reads against _calibrationPlateData. If the counts differ, the
                // loader throws after _importFileData has already been replaced.
                _importFileData = imp.WhiteCalibrationPlateDataImportForReflectance(filePath, this._calibrationPlateData);
                LoadImportFileReflectanceData(_importFileData);
            }
            else if (measCondType == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH")
            {
                _importFileData = imp.WhiteCalibrationPlateDataImportForReflectancePetriDish(filePath, this._calibrationPlateData);
                LoadImportFileReflectancePetriDishData(_importFileData, isFirmwareVersion);
            }

            // Also reached when measCondType matches neither code. In that case nothing was
            // loaded, but the flag still becomes true.
            IsFileDataImported = true;
        }
        #endregion

        #region private method
        /// <summary>
        /// 測定エリアと測定タイプから校正データの変更・反射
        /// </summary>
        private void ChangeRefWhiteCalData()
        {
            // Stored and imported collections are switched together so both sides show the same
            // area. An area code other than these three changes nothing.
            if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV")
            {
                WhiteCalData = RefLavWhiteCalData;
                WhiteCalImportFileData = RefLavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV")
            {
                WhiteCalData = RefMavWhiteCalData;
                WhiteCalImportFileData = RefMavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV")
            {
                WhiteCalData = RefSavWhiteCalData;
                WhiteCalImportFileData = RefSavWhiteCalImportFileData;
            }
        }
        /// <summary>
        /// 測定エリアと測定タイプから校正データの変更・ペトリ
        /// </summary>
        private void ChangeRefPlateWhiteCalData()
        {
            // Petri dish has no MAV branch, which matches CreateMeasurementAreaTable: it never
            // lists MAV when petri dish is selected.
            if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV")
            {
                WhiteCalData = RefPlateLavWhiteCalData;
                WhiteCalImportFileData = RefPlateLavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV")
            {
                WhiteCalData = RefPlateSavWhiteCalData;
                WhiteCalImportFileData = RefPlateSavWhiteCalImportFileData;
            }
        }
        /// <summary>
        /// 測定エリアと測定タイプから校正データの変更・反射(インポート)
        /// </summary>
        private void ChangeRefImportWhiteCalData()
        {
            // The stored side is left untouched, so it keeps showing whatever area was last chosen
            // through ChangeMeasurementArea.
            if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV")
            {
                WhiteCalImportFileData = RefLavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV")
            {
                WhiteCalImportFileData = RefMavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV")
            {
                WhiteCalImportFileData = RefSavWhiteCalImportFileData;
            }
        }
        /// <summary>
        /// 測定エリアと測定タイプから校正データの変更・ペトリ(インポート)
        /// </summary>
        private void ChangeRefPlateImportWhiteCalData()
        {
            // As with the stored petri data, only LAV and SAV have import collections.
            if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV")
            {
                WhiteCalImportFileData = RefPlateLavWhiteCalImportFileData;
            }
            else if (MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV")
            {
                WhiteCalImportFileData = RefPlateSavWhiteCalImportFileData;
            }
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        private void Initialize()
        {
            // Also runs after every write, and returns the object to a not-imported state: an
            // empty _importFileData, new tables, both indices at 0, and stored rows rebuilt from
            // _calibrationPlateData.
            IsFileDataImported = false;
            _importFileData = new CM5CalibrationPlateData();
            // 測定タイプテーブルの作成
            MeasurementTypeTable = new ObservableCollection<ComboBoxItem>();
            //  測定エリアテーブルの作成
            MeasurementAreaTable = new ObservableCollection<ComboBoxItem>();
            // The type table is filled before the area table because CreateMeasurementAreaTable
            // reads the selected type through IsMeasurementType.
            LoadComboBoxItems();
            // Both indices are set through their fields, so the reset raises no change
            // notification.
            _selectedMeasurementAreaIndex = 0;
            _selectedMeasurementTypeIndex = 0;
            LoadRefLavMavSavPlateData();
            // The opacity defaults are written to the fields directly and raise no notification.
            _fileImportedOpacitySCIE = 0.1;
            _fileImportedOpacitySCE = 0.1;
        }
        /// <summary>
        /// 校正板ファイルをクリアー
        /// </summary>
        private void ClearFileData()
        {
            // Only the ID goes through its property and raises a notification; the five import
            // collections are replaced through their fields.
            WhitePlateImportFileID = null;
            _refLavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refMavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refSavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateLavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateSavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
        }
        /// <summary>
        /// 校正板ファイルの正常チェック
        /// </summary>
        /// <param name="filedataCount">ファイル内のデータ数</param>
        /// <returns>Check結果</returns>
        private bool IsValidWhiteCalibPlateFile(int filedataCount)
        {
            // Compares only the number of points, not the start wavelength or the pitch. The count
            // has to match because SetCalibrationData walks the instrument's grid for imported
            // data too.
            if (filedataCount == _calibrationPlateData.DataCount)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        /// <summary>
        /// コンボボックスアイテムの読み込み
        /// </summary>
        private void LoadComboBoxItems()
        {
            foreach (var each in _myHandler.CalibPlateMeasTypeTable)
            {
                MeasurementTypeTable.Add(new ComboBoxItem(each));
            }
            this.CreateMeasurementAreaTable();
        }
        /// <summary>
        /// 拡張子の取得
        /// </summary>
        /// <returns>拡張子</returns>
        private string GetCalibrationExtension()
        {
            // The extension follows the selected area only, not the measurement type.
            string ext = MeasurementAreaTable.ElementAtOrDefault(SelectedMeasurementAreaIndex).ItemCode;
            switch (ext)
            {
                case "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_LAV":
                    return ".cwl";
                case "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_MAV":
                    return ".cwm";
                case "ID_STCONFIG_MEASCOND_MEASUREMENT_AREA_SAV":
                    return ".cws";
                default:
                    // Any other area code is reported through HathorAssert.Assert2 and yields an
                    // empty extension.
                    HathorAssert.Assert2(false, "Unexpected MeasurementArea [" + ext + "]");
                    return String.Empty;
            }
        }
        /// <summary>
        /// 校正板データの取得
        /// </summary>
        private void LoadRefLavMavSavPlateData()
        {
            // Goes through the property, so this ID raises a notification.
            WhitePlateID = _calibrationPlateData.WhitePlateID.ToString();
            _refLavWhiteCalData = new ObservableCollection<WhiteCalibrationData>();
            _refMavWhiteCalData = new ObservableCollection<WhiteCalibrationData>();
            _refSavWhiteCalData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateLavWhiteCalData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateSavWhiteCalData = new ObservableCollection<WhiteCalibrationData>();
            _refLavWhiteCalData = SetCalibrationData(_calibrationPlateData.RefLavSciUserCalibrationPlateData, _calibrationPlateData.RefLavSceUserCalibrationPlateData);
            _refMavWhiteCalData = SetCalibrationData(_calibrationPlateData.RefMavSciUserCalibrationPlateData, _calibrationPlateData.RefMavSceUserCalibrationPlateData);
            _refSavWhiteCalData = SetCalibrationData(_calibrationPlateData.RefSavSciUserCalibrationPlateData, _calibrationPlateData.RefSavSceUserCalibrationPlateData);
            // The petri collections get an empty SCI dictionary, so their SCIRef values are always
            // 0.
            _refPlateLavWhiteCalData = SetCalibrationData(new Dictionary<int, double>(), _calibrationPlateData.RefPlateLavSceUserCalibrationPlateData);     // ペトリSCIデータなし
            _refPlateSavWhiteCalData = SetCalibrationData(new Dictionary<int, double>(), _calibrationPlateData.RefPlateSavSceUserCalibrationPlateData);     // ペトリSCIデータなし
            // Publishing through the properties after the fields are filled raises one
            // notification per collection.
            RefLavWhiteCalData = _refLavWhiteCalData;
            RefMavWhiteCalData = _refMavWhiteCalData;
            RefSavWhiteCalData = _refSavWhiteCalData;
            RefPlateLavWhiteCalData = _refPlateLavWhiteCalData;
            RefPlateSavWhiteCalData = _refPlateSavWhiteCalData;
        }
        /// <summary>
        /// 測定タイプの判定
        /// </summary>
        /// <returns>測定タイプ反射はfasle、ペトリはtrue</returns>
        private bool IsMeasurementType()
        {
            // True for petri dish, and false for reflectance or any other type code.
            return (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH");
        }
        /// <summary>
        /// 校正データの変更
        /// </summary>
        /// <param name="sciCalData">SCI校正データ</param>
        /// <param name="sceCalData">SCE校正データ</param>
        /// <returns>校正データ</returns>
        private ObservableCollection<WhiteCalibrationData> SetCalibrationData(IDictionary<int, double> sciCalData, IDictionary<int, double> sceCalData)
        {
            // An empty dictionary makes its column 0 for every row. A non-empty dictionary must
            // hold every grid wavelength, or its indexer throws KeyNotFoundException.
            bool isSciExist = sciCalData.Count > 0;    //SCIのデータの有無
            bool isSceExist = sceCalData.Count > 0;    //SCEのデータの有無
            ObservableCollection<WhiteCalibrationData> data = new ObservableCollection<WhiteCalibrationData>();

            for (int index = 0; index < _calibrationPlateData.DataCount; index++)
            {
                // Example: MinWaveLength 400, WaveLengthPitch 10 and DataCount 31 give keys 400,
                // 410 and so on up to 700.
                int key = _calibrationPlateData.MinWaveLength + (index * _calibrationPlateData.WaveLengthPitch);
                data.Add(new WhiteCalibrationData(key, isSciExist ? sciCalData[key] : 0, isSceExist ? sceCalData[key] : 0));
            }
            return data;
        }
        /// <summary>
        /// 校正ファイルから反射データの取得
        /// </summary>
        /// <param name="data">CM5CalibrationPlateData</param>
        private void LoadImportFileReflectanceData(CM5CalibrationPlateData data)
        {
            //ファイルチェック
            if (!IsValidWhiteCalibPlateFile(data.DataCount))
            {
                // Thrown before any import collection or ID is touched, so the previous import
                // display and IsFileDataImported stay as they were.
                throw new System.Exception("ID_ERROR_SELECTCALFILE");
            }
            WhitePlateImportFileID = data.WhitePlateID.ToString();
            _refLavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refMavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refSavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            // Only the reflectance collections are replaced. The petri dish import collections
            // keep whatever an earlier read left in them.
            _refLavWhiteCalImportFileData = SetCalibrationData(data.RefLavSciUserCalibrationPlateData, data.RefLavSceUserCalibrationPlateData);
            _refMavWhiteCalImportFileData = SetCalibrationData(data.RefMavSciUserCalibrationPlateData, data.RefMavSceUserCalibrationPlateData);
            _refSavWhiteCalImportFileData = SetCalibrationData(data.RefSavSciUserCalibrationPlateData, data.RefSavSceUserCalibrationPlateData);
            RefLavWhiteCalImportFileData = _refLavWhiteCalImportFileData;
            RefMavWhiteCalImportFileData = _refMavWhiteCalImportFileData;
            RefSavWhiteCalImportFileData = _refSavWhiteCalImportFileData;
        }
        /// <summary>
        /// 校正ファイルからペトリの反射データの取得
        /// </summary>
        /// <param name="data">CM5CalibrationPlateData</param>
        /// <param name="isFirmwareVersion">ファームウエア比較</param>
        private void LoadImportFileReflectancePetriDishData(CM5CalibrationPlateData data, bool isFirmwareVersion)
        {
            //ファイルチェック
            if (!IsValidWhiteCalibPlateFile(data.DataCount))
            {
                // Same count check as for reflectance. The exception message is the code string
                // itself.
                throw new System.Exception("ID_ERROR_SELECTCALFILE");
            }
            WhitePlateImportFileID = data.WhitePlateID.ToString();
            _refPlateLavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateSavWhiteCalImportFileData = new ObservableCollection<WhiteCalibrationData>();
            _refPlateLavWhiteCalImportFileData = SetCalibrationData(new Dictionary<int, double>(), data.RefPlateLavSceUserCalibrationPlateData);
            // When the connected firmware compares below 1.10.0000, the file's SAV SCE values are
            // ignored and the rows hold zeros. This matches the area table, which hides SAV for
            // petri dish on that firmware.
            _refPlateSavWhiteCalImportFileData = SetCalibrationData(new Dictionary<int, double>(), !isFirmwareVersion ? data.RefPlateSavSceUserCalibrationPlateData : new Dictionary<int, double>());
            RefPlateLavWhiteCalImportFileData = _refPlateLavWhiteCalImportFileData;
            RefPlateSavWhiteCalImportFileData = _refPlateSavWhiteCalImportFileData;
        }
        /// <summary>
        /// 校正板ファイル読み込み
        /// </summary>
        /// <param name="filePath">校正板ファイルのパス</param>
        private void ReadWhiteCalibrationPlateFile(string filePath)
        {
            // Follows the same flow as the public overload, but the type comes from the current
            // selection and the firmware flag from the connected instrument. IsFirmwareVersion is
            // queried once for the importer and again for the petri dish loader.
            CM5CalibrationPlateDataFileImport imp = new CM5CalibrationPlateDataFileImport(this._instrumentName, IsFirmwareVersion());

            if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_REFLECTANCE")
            {
                _importFileData = imp.WhiteCalibrationPlateDataImportForReflectance(filePath, this._calibrationPlateData);
                LoadImportFileReflectanceData(_importFileData);
            }
            else if (MeasurementTypeTable.ElementAtOrDefault(SelectedMeasurementTypeIndex).ItemCode == "ID_STCONFIG_MEASCOND_MEASUREMENT_TYPE_PETRI_DISH")
            {
                _importFileData = imp.WhiteCalibrationPlateDataImportForReflectancePetriDish(filePath, this._calibrationPlateData);
                LoadImportFileReflectancePetriDishData(_importFileData, IsFirmwareVersion());
            }

            IsFileDataImported = true;
        }
        /// <summary>
        /// 校正板データの書込み
        /// </summary>
        private void WriteCalibrationPlateData()
        {
            // Sends the last imported data to the handler, or the empty object from Initialize if
            // no file was read, then calls LoadCalibrationPlateData.
            _myHandler.SetCalibrationPlateData(_importFileData);
            _myHandler.LoadCalibrationPlateData();
            ClearFileData();
            // Taken after the reload so that Initialize builds the stored rows from the handler's
            // current plate data.
            _calibrationPlateData = _myHandler.CalibPlateData;
            Initialize();
        }
        /// <summary>
        /// ファームウエアのバージョン比較
        /// </summary>
        private bool IsFirmwareVersion()
        {
            // True when the connected instrument's version compares below 1.10.0000.
            // ConnectedInstInfo is read on every call, so an instrument must be connected.
            return FirmwareVersion.Parse(_myHandler.ConnectedInstInfo().Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) < 0;
        }
        #endregion

        #region INotifyPropertyChanged メンバ
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The names passed in are literal strings, so they must match the property names exactly
        /// for bindings to update.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
