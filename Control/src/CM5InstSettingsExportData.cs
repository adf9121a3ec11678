/*
 * Turns the CM-5 instrument settings held in CM5InstSettingsData into the numeric codes of an
 * export record, with one property per exported setting. SetExportData does all the work: most
 * settings are looked up in tables on the ID resource converter adapter or in static dictionaries
 * on CM5InstSettingsData, then narrowed with Convert.ToByte or Convert.ToInt32. Some values are
 * fixed constants, and a few depend on the firmware version in ConnectableInstInfo. SetExportData
 * reads _iDResourceConverterAdapter, which only the adapter constructor sets, so an instance must
 * be built that way before SetExportData is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;

namespace Control
{
    // CM-5の機器設定JSONデータを格納する構造体
    public class CM5InstSettingsExportData
    {
        /// <summary>
        /// Copied into FileVersion by SetExportData, so every export made by this code carries
        /// version 1.
        /// </summary>
        private static readonly int _fileVersion = 1;
        /// <summary>
        /// Maps ConnectableInstInfo.InstName to the exported InstrumentType code, so "CR-5" gives
        /// 510. The indexer is used with no ContainsKey check, so an instrument name other than
        /// these two keys throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<String, int> _instrumentType = new Dictionary<String, int>()
        {
            { "CM-5", 500 },
            { "CR-5", 510 }
        };
        /// <summary>
        /// Holds two tolerance ID names.
        /// </summary>
        private static readonly String[] _multipliedByThousandList = new String[]
        {
            "ID_TOLERANCE_DSX",
            "ID_TOLERANCE_DSY"
        };

        /// <summary>
        /// Supplies the lookup tables that turn source setting values into export codes. It is set
        /// only by the constructor that takes the adapter.
        /// </summary>
        private CM5IDResourceConverterAdapter _iDResourceConverterAdapter; // IDリソース変換Adapter

        /// <summary>
        /// Creates empty tolerance and user index lists, but leaves the adapter null, so
        /// SetExportData cannot run on an instance built here.
        /// </summary>
        public CM5InstSettingsExportData()
        {
            DefaultTolerance = new List<ToleranceTableCM5>();
            UserIndexDataList = new List<UserIndexTable>();
        }

        /// <summary>
        /// Keeps the adapter that SetExportData needs. DefaultTolerance and UserIndexDataList stay
        /// null until SetExportData assigns them from the source settings.
        /// </summary>
        public CM5InstSettingsExportData(CM5IDResourceConverterAdapter pIDResourceConverterAdapter)
        {
           _iDResourceConverterAdapter = pIDResourceConverterAdapter;
        }

        /// <summary>
        /// SetExportData sets this to the same fixed literal on every call, whatever the
        /// instrument.
        /// </summary>
        public String FileInfoTag { get; set; }            // ファイル情報のTag
        public Int32 FileVersion { get; set; }             // ファイルのバージョン情報
        /// <summary>
        /// Taken from _instrumentType by instrument name, so "CM-5" becomes 500.
        /// </summary>
        public Int32 InstrumentType { get; set; }          // 本器形式
        /// <summary>
        /// Looked up in the adapter's measurement type table and narrowed with Convert.ToByte. A
        /// table value outside 0 to 255 throws OverflowException. MeasurementArea,
        /// SpecularComponent, ShutterSetatus and HueMode follow the same pattern with their own
        /// tables.
        /// </summary>
        public Byte MeasurementType { get; set; }          // 測定方式
        public Byte MeasurementArea { get; set; }          // 測定面積
        public Byte SpecularComponent { get; set; }        // 正反射光成分
        /// <summary>
        /// This and the manual count are copied from the source settings unchanged, with no table
        /// lookup or range conversion.
        /// </summary>
        public Int32 MeasurementAutoAverage { get; set; }  // 測定平均回数(AUTO)
        public Int32 MeasurementManualAverage { get; set; }// 測定平均回数(MANUAL)
        /// <summary>
        /// Stores the adapter table value minus one. A table value of 1 exports as 0 and 3 exports
        /// as 2. A table value of 0 gives -1, which makes Convert.ToByte throw.
        /// </summary>
        public Byte CalibrationMode { get; set; }          // 校正モード
        public Byte ShutterSetatus { get; set; }           // シャッタ状態
        /// <summary>
        /// Declared as Int32, but filled through Convert.ToByte, so only table values from 0 to 255
        /// can reach it.
        /// </summary>
        public Int32 Observer { get; set; }                // 観測視野
        /// <summary>
        /// Indexed in CM5InstSettingsData.ExportColorimetricIlluminant with no key check, so the
        /// source value must be present there. The result passes through Convert.ToByte before it
        /// is stored as Int32.
        /// </summary>
        public Int32 Illuminant1 { get; set; }             // 標準光源
        /// <summary>
        /// Uses the same illuminant dictionary as Illuminant1, but checks ContainsKey first. An
        /// unset or unknown second illuminant therefore exports as 0 instead of failing.
        /// </summary>
        public Int32 Illuminant2 { get; set; }             // 比較光源 
        /// <summary>
        /// Taken from CM5InstSettingsData.ExportColorimetricColorSpace through Convert.ToInt32, so
        /// it has no byte range limit, unlike the illuminants.
        /// </summary>
        public Int32 ColorSpace { get; set; }              // 表色系
        public Int32 ColorIndex { get; set; }              // 色差式
        /// <summary>
        /// Mapped through CM5InstSettingsData.ExportColorimetricEquation with no key check, so
        /// every source equation value must be a key in that dictionary.
        /// </summary>
        public Int32 Equation { get; set; }                // L*a*b*時の算出式
        /// <summary>
        /// Each parametric coefficient is stored in hundredths through SetMultiplyParametric, so a
        /// source value of 1.0 exports as 100 and 2.0 as 200.
        /// </summary>
        public UInt16 ParametricE94l { get; set; }         // Parametric 明度補正係数
        public UInt16 ParametricE94c { get; set; }         // Parametric 彩度補正係数
        public UInt16 ParametricE94h { get; set; }         // Parametric 色相補正係数
        public UInt16 ParametricCMCl { get; set; }         // Parametric 明度補正係数
        public UInt16 ParametricCMCc { get; set; }         // Parametric 彩度補正係数
        public UInt16 ParametricE00l { get; set; }         // Parametric 明度補正係数
        public UInt16 ParametricE00c { get; set; }         // Parametric 彩度補正係数
        public UInt16 ParametricE00h { get; set; }         // Parametric 色相補正係数
        public Byte HueMode { get; set; }                  // Hue定義モード
        /// <summary>
        /// Converted straight from the source value with Convert.ToByte, with no adapter table. The
        /// same holds for IsCustomDataDisplay.
        /// </summary>
        public Byte IsColorAssesment { get; set; }         // 色評価
        /// <summary>
        /// The table depends on the firmware version. From 1.10.0000 on it uses
        /// SpectralDataDisplayIDTableCM5; below that it uses SpectralDataDisplayOnOffIDTableCM5.
        /// The same source value can therefore export differently on older firmware.
        /// </summary>
        public Byte SpectralDataDisplay { get; set; }      // スペクトルデータ表示
        /// <summary>
        /// All three wavelengths go through the same WavelengthIDTableCM5, each indexed by its own
        /// source value.
        /// </summary>
        public Int32 SpectralWavelength1 { get; set; }     // スペクトル選択波長1
        public Int32 SpectralWavelength2 { get; set; }     // スペクトル選択波長2
        public Int32 SpectralWavelength3 { get; set; }     // スペクトル選択波長3
        public Byte IsCustomDataDisplay { get; set; }      // カスタム表示時に3データ表示
        /// <summary>
        /// All nine items share CustomDisplayColorSpaceIDTableCM5, so changing that table changes
        /// every item at once.
        /// </summary>
        public Int32 CustomColorSpaceItem1 { get; set; }   // カスタム表示色空間1
        public Int32 CustomColorSpaceItem2 { get; set; }   // カスタム表示色空間2
        public Int32 CustomColorSpaceItem3 { get; set; }   // カスタム表示色空間3
        public Int32 CustomColorSpaceItem4 { get; set; }   // カスタム表示色空間4
        public Int32 CustomColorSpaceItem5 { get; set; }   // カスタム表示色空間5
        public Int32 CustomColorSpaceItem6 { get; set; }   // カスタム表示色空間6
        public Int32 CustomColorSpaceItem7 { get; set; }   // カスタム表示色空間7
        public Int32 CustomColorSpaceItem8 { get; set; }   // カスタム表示色空間8
        public Int32 CustomColorSpaceItem9 { get; set; }   // カスタム表示色空間9
        /// <summary>
        /// All three items share CustomDiplayDataSettingsItemIDTableCM5, each indexed by its own
        /// source value.
        /// </summary>
        public Int32 CustomDataSettingItem1 { get; set; }  // カスタム表示設定
        public Int32 CustomDataSettingItem2 { get; set; }  // カスタム表示設定2
        public Int32 CustomDataSettingItem3 { get; set; }  // カスタム表示設定3
        /// <summary>
        /// Filled with a fixed four-byte array and never taken from the source settings.
        /// </summary>
        public Byte[] DisplayScreen { get; set; }          // 測定画面パターン
        /// <summary>
        /// Each tolerance entry pairs a UsePresence byte with a UInt16 limit. SetExportData assigns
        /// none of these pairs, so they hold whatever a caller sets, or 0 on a new instance.
        /// </summary>
        public Byte ToleranceUpperDLSTUsePresence { get; set; }
        public UInt16 ToleranceUpperDLST { get; set; }
        public Byte ToleranceLowerDLSTUsePresence { get; set; }
        public UInt16 ToleranceLowerDLST { get; set; }

        public Byte ToleranceUpperDSASTUsePresence { get; set; }
        public UInt16 ToleranceUpperDSAST { get; set; }
        public Byte ToleranceLowerDSASTUsePresence { get; set; }
        public UInt16 ToleranceLowerDSAST { get; set; }

        public Byte ToleranceUpperDSBSTUsePresence { get; set; }
        public UInt16 ToleranceUpperDSBST { get; set; }
        public Byte ToleranceLowerDSBSTUsePresence { get; set; }
        public UInt16 ToleranceLowerDSBST { get; set; }

        public Byte ToleranceUpperDCSTUsePresence { get; set; }
        public UInt16 ToleranceUpperDCST { get; set; }
        public Byte ToleranceLowerDCSTUsePresence { get; set; }
        public UInt16 ToleranceLowerDCST { get; set; }

        public Byte ToleranceUpperDHSTUsePresence { get; set; }
        public UInt16 ToleranceUpperDHST { get; set; }
        public Byte ToleranceLowerDHSTUsePresence { get; set; }
        public UInt16 ToleranceLowerDHST { get; set; }

        public Byte ToleranceUpperDLUsePresence { get; set; }
        public UInt16 ToleranceUpperDL { get; set; }
        public Byte ToleranceLowerDLUsePresence { get; set; }
        public UInt16 ToleranceLowerDL { get; set; }

        public Byte ToleranceUpperDSAUsePresence { get; set; }
        public UInt16 ToleranceUpperDSA { get; set; }
        public Byte ToleranceLowerDSAUsePresence { get; set; }
        public UInt16 ToleranceLowerDSA { get; set; }

        public Byte ToleranceUpperDSBUsePresence { get; set; }
        public UInt16 ToleranceUpperDSB { get; set; }
        public Byte ToleranceLowerDSBUsePresence { get; set; }
        public UInt16 ToleranceLowerDSB { get; set; }

        public Byte ToleranceUpperDXUsePresence { get; set; }
        public UInt16 ToleranceUpperDX { get; set; }
        public Byte ToleranceLowerDXUsePresence { get; set; }
        public UInt16 ToleranceLowerDX { get; set; }

        public Byte ToleranceUpperDYUsePresence { get; set; }
        public UInt16 ToleranceUpperDY { get; set; }
        public Byte ToleranceLowerDYUsePresence { get; set; }
        public UInt16 ToleranceLowerDY { get; set; }

        public Byte ToleranceUpperDZUsePresence { get; set; }
        public UInt16 ToleranceUpperDZ { get; set; }
        public Byte ToleranceLowerDZUsePresence { get; set; }
        public UInt16 ToleranceLowerDZ { get; set; }

        public Byte ToleranceUpperDSXUsePresence { get; set; }
        public UInt16 ToleranceUpperDSX { get; set; }
        public Byte ToleranceLowerDSXUsePresence { get; set; }
        public UInt16 ToleranceLowerDSX { get; set; }

        public Byte ToleranceUpperDSYUsePresence { get; set; }
        public UInt16 ToleranceUpperDSY { get; set; }
        public Byte ToleranceLowerDSYUsePresence { get; set; }
        public UInt16 ToleranceLowerDSY { get; set; }
        /// <summary>
        /// From here down to ToleranceUpperDE00 the entries have only an upper limit and no lower
        /// pair.
        /// </summary>
        public Byte ToleranceUpperDESTSASBUsePresence { get; set; }
        public UInt16 ToleranceUpperDESTSASB { get; set; }

        public Byte ToleranceUpperDEHUNUsePresence { get; set; }
        public UInt16 ToleranceUpperDEHUN { get; set; }

        public Byte ToleranceUpperCMCUsePresence { get; set; }
        public UInt16 ToleranceUpperCMC { get; set; }

        public Byte ToleranceUpperDEST94UsePresence { get; set; }
        public UInt16 ToleranceUpperDEST94 { get; set; }

        public Byte ToleranceUpperDE00UsePresence { get; set; }
        public UInt16 ToleranceUpperDE00 { get; set; }

        public Byte ToleranceUpperDWIEUsePresence { get; set; }
        public UInt16 ToleranceUpperDWIE { get; set; }
        public Byte ToleranceLowerDWIEUsePresence { get; set; }
        public UInt16 ToleranceLowerDWIE { get; set; }

        public Byte ToleranceUpperDWIE_313_96UsePresence { get; set; }
        public UInt16 ToleranceUpperDWIE_313_96 { get; set; }
        public Byte ToleranceLowerDWIE_313_96UsePresence { get; set; }
        public UInt16 ToleranceLowerDWIE_313_96 { get; set; }

        public Byte ToleranceUpperDYIEUsePresence { get; set; }
        public UInt16 ToleranceUpperDYIE { get; set; }
        public Byte ToleranceLowerDYIEUsePresence { get; set; }
        public UInt16 ToleranceLowerDYIE { get; set; }

        public Byte ToleranceUpperDYIDUsePresence { get; set; }
        public UInt16 ToleranceUpperDYID { get; set; }
        public Byte ToleranceLowerDYIDUsePresence { get; set; }
        public UInt16 ToleranceLowerDYID { get; set; }

        public Byte ToleranceUpperDYIE_313_96UsePresence { get; set; }
        public UInt16 ToleranceUpperDYIE_313_96 { get; set; }
        public Byte ToleranceLowerDYIE_313_96UsePresence { get; set; }
        public UInt16 ToleranceLowerDYIE_313_96 { get; set; }

        public Byte ToleranceUpperDWBE_313_73UsePresence { get; set; }
        public UInt16 ToleranceUpperDWBE_313_73 { get; set; }
        public Byte ToleranceLowerDWBE_313_73UsePresence { get; set; }
        public UInt16 ToleranceLowerDWBE_313_73 { get; set; }

        public Byte ToleranceUpperDBISOUsePresence { get; set; }
        public UInt16 ToleranceUpperDBISO { get; set; }
        public Byte ToleranceLowerDBISOUsePresence { get; set; }
        public UInt16 ToleranceLowerDBISO { get; set; }

        public Byte ToleranceUpperDWIHUNTERUsePresence { get; set; }
        public UInt16 ToleranceUpperDWIHUNTER { get; set; }
        public Byte ToleranceLowerDWIHUNTERUsePresence { get; set; }
        public UInt16 ToleranceLowerDWIHUNTER { get; set; }

        /// <summary>
        /// This and the other wizard and auto flags are converted directly with Convert.ToInt32
        /// from the source settings.
        /// </summary>
        public Int32 IsSimpleWizardScreenOn { get; set; }    // サンプル登録ｳｨｻﾞｰﾄﾞ画面のON/OFF

        public Int32 IsAutoWhiteCalibrationOn { get; set; }  // 白校正ﾜｲｻﾞｰﾄﾞ画面をON/OFF

        public Int32 IsAutoTargetOn { get; set; }            // ﾀｰｹﾞｯﾄ測定自動化のON/OFF

        /// <summary>
        /// Copied by reference from the source settings, with no conversion or check.
        /// </summary>
        public String UsbMemoryFileFormat { get; set; }      // USBﾒﾓﾘﾌｧｲﾙﾌｫｰﾏｯﾄ

        /// <summary>
        /// Mapped through the adapter's BaudrateIDTableCM5. Parity, data bits and stop bits are not
        /// read from the source settings at all.
        /// </summary>
        public Int32 Baudrate { get; set; }                  // ﾎﾞｰﾚｰﾄ
        /// <summary>
        /// SetExportData always writes 0 here, 8 for data bits and 1 for stop bits.
        /// </summary>
        public Int32 SerialPrinterParity { get; set; }        // パリティ
        public Int32 SerialPrinterDataBits { get; set; }      // データビット
        public Int32 SerialPrinterStopBits { get; set; }      // ストップビット

        /// <summary>
        /// Converted directly with Convert.ToInt32 from the source flag.
        /// </summary>
        public Int32 IsAutoPrintOn { get; set; }             // オプションプリンタの自動プリントのON/OFF

        /// <summary>
        /// Converted directly from the source value with no table, so the exported number equals
        /// the source value.
        /// </summary>
        public Int32 Brightness { get; set; }                // 画面輝度設定

        /// <summary>
        /// Language and DateFormat are the only settings in this group that go through adapter
        /// tables.
        /// </summary>
        public Int32 Language { get; set; }                  // 言語設定

        public Int32 DateFormat { get; set; }                // 日付フォーマット

        public Int32 IsPeriodicMessageOn { get; set; }       // 白板定期校正促進メッセージのON/OFF

        /// <summary>
        /// Each key setting is passed through Convert.ToInt32 from the matching source property,
        /// with no table.
        /// </summary>
        public Int32 IsKeySettingMeasurement { get; set; }   // キー割り当て:測定

        public Int32 IsKeySettingPrint { get; set; }         // キー割り当て:印刷

        public Int32 IsKeySettingCalibration { get; set; }   // キー割り当て:校正

        public Int32 IsKeySettingTargetSample { get; set; }  // キー割り当て:Target/Sample

        public Int32 IsKeySettingDetailList { get; set; }    // キー割り当て:詳細/リスト

        public Int32 IsKeySettingMenu { get; set; }          // キー割り当て:メニュー

        public Int32 IsKeySettingCursor { get; set; }        // キー割り当て:カーソル

        public Int32 IsKeySettingEnterEdit { get; set; }     // キー割り当て:Enter/編集

        public Int32 IsKeySettingBack { get; set; }          // キー割り当て:戻る

        /// <summary>
        /// SetExportData assigns the source settings' list instance itself, so the two objects
        /// share one list and a change made through either is seen by both.
        /// </summary>
        public List<ToleranceTableCM5> DefaultTolerance { get; set; }     // 本器登録の公差テーブル

        /// <summary>
        /// Assigned the same way as DefaultTolerance, so this object and instSettingsData share the
        /// same list object.
        /// </summary>
        public List<UserIndexTable> UserIndexDataList { get; set; }       // ユーザ色指標用データ

        /// <summary>
        /// SetExportData sets this from the source on every call, and sets it again from the same
        /// source value on firmware 1.20.0000 or later, so the result does not depend on the
        /// version.
        /// </summary>
        public Byte IsSpectralWavelengthDataTarget { get; set; }          // スペクトル選択波長データの変更可否 

        /// <summary>
        /// Set only when the firmware is 1.20.0000 or later. Otherwise it keeps its earlier value,
        /// which is 0 on a new instance.
        /// </summary>
        public Byte IsTargetProtectOn { get; set; }                       // ターゲット保護のON/OFF

        /// <summary>機器設定データを機種情報に格納します</summary>
        /// <param name="connectableInstInfo">機種情報</param>
        /// <param name="instSettingsData">機器設定情報</param>
        public void SetExportData(ConnectableInstInfo connectableInstInfo, CM5InstSettingsData instSettingsData)
        {
            // 形式識別情報
            FileInfoTag = "DRADEVIO";

            // ファイルバージョン
            FileVersion = _fileVersion;

            // 本器形式
            InstrumentType = _instrumentType[connectableInstInfo.InstName];

            // 測定方式
            MeasurementType = Convert.ToByte(_iDResourceConverterAdapter.MeasurementTypeIDTableCM5[instSettingsData.MeasurementType]);

            // 測定面積
            MeasurementArea = Convert.ToByte(_iDResourceConverterAdapter.MeasurementAreaIDTableCM5[instSettingsData.MeasurementArea]);

            // 正反射光成分
            SpecularComponent = Convert.ToByte(_iDResourceConverterAdapter.SpecularComponentIDTableCM5[instSettingsData.SpecularComponent]);

            // 測定平均回数(AUTO)
            MeasurementAutoAverage = instSettingsData.MeasurementAutoAverage;

            // 測定平均回数(MANUAL)
            MeasurementManualAverage = instSettingsData.MeasurementManualAverage;

            // 校正モード
            CalibrationMode = Convert.ToByte(_iDResourceConverterAdapter.CalibrationModeIDTableCM5[instSettingsData.CalibrationMode] - 1);

            // シャッタ状態
            ShutterSetatus = Convert.ToByte(_iDResourceConverterAdapter.ShutterStatusIDTableCM5[instSettingsData.ShutterSetatus]);

            // 観測視野
            Observer = Convert.ToByte(_iDResourceConverterAdapter.ColorimetricConditionObserverIDTableCM5[instSettingsData.Observer]);

            // 標準光源
            Illuminant1 = Convert.ToByte(CM5InstSettingsData.ExportColorimetricIlluminant[instSettingsData.Illuminant1]);

            // 比較光源 
            Illuminant2 = Convert.ToByte(CM5InstSettingsData.ExportColorimetricIlluminant.ContainsKey(instSettingsData.Illuminant2) ? CM5InstSettingsData.ExportColorimetricIlluminant[instSettingsData.Illuminant2] : 0);

            // 表色系
            ColorSpace = Convert.ToInt32(CM5InstSettingsData.ExportColorimetricColorSpace[instSettingsData.ColorSpace]);

            // 色差式
            ColorimetricConditionColorIndexEnum colorimetricEquation = _iDResourceConverterAdapter.ColorimetricConditionColorIndexIDTableCM5[instSettingsData.ColorIndex];
            // A two-step mapping. The adapter table turns the source value into a
            // ColorimetricConditionColorIndexEnum, then ExportColorimetricColorIndex turns that
            // enum into the export code. An enum with no export entry becomes 0 instead of
            // throwing.
            ColorIndex = Convert.ToInt32(CM5InstSettingsData.ExportColorimetricColorIndex.ContainsKey(colorimetricEquation) ? CM5InstSettingsData.ExportColorimetricColorIndex[colorimetricEquation] : 0);

            // L*a*b*時の算出式
            Equation = Convert.ToInt32(CM5InstSettingsData.ExportColorimetricEquation[instSettingsData.Equation]);

            // Parametric 明度補正係数
            ParametricE94l = SetMultiplyParametric(instSettingsData.ParametricE94l);
            // Parametric 彩度補正係数
            ParametricE94c = SetMultiplyParametric(instSettingsData.ParametricE94c);
            // Parametric 色相補正係数
            ParametricE94h = SetMultiplyParametric(instSettingsData.ParametricE94h);

            // Parametric 明度補正係数 
            ParametricCMCl = SetMultiplyParametric(instSettingsData.ParametricCMCl);
            // Parametric 彩度補正係数 
            ParametricCMCc = SetMultiplyParametric(instSettingsData.ParametricCMCc);

            // Parametric 明度補正係数 
            ParametricE00l = SetMultiplyParametric(instSettingsData.ParametricE00l);
            // Parametric 彩度補正係数 
            ParametricE00c = SetMultiplyParametric(instSettingsData.ParametricE00c);
            // Parametric 色相補正係数 
            ParametricE00h = SetMultiplyParametric(instSettingsData.ParametricE00h);

            // Hue定義
            HueMode = Convert.ToByte(_iDResourceConverterAdapter.HueModeIDTableCM5[instSettingsData.HueMode]);

            // 色評価
            IsColorAssesment = Convert.ToByte(instSettingsData.IsColorAssesment);

            // スペクトルデータ表示
            SpectralDataDisplay = FirmwareVersion.Parse(connectableInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.10.0000")) >= 0
                                      ? Convert.ToByte(_iDResourceConverterAdapter.SpectralDataDisplayIDTableCM5[instSettingsData.SpectralDataDisplay])
                                      : Convert.ToByte(_iDResourceConverterAdapter.SpectralDataDisplayOnOffIDTableCM5[instSettingsData.SpectralDataDisplay]);

            // スペクトル選択波長1
            SpectralWavelength1 = Convert.ToInt32(_iDResourceConverterAdapter.WavelengthIDTableCM5[instSettingsData.SpectralWavelength1]);

            // スペクトル選択波長2
            SpectralWavelength2 = Convert.ToInt32(_iDResourceConverterAdapter.WavelengthIDTableCM5[instSettingsData.SpectralWavelength2]);

            // スペクトル選択波長3
            SpectralWavelength3 = Convert.ToInt32(_iDResourceConverterAdapter.WavelengthIDTableCM5[instSettingsData.SpectralWavelength3]);

            // スペクトル選択波長データのベース・ターゲット切り替え可否
            IsSpectralWavelengthDataTarget = Convert.ToByte(instSettingsData.IsSpectralWavelengthDataTarget);

            // カスタム表示時に3データ表示
            IsCustomDataDisplay = Convert.ToByte(instSettingsData.IsCustomDataDisplay);

            //カスタム表示：色空間
            CustomColorSpaceItem1 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem1]);
            // Items 2 to 9 use the same table and pattern as item 1, each indexed by its own
            // source value.
            CustomColorSpaceItem2 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem2]);
            CustomColorSpaceItem3 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem3]);
            CustomColorSpaceItem4 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem4]);
            CustomColorSpaceItem5 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem5]);
            CustomColorSpaceItem6 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem6]);
            CustomColorSpaceItem7 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem7]);
            CustomColorSpaceItem8 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem8]);
            CustomColorSpaceItem9 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDisplayColorSpaceIDTableCM5[instSettingsData.CustomColorSpaceItem9]);
            
            //カスタム表示時データ
            CustomDataSettingItem1 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDiplayDataSettingsItemIDTableCM5[instSettingsData.CustomDataSettingItem1]);
            // Items 2 and 3 use the same table as item 1.
            CustomDataSettingItem2 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDiplayDataSettingsItemIDTableCM5[instSettingsData.CustomDataSettingItem2]);
            CustomDataSettingItem3 = Convert.ToInt32(_iDResourceConverterAdapter.CustomDiplayDataSettingsItemIDTableCM5[instSettingsData.CustomDataSettingItem3]);

            // 測定画面パターン
            var display_screen = BitConverter.GetBytes(44);
            // BitConverter.GetBytes on the int 44 gives four bytes in machine byte order, so on a
            // little-endian machine the array is 44, 0, 0, 0.
            DisplayScreen = display_screen;

            // 本器登録の公差テーブル
            DefaultTolerance = instSettingsData.DefaultTolerance;

            // サンプル登録ｳｨｻﾞｰﾄﾞ画面のON/OFF
            IsSimpleWizardScreenOn = Convert.ToInt32(instSettingsData.IsSimpleWizardScreenOn);

            // 白校正ﾜｲｻﾞｰﾄﾞ画面をON/OFF
            IsAutoWhiteCalibrationOn = Convert.ToInt32(instSettingsData.IsAutoWhiteCalibrationOn);

            // ﾀｰｹﾞｯﾄ測定自動化のON/OFF
            IsAutoTargetOn = Convert.ToInt32(instSettingsData.IsAutoTargetOn);

            // USBﾒﾓﾘﾌｧｲﾙﾌｫｰﾏｯﾄ
            UsbMemoryFileFormat = instSettingsData.UsbMemoryFileFormat;

            // シリアルプリンタ速度
            Baudrate = Convert.ToInt32(_iDResourceConverterAdapter.BaudrateIDTableCM5[instSettingsData.Baudrate]);

            // シリアルプリンタパリティ
            SerialPrinterParity = Convert.ToInt32(0); // Winはなしで固定; 

            // シリアルプリンタデータビット
            SerialPrinterDataBits = Convert.ToInt32(8); // Winは8ビットで固定; 

            // シリアルプリンタストップビット
            SerialPrinterStopBits = Convert.ToInt32(1); // Winは１ビットで固定;

            // オプションプリンタの自動プリントON/OFF
            IsAutoPrintOn = Convert.ToInt32(instSettingsData.IsAutoPrintOn);

            // 画面輝度設定
            Brightness = Convert.ToInt32(instSettingsData.Brightness);

            // 言語設定
            Language = Convert.ToInt32(_iDResourceConverterAdapter.LanguageIDTableCM5[instSettingsData.Language]);

            // 日付フォーマット
            DateFormat = Convert.ToInt32(_iDResourceConverterAdapter.DateFormatIDTableCM5[instSettingsData.DateFormat]);

            // 白板定期校正表書メッセージON/OFF
            IsPeriodicMessageOn = Convert.ToInt32(instSettingsData.IsPeriodicMessageOn);

            // キー設定:測定
            IsKeySettingMeasurement = Convert.ToInt32(instSettingsData.IsKeySettingMeasurement);

            // キー設定:印刷
            IsKeySettingPrint = Convert.ToInt32(instSettingsData.IsKeySettingPrint);

            // キー設定:校正
            IsKeySettingCalibration = Convert.ToInt32(instSettingsData.IsKeySettingCalibration);

            // キー設定:ターゲット/サンプル
            IsKeySettingTargetSample = Convert.ToInt32(instSettingsData.IsKeySettingTargetSample);

            // キー設定:詳細一覧
            IsKeySettingDetailList = Convert.ToInt32(instSettingsData.IsKeySettingDetailList);

            // キー設定:メニュー
            IsKeySettingMenu = Convert.ToInt32(instSettingsData.IsKeySettingMenu);

            // キー設定:カーソル
            IsKeySettingCursor = Convert.ToInt32(instSettingsData.IsKeySettingCursor);

            // キー設定:入力/編集
            IsKeySettingEnterEdit = Convert.ToInt32(instSettingsData.IsKeySettingEnterEdit);

            // キー設定:戻る
            IsKeySettingBack = Convert.ToInt32(instSettingsData.IsKeySettingBack);

            // ユーザ色指標用データ
            UserIndexDataList = instSettingsData.UserIndexDataList;

            // FirmwareVersion.Parse is applied to the instrument's version string again and
            // compared with 1.20.0000. A version equal to it, or newer, enters the block.
            if (FirmwareVersion.Parse(connectableInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
            {
                // スペクトル選択波長データのベース・ターゲット切り替え可否
                IsSpectralWavelengthDataTarget = Convert.ToByte(instSettingsData.IsSpectralWavelengthDataTarget);

                // ターゲット保護のON/OFF
                IsTargetProtectOn = Convert.ToByte(instSettingsData.IsTargetProtectOn);
            }
        }

        /// <summary>
        /// Scales a coefficient to hundredths for a 16-bit field, e.g. 1.5 becomes 150 and 0.333
        /// becomes 33 because the product is rounded to the nearest whole number.
        /// </summary>
        private UInt16 SetMultiplyParametric(Double parametric)
        {
            // Math.Round uses banker's rounding by default, so 0.125 times 100 is exactly 12.5 and
            // becomes 12, not 13. The input must lie between 0 and 655.35 for the result to fit a
            // UInt16.
            return (UInt16)Math.Round(parametric * 100);
        }
    }
    
}
