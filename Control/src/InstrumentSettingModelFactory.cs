/*
 * Creates the setting-default model for an instrument by matching its name string against a fixed
 * set of names. The per-model classes it returns are defined here too, and their constructors only
 * store the given ID converter. InstrumentSettingModel_25cG and InstrumentSettingModel_26dG
 * override the measurement mode default with SCI, and the rest inherit every base default. Names
 * the switch does not know are rejected with NotSupportedException.
 */
using System;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// 測定器の設定データを含んだインスタンスを生成するクラス
    /// </summary>
    public class InstrumentSettingModelFactory
    {
        /// <summary>
        /// ID変換器
        /// </summary>
        protected IDResourceConverter IDConverter { get; set; }
        
        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <param name="pInstName">測定器名</param>
        /// <param name="pIDConverter">ID変換器</param>
        /// <returns>測定器の設定データを含んだインスタンス</returns>
        public static InstrumentSettingDefaultParam CreateInstrumentSettingModel(string pInstName, IDResourceConverter pIDConverter)
        {
            // The initial null is never returned: each case assigns a model and the default case
            // throws.
            InstrumentSettingDefaultParam resultModel = null;
            // Matching is exact and case-sensitive; a null name also reaches the default case and
            // throws.
            switch (pInstName)
            {
                case "CM-26d":
                    resultModel = new InstrumentSettingModel_26d(pIDConverter);
                    break;
                case "CM-25d":
                    resultModel = new InstrumentSettingModel_25d(pIDConverter);
                    break;
                case "CM-26dG":
                    resultModel = new InstrumentSettingModel_26dG(pIDConverter);
                    break;
                case "CM-23d":
                    resultModel = new InstrumentSettingModel_23d(pIDConverter);
                    break;
                case "CM-25cG":
                    resultModel = new InstrumentSettingModel_25cG(pIDConverter);
                    break;
                case "CM-M6":
                    resultModel = new InstrumentSettingModel_M6(pIDConverter);
                    break;
                case "CM-17d":
                    resultModel = new InstrumentSettingModel_17d(pIDConverter);
                    break;
                case "CM-16d":
                    resultModel = new InstrumentSettingModel_16d(pIDConverter);
                    break;
                default:
                    // The message carries the rejected name, so the caller can see which string
                    // failed to match.
                    throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + pInstName);
            }
            return resultModel;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-16d）
    /// </summary>
    public class InstrumentSettingModel_16d : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_16d(IDResourceConverter pIDConverter)
        {
            // Inherits every default unchanged; the constructor only keeps the converter.
            this.IDConverter = pIDConverter;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-23d）
    /// </summary>
    public class InstrumentSettingModel_23d : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_23d(IDResourceConverter pIDConverter)
        {
            // Inherits every default unchanged; the constructor only keeps the converter.
            this.IDConverter = pIDConverter;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-25cG）
    /// </summary>
    public class InstrumentSettingModel_25cG : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_25cG(IDResourceConverter pIDConverter)
        {
            // The constructor only keeps the converter; the override below is the only default
            // that differs from the base.
            this.IDConverter = pIDConverter;
        }

        /// <summary>
        /// 測定器初期値：測定条件モード
        /// </summary>
        public override Dradevio.MeasCondMode GetMeasurementModeDefault()
        {
            // Replaces the base SCE default; every other getter keeps its base value.
            return Dradevio.MeasCondMode.SCI;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-17d）
    /// </summary>
    public class InstrumentSettingModel_17d : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_17d(IDResourceConverter pIDConverter)
        {
            // Inherits every default unchanged; the constructor only keeps the converter.
            this.IDConverter = pIDConverter;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-26dG）
    /// </summary>
    public class InstrumentSettingModel_26dG : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_26dG(IDResourceConverter pIDConverter)
        {
            this.IDConverter = pIDConverter;
        }

        /// <summary>
        /// 測定器初期値：測定条件モード
        /// </summary>
        public override Dradevio.MeasCondMode GetMeasurementModeDefault()
        {
            // Same override as in InstrumentSettingModel_25cG, replacing the base SCE default with
            // SCI.
            return Dradevio.MeasCondMode.SCI;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-26d）
    /// </summary>
    public class InstrumentSettingModel_26d : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_26d(IDResourceConverter pIDConverter)
        {
            // Inherits every default unchanged; the constructor only keeps the converter.
            this.IDConverter = pIDConverter;
        }
    }

    /// <summary>
    /// 測定器の設定データを含んだモデルクラス（CM-25d）
    /// </summary>
    public class InstrumentSettingModel_25d : InstrumentSettingDefaultParam
    {
        /// <summary>
        /// ID変換器を設定するコンストラクタ
        /// </summary>
        /// <param name="pIDConverter">ID変換器</param>
        public InstrumentSettingModel_25d(IDResourceConverter pIDConverter)
        {
            // Inherits every default unchanged; the constructor only keeps the converter.
            this.IDConverter = pIDConverter;
        }
    }
}
