/*
 * Writes a CM5-series instrument's settings into a fixed-layout binary file that is read back by
 * byte position rather than by field name. GetExportData checks the model name, builds an export
 * object, and fills it from the connected instrument's information and settings. ExportFile takes
 * that object and first writes a header and the general settings. It then merges the default
 * tolerance list into the tolerance fields through SetToleranceData, SetDefaultToleranceExportData
 * and SetDefaultToleranceValue, and writes those fields. The firmware version string decides
 * whether a trailing extended block is appended, the instrument name decides the CR5 override, and
 * any failure while writing is turned into a single save-error exception.
 */
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// CM5設定情報エクスポートクラス
    /// <br>［説明］CM5設定情報エクスポートクラス。
    /// </summary>
    public class CM5InstSettingsDataExport
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public CM5InstSettingsDataExport()
        {
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="instSettingsExportData">ファイルに書き出すデータ</param>
        /// <param name="fileName">ファイル名</param>
        /// <exception cref="Exception"></exception>
        public void ExportFile(CM5InstSettingsExportData instSettingsExportData, string fileName, string instName, string firmwareVersion)
        {
            // The try covers creating the validator, opening the file, every write, the tolerance
            // conversion and the firmware parsing. Any exception from these, including a missing
            // dictionary key or a bad version string, therefore reaches the single catch below.
            try
            {
                // The validator is used only inside the firmware-gated block further down, where
                // it decides whether the extended user-index entries are written. Creating it here
                // puts any failure of its constructor inside the try as well.
                var validator = new CM5ImportDataValidator();
                // FileMode.Create truncates an existing file, so no bytes of an older, longer
                // file at this path remain after the new content.
                using (Stream fs = File.Open(fileName, FileMode.Create, FileAccess.Write))
                {
                    // Disposing this writer flushes its buffered bytes and, with this constructor,
                    // also closes fs. The outer using then only repeats the close, and the file
                    // holds its full content once both blocks have ended.
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // ファイル情報
                        byte[] fileInfoTag = new byte[14];

                        // GetBytes copies at most the first 13 characters of the tag into the
                        // 14-byte buffer, so the 14th byte always stays zero and a shorter tag is
                        // zero-padded. Characters outside ASCII are written as '?'.
                        Encoding.ASCII.GetBytes(instSettingsExportData.FileInfoTag.ToCharArray(), 0, Math.Min(13, instSettingsExportData.FileInfoTag.Length), fileInfoTag, 0);
                        // Writing a byte array puts out its bytes raw, with no length prefix as
                        // BinaryWriter adds for strings. The tag therefore always takes exactly 14
                        // bytes, and a reader finds FileVersion at offset 14.
                        bw.Write(fileInfoTag);

                        // BinaryWriter writes each value little-endian, with a width set by the
                        // property's declared type. Changing a property type, or the order of
                        // these writes, shifts every field after it in the file.
                        bw.Write(instSettingsExportData.FileVersion);

                        // 設定情報
                        bw.Write(instSettingsExportData.InstrumentType);
                        // Settings fields follow the file version with no separators or padding.
                        // Each field starts where the previous one ended, so the offset of any
                        // field is the sum of the widths of all fields written before it.
                        bw.Write(instSettingsExportData.MeasurementType);
                        bw.Write(instSettingsExportData.MeasurementArea);
                        bw.Write(instSettingsExportData.SpecularComponent);
                        // The automatic and manual averaging settings are separate fields and are
                        // written one after the other in this order.
                        bw.Write(instSettingsExportData.MeasurementAutoAverage);
                        bw.Write(instSettingsExportData.MeasurementManualAverage);
                        bw.Write(instSettingsExportData.CalibrationMode);
                        bw.Write(instSettingsExportData.ShutterSetatus);
                        // The observer is written before both illuminant fields. The reader takes
                        // the first illuminant value from the position right after it.
                        bw.Write(instSettingsExportData.Observer);
                        bw.Write(instSettingsExportData.Illuminant1);
                        bw.Write(instSettingsExportData.Illuminant2);
                        bw.Write(instSettingsExportData.ColorSpace);
                        // The colour index and the colour-difference equation selection sit
                        // between the colour space and the parametric coefficients.
                        bw.Write(instSettingsExportData.ColorIndex);
                        bw.Write(instSettingsExportData.Equation);
                        // The parametric coefficients are written as three values for ΔE94 (l, c,
                        // h), two for CMC (l, c) and three for ΔE00 (l, c, h). CMC has no h field
                        // in this layout.
                        bw.Write(instSettingsExportData.ParametricE94l);
                        bw.Write(instSettingsExportData.ParametricE94c);
                        bw.Write(instSettingsExportData.ParametricE94h);
                        bw.Write(instSettingsExportData.ParametricCMCl);
                        bw.Write(instSettingsExportData.ParametricCMCc);
                        bw.Write(instSettingsExportData.ParametricE00l);
                        bw.Write(instSettingsExportData.ParametricE00c);
                        bw.Write(instSettingsExportData.ParametricE00h);
                        // The hue mode and the colour-assessment flag close the colour-difference
                        // part of the settings block.
                        bw.Write(instSettingsExportData.HueMode);
                        bw.Write(instSettingsExportData.IsColorAssesment);
                        bw.Write(instSettingsExportData.SpectralDataDisplay);
                        // Three wavelength fields follow the spectral display setting. Their count
                        // is fixed by the layout, not by how many wavelengths are in use.
                        bw.Write(instSettingsExportData.SpectralWavelength1);
                        bw.Write(instSettingsExportData.SpectralWavelength2);
                        bw.Write(instSettingsExportData.SpectralWavelength3);
                        bw.Write(instSettingsExportData.IsCustomDataDisplay);
                        // Nine custom colour-space items are followed by three custom data-setting
                        // items. Adding or removing a slot would move every field after it.
                        bw.Write(instSettingsExportData.CustomColorSpaceItem1);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem2);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem3);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem4);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem5);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem6);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem7);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem8);
                        bw.Write(instSettingsExportData.CustomColorSpaceItem9);
                        bw.Write(instSettingsExportData.CustomDataSettingItem1);
                        bw.Write(instSettingsExportData.CustomDataSettingItem2);
                        bw.Write(instSettingsExportData.CustomDataSettingItem3);
                        // DisplayScreen is the last general settings field. The tolerance fields
                        // start directly after it, once the default tolerances have been merged
                        // in.
                        bw.Write(instSettingsExportData.DisplayScreen);

                        // 規格設定データ
                        SetToleranceData(instSettingsExportData.DefaultTolerance, instName, ref instSettingsExportData);

                        // Each tolerance is written as a presence flag followed by its value.
                        // Upper comes before lower, and the item order must match what the
                        // instrument reads.
                        bw.Write(instSettingsExportData.ToleranceUpperDLSTUsePresence);
                        // This value is the scaled, truncated number from SetDefaultToleranceValue
                        // when ID_TOLERANCE_DLST appeared in the default list. Otherwise it is
                        // whatever the export object already held for this field.
                        bw.Write(instSettingsExportData.ToleranceUpperDLST);
                        bw.Write(instSettingsExportData.ToleranceLowerDLSTUsePresence);
                        // Lower limits are stored sign-flipped. A typical negative lower limit
                        // therefore ends up as a positive number, just like its upper limit.
                        bw.Write(instSettingsExportData.ToleranceLowerDLST);
                        bw.Write(instSettingsExportData.ToleranceUpperDSASTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSAST);
                        bw.Write(instSettingsExportData.ToleranceLowerDSASTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSAST);
                        bw.Write(instSettingsExportData.ToleranceUpperDSBSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSBST);
                        bw.Write(instSettingsExportData.ToleranceLowerDSBSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSBST);
                        bw.Write(instSettingsExportData.ToleranceUpperDCSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDCST);
                        bw.Write(instSettingsExportData.ToleranceLowerDCSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDCST);
                        bw.Write(instSettingsExportData.ToleranceUpperDHSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDHST);
                        bw.Write(instSettingsExportData.ToleranceLowerDHSTUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDHST);
                        // The two-sided pattern used for the metric-difference items continues
                        // unchanged for ΔL, Δa and Δb.
                        bw.Write(instSettingsExportData.ToleranceUpperDLUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDL);
                        bw.Write(instSettingsExportData.ToleranceLowerDLUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDL);
                        bw.Write(instSettingsExportData.ToleranceUpperDSAUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSA);
                        bw.Write(instSettingsExportData.ToleranceLowerDSAUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSA);
                        bw.Write(instSettingsExportData.ToleranceUpperDSBUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSB);
                        bw.Write(instSettingsExportData.ToleranceLowerDSBUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSB);
                        // ΔX, ΔY and ΔZ follow, and their values are scaled by 10 like the items
                        // above.
                        bw.Write(instSettingsExportData.ToleranceUpperDXUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDX);
                        bw.Write(instSettingsExportData.ToleranceLowerDXUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDX);
                        bw.Write(instSettingsExportData.ToleranceUpperDYUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDY);
                        bw.Write(instSettingsExportData.ToleranceLowerDYUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDY);
                        bw.Write(instSettingsExportData.ToleranceUpperDZUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDZ);
                        bw.Write(instSettingsExportData.ToleranceLowerDZUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDZ);
                        // DSX and DSY are the only items in _multipliedByThousandList, so their
                        // stored values are scaled by 1000 instead of 10. For example, an upper
                        // limit of 0.0125 is written as 12.
                        bw.Write(instSettingsExportData.ToleranceUpperDSXUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSX);
                        bw.Write(instSettingsExportData.ToleranceLowerDSXUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSX);
                        bw.Write(instSettingsExportData.ToleranceUpperDSYUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDSY);
                        bw.Write(instSettingsExportData.ToleranceLowerDSYUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDSY);
                        // These colour-difference items have an upper limit only, so no lower
                        // fields are written for them.
                        bw.Write(instSettingsExportData.ToleranceUpperDESTSASBUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDESTSASB);
                        bw.Write(instSettingsExportData.ToleranceUpperDEHUNUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDEHUN);
                        bw.Write(instSettingsExportData.ToleranceUpperCMCUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperCMC);
                        bw.Write(instSettingsExportData.ToleranceUpperDEST94UsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDEST94);
                        bw.Write(instSettingsExportData.ToleranceUpperDE00UsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDE00);
                        // From DWIE onwards the items are two-sided again, each written as an
                        // upper presence and value followed by a lower presence and value.
                        bw.Write(instSettingsExportData.ToleranceUpperDWIEUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDWIE);
                        bw.Write(instSettingsExportData.ToleranceLowerDWIEUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDWIE);
                        bw.Write(instSettingsExportData.ToleranceUpperDWIE_313_96UsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDWIE_313_96);
                        bw.Write(instSettingsExportData.ToleranceLowerDWIE_313_96UsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDWIE_313_96);
                        bw.Write(instSettingsExportData.ToleranceUpperDYIEUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDYIE);
                        bw.Write(instSettingsExportData.ToleranceLowerDYIEUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDYIE);
                        bw.Write(instSettingsExportData.ToleranceUpperDYIDUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDYID);
                        bw.Write(instSettingsExportData.ToleranceLowerDYIDUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDYID);
                        bw.Write(instSettingsExportData.ToleranceUpperDYIE_313_96UsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDYIE_313_96);
                        bw.Write(instSettingsExportData.ToleranceLowerDYIE_313_96UsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDYIE_313_96);
                        bw.Write(instSettingsExportData.ToleranceUpperDWBE_313_73UsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDWBE_313_73);
                        bw.Write(instSettingsExportData.ToleranceLowerDWBE_313_73UsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDWBE_313_73);
                        // CR5のとき、強制書き換え
                        if (InstrumentHandlerFactory.CR5 == instName)
                        {
                            // The CR5 override is applied after SetToleranceData, so it wins over
                            // any default tolerance supplied for this item. The four fields are
                            // still written for every model, which keeps the record layout
                            // identical.
                            instSettingsExportData.ToleranceUpperDBISOUsePresence = 0; // OFFに変更
                            // Both limits receive the same import default value and both presence
                            // flags are cleared. The written block therefore carries no active
                            // brightness tolerance for this model, whatever the default list held.
                            instSettingsExportData.ToleranceUpperDBISO = CM5InstSettingsData.ImportDefaultToleranceValue;
                            instSettingsExportData.ToleranceLowerDBISOUsePresence = 0; // OFFに変更
                            instSettingsExportData.ToleranceLowerDBISO = CM5InstSettingsData.ImportDefaultToleranceValue;
                        }
                        // These writes come after the CR5 branch, so for that model the file holds
                        // the overridden values.
                        bw.Write(instSettingsExportData.ToleranceUpperDBISOUsePresence);
                        bw.Write(instSettingsExportData.ToleranceUpperDBISO);
                        bw.Write(instSettingsExportData.ToleranceLowerDBISOUsePresence);
                        bw.Write(instSettingsExportData.ToleranceLowerDBISO);

                        // 使用状態設定データ
                        bw.Write(instSettingsExportData.IsSimpleWizardScreenOn);
                        // The use-state flags follow the last tolerance field. Their offset
                        // therefore depends on the full tolerance layout above.
                        bw.Write(instSettingsExportData.IsAutoWhiteCalibrationOn);
                        bw.Write(instSettingsExportData.IsAutoTargetOn);

                        // USBメモリデータ形式と書式区切り文字を変換してから書き込み
                        (CM5Const.CM5FileFormatEnum, CM5Const.CM5CsvDelimiterEnum) FormatDelimiter = CM5InstSettingsData.UsbMemoryDataFileFormatToFileFormatCsvDelimiter[instSettingsExportData.UsbMemoryFileFormat];
                        // Convert.ToInt32 on the enum makes the format and the delimiter each take
                        // four little-endian bytes, whatever the enum's underlying type is.
                        bw.Write(System.Convert.ToInt32(FormatDelimiter.Item1));
                        bw.Write(System.Convert.ToInt32(FormatDelimiter.Item2));

                        // シリアルプリンタ関連
                        bw.Write(instSettingsExportData.Baudrate);
                        // The serial printer settings follow in the order baud rate, parity, data
                        // bits and stop bits.
                        bw.Write(instSettingsExportData.SerialPrinterParity);
                        bw.Write(instSettingsExportData.SerialPrinterDataBits);
                        bw.Write(instSettingsExportData.SerialPrinterStopBits);

                        // 自動印字情報
                        // 自動印字
                        bw.Write(instSettingsExportData.IsAutoPrintOn);

                        // 言語情報
                        // バックライト輝度情報
                        bw.Write(instSettingsExportData.Brightness);
                        // Brightness is written before Language, even though the language heading
                        // above comes first. The order of the writes, not the headings, defines
                        // the file.
                        bw.Write(instSettingsExportData.Language);
                        // 日付フォーマット
                        bw.Write(instSettingsExportData.DateFormat);

                        // 動作状況コメント
                        bw.Write(instSettingsExportData.IsPeriodicMessageOn);

                        // 測定キー
                        bw.Write(instSettingsExportData.IsKeySettingMeasurement);

                        // 印字キー
                        bw.Write(instSettingsExportData.IsKeySettingPrint);

                        // 校正キー
                        bw.Write(instSettingsExportData.IsKeySettingCalibration);

                        // 目標/サンプルキー
                        bw.Write(instSettingsExportData.IsKeySettingTargetSample);

                        // 詳細／一覧キー
                        bw.Write(instSettingsExportData.IsKeySettingDetailList);

                        // メニューキー
                        bw.Write(instSettingsExportData.IsKeySettingMenu);

                        // カーソルキー
                        bw.Write(instSettingsExportData.IsKeySettingCursor);

                        // エンター/編集キー
                        bw.Write(instSettingsExportData.IsKeySettingEnterEdit);

                        // 戻るキー
                        bw.Write(instSettingsExportData.IsKeySettingBack);

                        // Name・計算式定義・クラス定義
                        for (int userIndexListCount = 0; userIndexListCount < CM5InstSettingsData.UserIndexMaxBeforV1_1; userIndexListCount++)
                        {
                            // Each user index takes fixed widths of 11, 101 and 201 bytes, in that
                            // order, with zero padding. A name of 11 or more characters, a formula
                            // of 101 or more, or a class formula of 201 or more makes GetBytes
                            // throw. Shorter strings always leave at least one trailing zero byte.
                            // A null string throws at ToCharArray.
                            byte[] nameBuf = new byte[11];
                            // UserIndexDataList must hold at least UserIndexMaxBeforV1_1 entries
                            // here, and UserIndexMax entries when the extended block below is
                            // written. Otherwise the indexer throws.
                            string name = instSettingsExportData.UserIndexDataList[userIndexListCount].UserIndexName;
                            // ASCII encoding writes one byte per character, so the buffer size
                            // limits the character count. For example, a 10-character name fills
                            // bytes 0 to 9 and leaves byte 10 as the zero terminator.
                            Encoding.ASCII.GetBytes(name.ToCharArray(), 0, name.Length, nameBuf, 0);
                            byte[] userIndexBuf = new byte[101];
                            string userIndex = instSettingsExportData.UserIndexDataList[userIndexListCount].UserIndexDifinitionFormula;
                            // The definition formula is encoded into its own 101-byte buffer by
                            // the same rule. Characters outside ASCII become '?', so the byte
                            // count always equals the formula length.
                            Encoding.ASCII.GetBytes(userIndex.ToCharArray(), 0, userIndex.Length, userIndexBuf, 0);
                            byte[] userIndexClassBuf = new byte[201];
                            string userIndexClass = instSettingsExportData.UserIndexDataList[userIndexListCount].UserClassDifinitionFormula;
                            // The class formula gets the largest buffer, 201 bytes, and is encoded
                            // last of the three.
                            Encoding.ASCII.GetBytes(userIndexClass.ToCharArray(), 0, userIndexClass.Length, userIndexClassBuf, 0);
                            // All three buffers are encoded before any is written, so a string
                            // that is too long throws before any of this entry's bytes reach the
                            // writer. Each entry is 11 + 101 + 201 = 313 bytes, and entry i starts
                            // 313 × i bytes after the first entry.
                            bw.Write(nameBuf);
                            bw.Write(userIndexBuf);
                            bw.Write(userIndexClassBuf);
                        }
                        // 波長値（L*, a*, b*）
                        bw.Write(instSettingsExportData.IsSpectralWavelengthDataTarget);

                        // Everything inside this block exists only in files for firmware 1.20.0000
                        // or later. An unparsable firmware string throws and ends as a save error.
                        // The field order inside the block is part of the file layout.
                        if (FirmwareVersion.Parse(firmwareVersion).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
                        {
                            // v1.2.0000以降

                            // ターゲット保護ON/OFF
                            bw.Write(instSettingsExportData.IsTargetProtectOn);

                            // When this returns true, the extended user indexes are left out, but
                            // the target-protect flag and the DWI Hunter tolerance are still
                            // written.
                            bool isConditionFileVersion = validator.IsConditionFileVersion(firmwareVersion);

                            // When the validator returns true, the target-protect flag is followed
                            // directly by the DWI Hunter fields, with no user-index bytes between
                            // them.
                            if (!isConditionFileVersion)
                            {
                                // 拡張名称定義、拡張計算式定義
                                for (int userIndexListCount = 3; userIndexListCount < CM5InstSettingsData.UserIndexMax; userIndexListCount++)
                                {
                                    // The extended entries use the same 313-byte layout as the
                                    // first user indexes. The loop starts at the literal index 3
                                    // and writes indexes 3 to UserIndexMax − 1.
                                    byte[] nameBuf = new byte[11];
                                    string name = instSettingsExportData.UserIndexDataList[userIndexListCount].UserIndexName;
                                    Encoding.ASCII.GetBytes(name.ToCharArray(), 0, name.Length, nameBuf, 0);
                                    byte[] userIndexBuf = new byte[101];
                                    string userIndex = instSettingsExportData.UserIndexDataList[userIndexListCount].UserIndexDifinitionFormula;
                                    // As in the first loop, a null formula throws at ToCharArray
                                    // and ends in the save-error exception.
                                    Encoding.ASCII.GetBytes(userIndex.ToCharArray(), 0, userIndex.Length, userIndexBuf, 0);
                                    byte[] userIndexClassBuf = new byte[201];
                                    string userIndexClass = instSettingsExportData.UserIndexDataList[userIndexListCount].UserClassDifinitionFormula;
                                    Encoding.ASCII.GetBytes(userIndexClass.ToCharArray(), 0, userIndexClass.Length, userIndexClassBuf, 0);
                                    bw.Write(nameBuf);
                                    bw.Write(userIndexBuf);
                                    bw.Write(userIndexClassBuf);
                                }
                            }

                            // The DWI Hunter tolerance is filled in by SetToleranceData for every
                            // firmware, but it reaches the file only on firmware 1.20.0000 or
                            // later.
                            bw.Write(instSettingsExportData.ToleranceUpperDWIHUNTERUsePresence);
                            // The DWI Hunter fields are the last bytes of a file for firmware
                            // 1.20.0000 or later. For older firmware the file ends at the
                            // spectral-wavelength target flag.
                            bw.Write(instSettingsExportData.ToleranceUpperDWIHUNTER);
                            bw.Write(instSettingsExportData.ToleranceLowerDWIHUNTERUsePresence);
                            bw.Write(instSettingsExportData.ToleranceLowerDWIHUNTER);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every failure is reported only as this message id, and the original exception
                // and its type are dropped. Whatever bytes were written before the failure stay in
                // the file.
                throw new Exception("ID_ERROR_SAVEFILE");
            }
        }

        /// <summary>
        /// CM5Serisの設定情報を出力用に変換し、返却する
        /// </summary>
        /// <param name="connectableInstInfo">機器情報</param>
        /// <param name="instSettingsData">機器設定情報</param>
        public CM5InstSettingsExportData GetExportData(ConnectableInstInfo connectableInstInfo, CM5InstSettingsData instSettingsData, CM5IDResourceConverterAdapter iDResourceConverter)
        {
            // The object is created for the model first, so a non-CM5 instrument name throws
            // before any settings are copied.
            CM5InstSettingsExportData exportData = CreateInstSettingsExportData(connectableInstInfo.InstName, iDResourceConverter);
            // SetExportData copies values from both the instrument information and the settings
            // into the new object. The resource converter reaches the object only through its
            // constructor.
            exportData.SetExportData(connectableInstInfo, instSettingsData);
            // The returned object has no default tolerances merged yet. ExportFile does that merge
            // while it writes.
            return exportData;
        }

        /// <summary>
        /// CM5Serisの設定情報オブジェクトを作成する
        /// </summary>
        /// <param name="instName">任意指定。機種名</param>
        /// <returns>作成された設定情報オブジェクト。CM5Serisではない機種名が<see cref="instName"/>に渡された場合、例外が送出される。</returns>
        private static CM5InstSettingsExportData CreateInstSettingsExportData(string instName, CM5IDResourceConverterAdapter pIDResourceConverter)
        {
            CM5InstSettingsExportData newExportData;
            // Only CM5-series model names are accepted. Any other name throws with the
            // read-setting-file message id.
            if (CM5InstrumentHandler.IsCM5Series(instName))
            {
                // The converter is passed to the export object's constructor. This method has no
                // other use for it.
                newExportData = new CM5InstSettingsExportData(pIDResourceConverter);
            }
            else
            {
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // Only the CM5-series branch reaches this return, so the method never returns null.
            return newExportData;
        }

        /// <summary>
        /// デフォルト規格情報を変換して設定する
        /// </summary>
        /// <param name="toleranceData"></param>
        private void SetToleranceData(List<ToleranceTableCM5> toleranceData, string instName, ref CM5InstSettingsExportData exportData)
        {
            // A null list throws NullReferenceException. If an item code appears more than once,
            // the last entry wins, because each entry overwrites the same fields.
            foreach (var tolerance in toleranceData)
            {
                // Each list entry passes its item code, both limits and both active flags. An
                // empty list leaves every tolerance field of the export object unchanged.
                SetDefaultToleranceExportData(tolerance.ItemCode, tolerance.UpperLimit, tolerance.IsUpperActive, tolerance.LowerLimit, tolerance.IsLowerActive, instName, ref exportData);
            }
        }

        /// <summary>
        /// 出力する規格値データをセットする
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="upperLimit"></param>
        /// <param name="isUpperActive"></param>
        /// <param name="lowerLimit"></param>
        /// <param name="isLowerActive"></param>
        private void SetDefaultToleranceExportData(string itemCode, double upperLimit, bool isUpperActive, double lowerLimit, bool isLowerActive, string instName , ref CM5InstSettingsExportData exportData)
        {
            // Item codes not listed here are ignored without error, and their export fields keep
            // their previous values.
            switch (itemCode)
            {
                // The switch compares item codes as exact, case-sensitive strings. A null item
                // code matches no case and is ignored like an unknown code.
                case "ID_TOLERANCE_DLST":
                    // Convert.ToByte maps true to 1 and false to 0.
                    exportData.ToleranceUpperDLSTUsePresence = System.Convert.ToByte(isUpperActive);
                    // Upper limits are stored without a sign change after scaling and truncation.
                    // For example, 1.5 becomes 15, and 2.37 becomes 23 because the fraction below
                    // one step is dropped, not rounded.
                    exportData.ToleranceUpperDLST = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDLSTUsePresence = System.Convert.ToByte(isLowerActive);
                    // The lower limit is passed with isNeg so its sign is flipped before storing.
                    // For example, -0.5 becomes -5 after scaling and is stored as 5.
                    exportData.ToleranceLowerDLST = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DSAST":
                    exportData.ToleranceUpperDSASTUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSAST = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSASTUsePresence = System.Convert.ToByte(isLowerActive);
                    // The lower limit follows the same sign rule: -1.25 scales to -12.5, truncates
                    // to -12 and is stored as 12. A positive lower limit comes out negative before
                    // the ushort cast, so outside checked arithmetic it wraps, for example 0.5
                    // gives 65531.
                    exportData.ToleranceLowerDSAST = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DSBST":
                    exportData.ToleranceUpperDSBSTUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSBST = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSBSTUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDSBST = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DCST":
                    exportData.ToleranceUpperDCSTUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDCST = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDCSTUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDCST = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DHST":
                    exportData.ToleranceUpperDHSTUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDHST = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDHSTUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDHST = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DL":
                    // The plain difference items use the same two-sided, ×10 conversion as the
                    // metric-difference items above.
                    exportData.ToleranceUpperDLUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDL = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDLUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDL = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DSA":
                    exportData.ToleranceUpperDSAUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSA = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSAUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDSA = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DSB":
                    exportData.ToleranceUpperDSBUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSB = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSBUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDSB = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DX":
                    exportData.ToleranceUpperDXUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDX = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDXUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDX = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DY":
                    exportData.ToleranceUpperDYUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDY = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDYUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDY = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DZ":
                    exportData.ToleranceUpperDZUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDZ = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDZUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDZ = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                // DSX is in _multipliedByThousandList, so both of its limits use the ×1000 scale:
                // a lower limit of -0.0125 is stored as 12.
                case "ID_TOLERANCE_DSX":
                    exportData.ToleranceUpperDSXUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSX = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSXUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDSX = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                // DSY shares the ×1000 scale with DSX. Every item code not in that list uses ×10.
                case "ID_TOLERANCE_DSY":
                    exportData.ToleranceUpperDSYUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDSY = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDSYUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDSY = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                // The lower-limit arguments are ignored for this single-sided item.
                case "ID_TOLERANCE_DESTSASB":
                    exportData.ToleranceUpperDESTSASBUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDESTSASB = SetDefaultToleranceValue(itemCode, upperLimit);
                    break;
                // Like the case above, this item sets only its upper presence and value, and its
                // lower arguments are not read.
                case "ID_TOLERANCE_DEHUN":
                    exportData.ToleranceUpperDEHUNUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDEHUN = SetDefaultToleranceValue(itemCode, upperLimit);
                    break;
                // CMC is single-sided here, matching the upper-only fields written for it in
                // ExportFile.
                case "ID_TOLERANCE_CMC":
                    exportData.ToleranceUpperCMCUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperCMC = SetDefaultToleranceValue(itemCode, upperLimit);
                    break;
                case "ID_TOLERANCE_DEST94":
                    exportData.ToleranceUpperDEST94UsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDEST94 = SetDefaultToleranceValue(itemCode, upperLimit);
                    break;
                // ΔE00 is the last of the upper-only items. Every case after it sets all four
                // fields.
                case "ID_TOLERANCE_DE00":
                    exportData.ToleranceUpperDE00UsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDE00 = SetDefaultToleranceValue(itemCode, upperLimit);
                    break;
                // DWIE is two-sided, so both its upper and lower limits are converted, the lower
                // one with its sign flipped.
                case "ID_TOLERANCE_DWIE":
                    exportData.ToleranceUpperDWIEUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDWIE = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDWIEUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDWIE = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DWIE_313_96":
                    exportData.ToleranceUpperDWIE_313_96UsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDWIE_313_96 = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDWIE_313_96UsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDWIE_313_96 = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DYIE":
                    exportData.ToleranceUpperDYIEUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDYIE = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDYIEUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDYIE = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DYID":
                    exportData.ToleranceUpperDYIDUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDYID = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDYIDUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDYID = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DYIE_313_96":
                    exportData.ToleranceUpperDYIE_313_96UsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDYIE_313_96 = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDYIE_313_96UsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDYIE_313_96 = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                case "ID_TOLERANCE_DWBE_313_73":
                    exportData.ToleranceUpperDWBE_313_73UsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDWBE_313_73 = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDWBE_313_73UsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDWBE_313_73 = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                // On CR5 the fields set here are replaced afterwards in ExportFile.
                case "ID_TOLERANCE_DB_ISO_BRIGHTNESS":
                    exportData.ToleranceUpperDBISOUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDBISO = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDBISOUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDBISO = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
                // This case runs for every model and firmware. Whether its four fields reach the
                // file is decided only by the firmware check in ExportFile.
                case "ID_TOLERANCE_DWI_HUNTER":
                    exportData.ToleranceUpperDWIHUNTERUsePresence = System.Convert.ToByte(isUpperActive);
                    exportData.ToleranceUpperDWIHUNTER = SetDefaultToleranceValue(itemCode, upperLimit);
                    exportData.ToleranceLowerDWIHUNTERUsePresence = System.Convert.ToByte(isLowerActive);
                    exportData.ToleranceLowerDWIHUNTER = SetDefaultToleranceValue(itemCode, lowerLimit, isNeg: true);
                    break;
            }
        }

        /// <summary>
        /// デフォルト規格値を変換して返却する
        /// ×10するものは *10 をした値を返却する。
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="defaultTolerance"></param>
        /// <param name="isNeg"></param>
        private ushort SetDefaultToleranceValue(string itemCode, double defaultTolerance, bool isNeg = false)
        {
            // 変換値
            int multiples = 10;

            // 乗数変換項目を乗数変換
            if (_multipliedByThousandList.Contains(itemCode))
            {
                // Sx and Sy are scaled by 1000 and every other item by 10. For example, Sx 0.0123
                // is stored as 12, and ΔL 1.25 is stored as 12.
                multiples = 1000;
            }

            // 変換（×10 or ×1000　Sx,Syは×1000）
            int converDefaultTolerance = (int)(defaultTolerance * multiples);

            // isNeg が　TRUE の場合、符号を反転して返却
            return (ushort)(isNeg ? converDefaultTolerance * -1 : converDefaultTolerance);
        }

        /// <summary>
        /// Item codes in this list use the ×1000 scale in SetDefaultToleranceValue. Any new item
        /// that needs that scale must be added here.
        /// </summary>
        private static readonly string[] _multipliedByThousandList = new[]
        {
            "ID_TOLERANCE_DSX",
            "ID_TOLERANCE_DSY"
        };
    }
}
