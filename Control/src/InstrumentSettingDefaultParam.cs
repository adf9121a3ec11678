/*
 * Supplies the factory default for each instrument setting through virtual getters, which
 * per-model classes override only where their value differs. The getters only return values and do
 * not depend on one another. Lists, data packs and calibration objects are created anew on each
 * call, so a caller can modify the returned object without affecting later defaults. The
 * calibration date getters and the user calibration getter return null. Derived constructors set
 * the IDConverter property, but no getter here reads it.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// 測定器の設定データを含んだクラス
    /// </summary>
    public abstract class InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器
        /// </summary>
        protected IDResourceConverter IDConverter { get; set; }

        /// <summary>
        /// 測定器の日付（前回校正日）
        /// </summary>
        /// <returns>initialized value if null</returns> 
        public virtual DateTime? GetAnnualCalibrationDateDefault()
        {
            // Null, as for every calibration date getter below.
            return null;
        }
        /// <summary>
        /// 測定器初期値：年検間隔
        /// </summary>
        public virtual int GetAnnualCalibrationIntervalDefault()
        {
            // Same number as GetCalibrationIntervalDefault, but the two getters are separate, so a
            // model can override one without the other.
            return 8;
        }
        /// <summary>
        /// 測定器の日付（白校正器の前回校正日時）
        /// </summary>
        /// <returns>initialized value if null</returns> 
        public virtual DateTime? GetWhiteCalibrationDateDefault()
        {
            return null;
        }

        /// <summary>
        /// 測定器の日付（グロス校正器の前回校正日時）
        /// </summary>
        /// <returns>initialized value if null</returns> 
        public virtual DateTime? GetGlossCalibrationDateDefault()
        {
            return null;
        }

        /// <summary>
        /// 測定器の日付（ゼロ校正器の前回校正日時）
        /// </summary>
        /// <returns>initialized value if null</returns> 
        public virtual DateTime? GetZeroCalibrationDateDefault()
        {
            return null;
        }

        /// <summary>
        /// 測定器の日付（ユーザー校正器の前回校正日時）
        /// </summary>
        /// <returns>initialized value if null</returns>         
        public virtual DateTime? GetUserCalibrationDateDefault()
        {
            return null;
        }

        /// <summary>
        /// 測定器ユーザー校正値
        /// </summary>
        public virtual Dradevio.UserCalData2 GetUserCalibrationDataDefault()
        {
            // Null, unlike the white and gloss calibration defaults, which return new empty
            // objects.
            return null;
        }

        /// <summary>
        /// 測定器初期値：ユーザータイプ
        /// </summary>
        public virtual Dradevio.UserType GetUserTypeDefault()
        {
            return Dradevio.UserType.AD;
        }

        /// <summary>
        /// 測定器初期値：測定条件モード
        /// </summary>
        public virtual Dradevio.MeasCondMode GetMeasurementModeDefault()
        {
            // InstrumentSettingModel_25cG and InstrumentSettingModel_26dG override this with SCI;
            // the other model classes inherit SCE.
            return Dradevio.MeasCondMode.SCE;
        }

        /// <summary>
        /// 測定器初期値：SCE/SCI
        /// </summary>
        public virtual Dradevio.MeasCondScie GetSpecularComponentDefault()
        {
            return Dradevio.MeasCondScie.IncludeMinusComp;
        }

        /// <summary>
        /// 測定器初期値：UV
        /// </summary>
        public virtual Dradevio.MeasCondUv GetUvDefault()
        {
            return Dradevio.MeasCondUv.UV100;
        }

        /// <summary>
        /// 測定器初期値：繰り返し測定回数（自動)
        /// </summary>
        public virtual int GetAutoAverageTimesDefault()
        {
            return 1;
        }

        /// <summary>
        /// 測定器初期値：繰り返し測定回数（手動）
        /// </summary>
        public virtual int GetManualAverageTimesDefault()
        {
            return 1;
        }

        /// <summary>
        /// 測定器初期値：繰り返し保存モード
        /// </summary>
        public virtual Dradevio.SaveMode GetManualAverageSaveModeDefault()
        {
            return Dradevio.SaveMode.Average;
        }

        /// <summary>
        /// 測定器初期値：測定角度
        /// </summary>
        public virtual Dradevio.MeasAngle GetMeasurementAngleDefault()
        {
            // Six angle flags plus OthersChange are OR-ed into one value, so a caller tests a
            // single angle with HasFlag or a bitwise AND.
            return Dradevio.MeasAngle.Ang8
                | Dradevio.MeasAngle.Ang15
                | Dradevio.MeasAngle.Ang20
                | Dradevio.MeasAngle.Ang45
                | Dradevio.MeasAngle.Ang60
                | Dradevio.MeasAngle.Ang75
                | Dradevio.MeasAngle.OthersChange;
        }

        /// <summary>
        /// 測定器初期値：Tilt検知
        /// </summary>
        public virtual Dradevio.OnOff GetTiltDetectionDefault()
        {
            return Dradevio.OnOff.On;
        }

        /// <summary>
        /// 測定器初期値：表示中項目
        /// </summary>
        public virtual Dradevio.DisplayType GetDisplayTypeDefault()
        {
            // Thirteen display flags OR-ed together. Dropping one here removes it from the default
            // of every model that does not override this getter.
            return Dradevio.DisplayType.CieLch
                | Dradevio.DisplayType.CieLab
                | Dradevio.DisplayType.CieLch1
                | Dradevio.DisplayType.CieLab1
                | Dradevio.DisplayType.CieDef
                | Dradevio.DisplayType.CieDef1
                | Dradevio.DisplayType.CieDef2
                | Dradevio.DisplayType.CieDef3
                | Dradevio.DisplayType.CieDef4
                | Dradevio.DisplayType.CieDef5
                | Dradevio.DisplayType.CieDef6
                | Dradevio.DisplayType.LabelE94
                | Dradevio.DisplayType.MI;
        }

        /// <summary>
        /// 測定器初期値：Observer
        /// </summary>
        public virtual Dradevio.Observer GetObserverDefault(int num)
        {
            // The index argument is ignored, so every observer slot gets the same default.
            return Dradevio.Observer.Supplement2Deg;
        }

        /// <summary>
        /// 測定器初期値：Illuminant
        /// </summary>
        public virtual Dradevio.Illuminant GetIlluminantDefault(int num)
        {
            // Index 0 gets illuminant C; every other index, including 1 and any negative or larger
            // value, falls through to F2.
            switch (num)
            {
                case 0:
                    return Dradevio.Illuminant.C;
                default:
                    return Dradevio.Illuminant.F2;
            }
        }

        /// <summary>
        /// 測定器初期値：色空間
        /// </summary>
        public virtual Dradevio.ColorSpace GetColorSpaceDefault()
        {
            return Dradevio.ColorSpace.cieLCh;
        }

        /// <summary>
        /// 測定器初期値：色差条件式
        /// </summary>
        public virtual Dradevio.Equation GetEquationDefault()
        {
            return Dradevio.Equation.cieDEFormula2000;
        }

        /// <summary>
        /// 測定器初期値：カスタム項目
        /// </summary>
        /// <param name="num">index（0～13）</param>
        public virtual CustomID GetCustomItemDefault(int num)
        {
            // Starting at CUSTOM_NONE means an index outside 0 to 13, for example 14 or -1,
            // returns CUSTOM_NONE instead of throwing.
            CustomID customID = CustomID.CUSTOM_NONE;
            switch (num)
            {
                case 0:
                    customID = CustomID.CUSTOM_L;
                    break;
                case 1:
                    customID = CustomID.CUSTOM_A;
                    break;
                case 2:
                    customID = CustomID.CUSTOM_B;
                    break;
                case 3:
                    customID = CustomID.CUSTOM_C;
                    break;
                case 4:
                    customID = CustomID.CUSTOM_H;
                    break;
                case 5:
                    customID = CustomID.CUSTOM_DL;
                    break;
                case 6:
                    customID = CustomID.CUSTOM_DA;
                    break;
                case 7:
                    customID = CustomID.CUSTOM_DB;
                    break;
                case 8:
                    customID = CustomID.CUSTOM_DC;
                    break;
                case 9:
                    customID = CustomID.CUSTOM_DH;
                    break;
                case 10:
                    customID = CustomID.CUSTOM_DE;
                    break;
                case 11:
                    customID = CustomID.CUSTOM_MI;
                    break;
                case 12:
                    customID = CustomID.CUSTOM_GU;
                    break;
                case 13:
                    customID = CustomID.CUSTOM_DGU;
                    break;
            }
            return customID;
        }

        /// <summary>
        /// 測定器初期値：表示データ
        /// </summary>
        public virtual Dradevio.DisplayData GetDisplayDataDefault()
        {
            return Dradevio.DisplayData.OFF;
        }

        /// <summary>
        /// グループ名称（群）
        /// </summary>
        public virtual List<string> GetGroupNameDefault()
        {
            return new List<string>();
        }

        /// <summary>
        /// パラメトリック係数
        /// </summary>
        public virtual Dradevio.ParametricCoef GetParametricDefault()
        {
            Dradevio.ParametricCoef param = new Dradevio.ParametricCoef();

            // Every coefficient starts at 1.0: two entries for CMC and three each for DeltaE00,
            // DeltaE94 and DeltaE94SP.
            param.CMC = new List<double>();
            param.CMC.Add(1.0);
            param.CMC.Add(1.0);
            param.DeltaE00 = new List<double>();
            param.DeltaE00.Add(1.0);
            param.DeltaE00.Add(1.0);
            param.DeltaE00.Add(1.0);
            param.DeltaE94 = new List<double>();
            param.DeltaE94.Add(1.0);
            param.DeltaE94.Add(1.0);
            param.DeltaE94.Add(1.0);
            param.DeltaE94SP = new List<double>();
            param.DeltaE94SP.Add(1.0);
            param.DeltaE94SP.Add(1.0);
            param.DeltaE94SP.Add(1.0);

            return param;
        }

        /// <summary>
        /// 測定器初期値：判定警告閾値
        /// </summary>
        public virtual int GetWarningLevelDefault()
        {
            return 80;
        }

        /// <summary>
        /// 測定器初期値：自動印刷設定
        /// </summary>
        public virtual Dradevio.OnOff GetAutoPrintDefault()
        {
            return Dradevio.OnOff.Off;
        }

        /// <summary>
        /// 測定器初期値：明るさ設定
        /// </summary>
        public virtual int GetBrightnessDefault()
        {
            return 4;
        }

        /// <summary>
        /// 測定器初期値：音(ブザー)設定
        /// </summary>
        public virtual Dradevio.OnOff GetSoundDefault()
        {
            return Dradevio.OnOff.On;
        }

        /// <summary>
        /// 測定器初期値：校正インターバル
        /// </summary>
        public virtual int GetCalibrationIntervalDefault()
        {
            return 8;
        }

        /// <summary>
        /// 測定器初期値：年次校正
        /// </summary>
        public virtual Dradevio.OnOff GetAnnualCalibrationDefault()
        {
            return Dradevio.OnOff.On;
        }

        /// <summary>
        /// 測定器初期値：ユーザー校正有効
        /// </summary>
        public virtual Dradevio.OnOff GetUserCalibrationEnableDefault()
        {
            return Dradevio.OnOff.Off;
        }

        /// <summary>
        /// 測定器初期値：ゼロ校正スキップ
        /// </summary>
        public virtual Dradevio.OnOff GetZeroCalibrationSkipDefault()
        {
            return Dradevio.OnOff.On;
        }

        /// <summary>
        /// 測定器初期値：日付フォーマット
        /// </summary>
        public virtual Dradevio.DateFormat GetDateFormatDefault()
        {
            return Dradevio.DateFormat.YMD;
        }

        /// <summary>
        /// 測定器初期値：メニュー言語
        /// </summary>
        public virtual Dradevio.Language GetLanguageDefault()
        {
            return Dradevio.Language.English;
        }

        /// <summary>
        /// 測定器初期値：ターゲット保護
        /// </summary>
        public virtual Dradevio.OnOff GetTargetProtectDefault()
        {
            return Dradevio.OnOff.Off;
        }

        /// <summary>
        /// 測定器初期値：パワーオン通知
        /// </summary>
        public virtual Dradevio.OnOff GetWakeOnModeDefault()
        {
            return Dradevio.OnOff.Off;
        }

        /// <summary>
        /// 測定器初期値：ターゲットフィルター
        /// </summary>
        public virtual Dradevio.FilterIndex GetTargetFilterDefault()
        {
            return Dradevio.FilterIndex.NONE;
        }

        /// <summary>
        /// 測定器初期値：選択グループ(フィルター)
        /// </summary>
        public virtual List<int> GetGroupsDefault()
        {
            // A new list of five zeros on each call, so the default always has five entries.
            return new List<int>{ 0, 0, 0, 0, 0 };
        }

        /// <summary>
        /// 測定器初期値：自動電源OFF
        /// </summary>
        public virtual int GetAutoPowerOffDefault()
        {
            return 5;
        }

        /// <summary>
        /// 測定器初期値：画面表示方向
        /// </summary>
        public virtual Dradevio.ScreenDirection GetScreenDirectionDefault()
        {
            return Dradevio.ScreenDirection.RightHanded;
        }

        /// <summary>
        /// 測定器初期値：管理者パスワード
        /// </summary>
        public virtual string GetAdminPasswordDefault()
        {
            // A fixed string; a model needing a different default password must override this
            // getter.
            return "00000000";
        }

        /// <summary>
        /// 測定器初期値：用途モード
        /// </summary>
        public virtual Dradevio.InstrumentMode GetInstrumentModeDefault()
        {
            return Dradevio.InstrumentMode.QC;
        }

        /// <summary>
        /// 測定器初期値：SMC
        /// </summary>
        public virtual Dradevio.MeasCondSMC GetCondSMCDefault()
        {
            // SMC defaults to off, with 3 repetitions and a threshold of 0.4, in an object built
            // anew for each call.
            Dradevio.MeasCondSMC condSMC = new Dradevio.MeasCondSMC()
            {
                enable = Dradevio.OnOff.Off,
                times = 3,
                threshold = 0.4
            };
            return condSMC;
        }

        /// <summary>
        /// 測定器測定データパック
        /// </summary>
        public virtual Dradevio.SampleDataPack GetSampleDataDefault()
        {
            // Data packs come from their parameterless constructors rather than null, so callers
            // get an object to fill.
            return new Dradevio.SampleDataPack();
        }

        /// <summary>
        /// 測定器ターゲットデータパック
        /// </summary>
        public virtual Dradevio.TargetDataPack GetTargetDataDefault()
        {
            return new Dradevio.TargetDataPack();
        }

        /// <summary>
        /// ターゲット番号
        /// </summary>
        /// <returns>initialized value if null</returns>
        public virtual List<int> GetTargetNumberListDefault()
        {
            // An empty list rather than null, so callers can add target numbers directly.
            return new List<int>();
        }

        /// <summary>
        /// ターゲットカウンタ数
        /// </summary>
        /// <returns>initialized value if null</returns>
        public virtual int GetSampleCountDefault()
        {
            return 0;
        }

        /// <summary>
        /// 測定器ホワイト校正データ
        /// </summary>
        public virtual Dradevio.ColorCalData GetWhiteCalibrationDataDefault()
        {
            // Like the gloss calibration and instrument info defaults below, this returns an empty
            // new object, not null.
            return new Dradevio.ColorCalData();
        }

        /// <summary>
        /// 測定器グロス校正データ
        /// </summary>
        public virtual Dradevio.GlossCalData GetGlossCalibrationDataDefault()
        {
            return new Dradevio.GlossCalData();
        }
        /// <summary>
        /// 測定器情報
        /// </summary>
        public virtual Dradevio.InstrumentInfo GetInstrumentInfoDefault()
        {
            return new Dradevio.InstrumentInfo();
        }

        /// <summary>
        /// ターゲットの自動設定
        /// </summary>
        public virtual Dradevio.OnOff GetAutoTargetDefault()
        {
            return Dradevio.OnOff.Off;
        }

        /// <summary>
        /// ターゲットの自動設定　閾値
        /// </summary>
        public virtual float GetAutoTargetLevelDefault()
        {
            return 0.4f;
        }

        /// <summary>
        /// マイナス値出力設定
        /// </summary>
        public virtual Dradevio.OnOff GetOutputMinusDefault()
        {
            return Dradevio.OnOff.Off;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-M6）
    /// </summary>
    public class InstrumentSettingModel_M6 : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_M6(IDResourceConverter pIDConverter)
        {
            // Only stores the converter; no getter is overridden, so every default comes from the
            // base class.
            this.IDConverter = pIDConverter;
        }
    }
}
