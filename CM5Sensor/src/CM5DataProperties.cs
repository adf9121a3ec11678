/*
 * Holds the data carriers for a CM5 instrument: property structs for measured, sample and target
 * data, and containers for spectral reflectance, XYZ results and colorimetric values. It also
 * holds a default tolerance record. CM5DefaultToleranceData is filled from a TOR_1 or TOR_2
 * receive command and can build a TOS_1 or TOS_2 send command from its properties. Enums are
 * translated in both directions through static dictionaries. Tolerance limits are integers on the
 * wire and doubles in memory, scaled by 10, or by 1000 for Yxy x and y. A lower limit is negated
 * in both directions.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core;
using System.Linq;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// 測定データプロパティ(分光満載のみ)
    /// </summary>
    public struct MeasuredDataProperty
    {
        /// <summary>
        /// 測定タイプ
        /// </summary>
        public CM5Const.CM5MeasCondModeEnum MeasuredType { get; set; }

        /// <summary>
        /// 測定エリア
        /// </summary>
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        /// <summary>
        /// 日時
        /// </summary>
        public DateTimeOffset Date { get; set; }

        /// <summary>
        /// 選択したデータ属性
        /// </summary>
        public int DataAttribute { get; set; }

        /// <summary>
        /// TI取得成否
        /// </summary>
        public bool IsGetTransmittanceIndex { get; set; }

    }


    /// <summary>
    /// サンプルデータプロパティ
    /// </summary>
    public struct SampleDataProperty
    {
        /// <summary>
        /// 測定タイプ
        /// </summary>
        public CM5Const.CM5MeasCondModeEnum MeasuredType { get; set; }

        /// <summary>
        /// 測定エリア
        /// </summary>
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        /// <summary>
        /// 日時
        /// </summary>
        public int[] Date { get; set; }
    }

    /// <summary>
    /// ターゲットデータプロパティ(分光満載のみ)
    /// </summary>
    public struct TargetDataProperty
    {
        /// <summary>
        /// 測定タイプ
        /// </summary>
        public CM5Const.CM5MeasCondModeEnum MeasuredType { get; set; }

        /// <summary>
        /// 測定エリア
        /// </summary>
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        /// <summary>
        /// 日時
        /// </summary>
        public int[] Date { get; set; }

        /// <summary>
        /// データ指定
        /// </summary>
        public int DataAttribute { get; set; }
    }


    /// <summary>
    /// データプロパティ作成に使用するデータ
    /// </summary>
    class DataPropertyData
    {
   
        /// <summary>
        /// The flag is optional and defaults to false, so only callers with out-of-range data need
        /// to pass it.
        /// </summary>
        public DataPropertyData(CM5Const.CM5SpecularComponentEnum specularComponent, double[] dataValue, bool isOutOfRange=false)
        {
            SpecularComponent = specularComponent;
            // The caller's array reference is stored as given, so later changes to that array are
            // seen through DataValue.
            DataValue = dataValue;
            IsOutOfRange = isOutOfRange;
        }


        /// <summary>
        /// 正反リスト
        /// </summary>
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; }

        /// <summary>
        /// dataValue配列
        /// </summary>
        public double[] DataValue { get; }


        /// <summary>
        /// 吸収限界―残りの要素は0
        /// </summary>
        public bool IsOutOfRange { get; set; }
    }



    /// <summary>
    /// Adds colour-space, observer and two illuminants to the base data. The two three-value
    /// results go into the single base DataValue array.
    /// </summary>
    class DataPropertyDataColor : DataPropertyData
    {


        /// <summary>
        /// The base array is built in a fixed order: the first illuminant's three values at indexes
        /// 0–2, then the second illuminant's at 3–5. For example, (10, 20, 30) and (11, 21, 31)
        /// give {10, 20, 30, 11, 21, 31}. isError is passed through as the base IsOutOfRange flag.
        /// </summary>
        public DataPropertyDataColor(CM5Const.CM5SpecularComponentEnum specularComponent, int dispColorSpace, ObserverEnum observer1Of2, IlluminantEnum illuminant1Of2, double light1ValueOf2_1, double light1ValueOf2_2, double light1ValueOf2_3, IlluminantEnum illuminant2Of2, double light2ValueOf2_1, double light2ValueOf2_2, double light2ValueOf2_3, bool isError = false) : base(specularComponent, new double[] { light1ValueOf2_1, light1ValueOf2_2, light1ValueOf2_3, light2ValueOf2_1, light2ValueOf2_2, light2ValueOf2_3 }, isError)
        {
            // ColorSpace is kept as a raw int. Observer is taken only from the first illuminant's
            // group and is stored once for both.
            ColorSpace = dispColorSpace;
            Observer = observer1Of2;
            Illuminant = illuminant1Of2;
            Illuminant2 = illuminant2Of2;
        }


        /// <summary>
        /// 色空間（XYZ、Lab、Luv、Yxy）
        /// </summary>
        public int ColorSpace { get; }


        /// <summary>
        /// 標準色
        /// </summary>
        public ObserverEnum Observer { get; }



        /// <summary>
        /// 光源　
        /// </summary>
        public IlluminantEnum Illuminant { get; }


        /// <summary>
        /// 光源2
        /// </summary>
        public IlluminantEnum Illuminant2 { get; }

    }
    /// <summary>
    /// 測定によって取得したデータ
    /// </summary>
    class CM5MeasurementReceiveData
    {
  
        /// <summary>
        /// A spectral result sized at construction. SpecularComponent and SpectrumDataCount are
        /// fixed, and only the contents of the reflectance array change afterwards.
        /// </summary>
        public CM5MeasurementReceiveData(int spectrumDataCount, CM5Const.CM5SpecularComponentEnum specularComponent)
        {
            SpectrumDataCount = spectrumDataCount;
            // The array is allocated once, and every element starts at 0.0 until
            // SetReflectanceValue fills it. A count of 0 gives an empty array.
            _reflectanceValueList = new double[SpectrumDataCount];
            SpecularComponent = specularComponent;
            //とりあえず空で初期化(エラーのときコマンドによってはnullになるため)
            Errcode = String.Empty;
               
        }

        /// <summary>
        ///分光反射率データ数
        /// </summary>
        public int SpectrumDataCount { get; }


        /// <summary>
        /// 分光反射データ
        /// </summary>
        public double[] ReflectanceValueList => _reflectanceValueList;
        /// <summary>
        /// There is no setter for this field, so ReflectanceValueList returns the same array
        /// instance for the object's whole life. Callers reading it see values written later.
        /// </summary>
        private double[] _reflectanceValueList;


        /// <summary>
        /// 分光反射率を測定したときの正反
        /// </summary>
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get;  }



        /// <summary>
        /// 受信処理中のエラーコード
        /// </summary>
        public String Errcode { get; set; }


        /// <summary>
        /// 分光データを拡張
        /// </summary>
        /// <param name="refValList"></param>
        public void SetReflectanceValue(PoweredFloatCommandParameter[] refValList)
        {

            // Checks that exactly one incoming parameter exists per spectral slot before copying.
            // The loop below uses SpectrumDataCount, not refValList.Length, as its bound.
            HathorAssert.Assert(refValList.Length == SpectrumDataCount,nameof(SetReflectanceValue));

            // Copies element by element into the existing array rather than replacing it, so
            // references already handed out stay valid.
            for(int i=0;i<SpectrumDataCount;i++)
            {
               // Each element is cast to SerialCommandParameter_t<double> to read its Value. An
               // element of any other runtime type makes the cast throw InvalidCastException.
               ReflectanceValueList[i] = ((SerialCommandParameter_t<double>) refValList[i]).Value;
            }

        }


    }



    /// <summary>
    /// 測定によって取得したデータ（分光満載未対応機種）（現在　Stellarで使用）
    /// </summary>
    class CM5MeasurementReceiveDataColor
    {


        /// <summary>
        /// X, Y, Z and X2, Y2, Z2 start at 0 and are set only through SetXYZValue and
        /// SetXYZValueIlluminant2. Their private setters leave no other way in.
        /// </summary>
        public CM5MeasurementReceiveDataColor(CM5Const.CM5SpecularComponentEnum specularComponent, ObserverEnum observer, IlluminantEnum illuminant, IlluminantEnum illuminant2)
        {
            // Observer applies to both XYZ sets. Illuminant belongs with X, Y, Z, and Illuminant2
            // with X2, Y2, Z2.
            Observer = observer;
            Illuminant = illuminant;
            Illuminant2 = illuminant2;
            SpecularComponent = specularComponent;
            //とりあえず空で初期化(エラーのときコマンドによってはnullになるため)
            Errcode = String.Empty;
        }


        /// <summary>
        /// X値
        /// </summary>
        public double X { get; private set; }


        /// <summary>
        /// Y値
        /// </summary>
        public double Y { get; private set; }


        /// <summary>
        /// Z値
        /// </summary>
        public double Z { get; private set; }


        /// <summary>
        /// X値2
        /// </summary>
        public double X2 { get; private set; }


        /// <summary>
        /// Y値2
        /// </summary>
        public double Y2 { get; private set; }


        /// <summary>
        /// Z値2
        /// </summary>
        public double Z2 { get; private set; }

        /// <summary>
        /// 測定したときの正反
        /// </summary>
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; }

        /// <summary>
        /// 視野
        /// </summary>
        public ObserverEnum Observer { get; }

        /// <summary>
        /// Optical component　光源
        /// </summary>
        public IlluminantEnum Illuminant { get; }

        /// <summary>
        /// Optical component　光源2
        /// </summary>
        public IlluminantEnum Illuminant2 { get; }


        /// <summary>
        /// 受信処理中のエラーコード
        /// </summary>
        public String Errcode { get; set; }

        /// <summary>
        /// XYZ値を格納
        /// </summary>
        public void SetXYZValue(double x,double y,double z)
        {
            // The first illuminant's tristimulus values are set together. The second set is
            // untouched, so the two can be filled in either order.
            X = x;
            Y = y;
            Z = z;
        }


        /// <summary>
        /// XYZ値２を格納
        /// </summary>
        public void SetXYZValueIlluminant2(double x, double y, double z)
        {
            // Writes only the second set, paired with Illuminant2. The first set keeps whatever
            // SetXYZValue last stored.
            X2 = x;
            Y2 = y;
            Z2 = z;
        }


    }



    /// <summary>
    /// Pairs a ColorimetricTypeEnum with one value. The value is a nullable double, so a pair can
    /// exist with no number attached.
    /// </summary>
    class CM5ColorimetricData
    {
    
        public CM5ColorimetricData(ColorimetricTypeEnum colorAbsolute, double?  dataValue)
        {
            // Both values are read-only after construction. Null is accepted for dataValue without
            // any check.
            ColorAbsolute = colorAbsolute;
            DataValue = dataValue;
        }

        /// <summary>
        /// photrigのColorimetricTypeEnum
        /// </summary>
        public ColorimetricTypeEnum ColorAbsolute { get; }

        /// <summary>
        /// 指定した属性に紐づくdata
        /// </summary>
        public double? DataValue { get; }

    }

    /// <summary>
    /// A default tolerance setting that moves between the TOR (receive) and TOS (send) commands.
    /// The TOR_1 and TOS_1 form carries a colour value with upper and lower limits. The TOR_2 and
    /// TOS_2 form carries an equation with an upper limit only. Limits are doubles here and scaled
    /// integers in the commands.
    /// </summary>
    public class CM5DefaultToleranceData
    {
        /// <summary>
        /// default Tolerance toleranceType  TOR/TORコマンドから取得した値を保持しているnew
        /// TOS/TOSコマンドにDefaultToleranceDataを渡し内部でTOS_ToleranceTypeEnumに変更
        /// </summary>
        public DefaultToleranceToleranceTypeEnum ToleranceType { get; set; }

        /// <summary>
        /// default Tolerance colorValue  TOR/TORコマンドから取得した値を保持しているnew
        /// TOS/TOSコマンドにDefaultToleranceDataを渡し内部でTOS_ColorValueEnumに変更
        /// </summary>
        public DefaultToleranceColorValueEnum ColorValue { get; set; }

        /// <summary>
        /// default Tolerance equation  TOR/TORコマンドから取得した値を保持しているnew
        /// TOS/TOSコマンドにDefaultToleranceDataを渡し内部でTOS_EquationEnumに変更
        /// </summary>
        public DefaultToleranceEquationEnum Equation { get; set; }

        /// <summary>
        /// Upper limit value  TOR/TORコマンドから取得した値を保持しているnew
        /// </summary>
        public double UpperLimitValue { get; set; }

        /// <summary>
        /// Lower limit value  TOR/TORコマンドから取得した値を保持しているnew
        /// </summary>
        public double LowerLimitValue { get; set; }

        /// <summary>
        /// default Tolerance upperlimitUsePresence  TOR/TORコマンドから取得した値を保持しているnew
        /// TOS/TOSコマンドにDefaultToleranceDataを渡し内部でTOS_UsePresenceEnumに変更
        /// </summary>
        public DefaultToleranceUsePresenceEnum UpperLimitUsePresence { get; set; }

        /// <summary>
        /// default Tolerance lowerlimitUsePresence  TOR/TORコマンドから取得した値を保持しているnew
        /// TOS/TOSコマンドにDefaultToleranceDataを渡し内部でTOS_UsePresenceEnumに変更
        /// </summary>
        public DefaultToleranceUsePresenceEnum LowerLimitUsePresence { get; set; }


        /// <summary>
        ///  CM5DefaultToleranceData class
        /// </summary>
        public CM5DefaultToleranceData()
        {
        }

        // class create (get Command)
        internal CM5DefaultToleranceData(TOR_1_Command torcommand)
        {
            // set ToleranceType
            SetToleranceTypeTOR(torcommand.Send_ToleranceTypeValue.Value);
            // set ColorValue
            SetColorValueTOR(torcommand.Send_ToleranceColorTypeValue.Value);
            // set UpperLimitValue
            this.UpperLimitValue = SetDefaultToleranceTOR(torcommand.Recv_UpperLimitValue.Value, this.ColorValue);
            // set UpperLimitUsePresence
            this.UpperLimitUsePresence = SetUserPresenceTOR(torcommand.Recv_UpperLimitUsePresence.Value);
            // set LowerLimitValue
            this.LowerLimitValue = SetDefaultToleranceTOR(torcommand.Recv_LowerLimitValue.Value, this.ColorValue, true);
            // set LowerLimitUsePresence
            this.LowerLimitUsePresence = SetUserPresenceTOR(torcommand.Recv_LowerLimitUsePresence.Value);
        }
        /// <summary>
        /// The equation form fills Equation, not ColorValue, so ColorValue keeps its default when
        /// the upper limit is scaled. Lower limit and lower use presence are not read and stay at
        /// their defaults (0 and the enum default). The value in Send_ToleranceColorTypeValue is
        /// read here as the equation.
        /// </summary>
        internal CM5DefaultToleranceData(TOR_2_Command torcommand)
        {
            // set ToleranceType
            SetToleranceTypeTOR(torcommand.Send_ToleranceTypeValue.Value);
            // set Equation
            SetEquationTOR(torcommand.Send_ToleranceColorTypeValue.Value);
            // set UpperLimitValue
            this.UpperLimitValue = SetDefaultToleranceTOR(torcommand.Recv_UpperLimitValue.Value, this.ColorValue);
            // set UpperLimitUsePresence
            this.UpperLimitUsePresence = SetUserPresenceTOR(torcommand.Recv_UpperLimitUsePresence.Value);

        }

        // Command create (set Command)
        internal TOS_1_Command SetTOSCommand1()
        {
            // Mirrors the TOR_1 constructor field by field. For example, LowerLimitValue -2.5 with
            // LAB_L becomes -25 after scaling, then 25 after negation, which is the magnitude the
            // TOR_1 constructor negates back to -2.5.
            var command = new TOS_1_Command();
            // set ToleranceType
            command.Send_ToleranceTypeValue.Value = SetToleranceTypeTOS();
            // set ColorValue
            command.Send_ToleranceColorTypeValue.Value = SetColorValueTOS();
            // set UpperLimitValue
            command.Send_UpperLimitValue.Value = SetDefaultToleranceTOS(this.UpperLimitValue, this.ColorValue);
            // set UpperLimitUsePresence
            command.Send_UpperLimitUsePresence.Value = SetUsePresenceTOS(this.UpperLimitUsePresence);
            // set LowerLimitValue
            command.Send_LowerLimitValue.Value = SetDefaultToleranceTOS(this.LowerLimitValue, this.ColorValue, true);
            // set lowerLimitUsePresence
            command.Send_LowerLimitUsePresence.Value = SetUsePresenceTOS(this.LowerLimitUsePresence);

            // A new command is returned on each call, and this object's properties are only read.
            return command;
        }
        /// <summary>
        /// Scaling uses the default ColorValue, as the receive side does for this form, so the
        /// factor is always 10 here.
        /// </summary>
        internal TOS_2_Command SetTOSCommand2()
        {
            // Only the type, equation and upper limit are written. LowerLimitValue and
            // LowerLimitUsePresence are not sent in this form, whatever they hold.
            var command = new TOS_2_Command();
            // set ToleranceType
            command.Send_ToleranceTypeValue.Value = SetToleranceTypeTOS();
            // set Equation
            command.Send_ToleranceColorTypeValue.Value = SetEquationTOS();
            // set UpperLimitValue
            command.Send_UpperLimitValue.Value = SetDefaultToleranceTOS(this.UpperLimitValue, default(DefaultToleranceColorValueEnum));
            // set UpperLimitUsePresence
            command.Send_UpperLimitUsePresence.Value = SetUsePresenceTOS(this.UpperLimitUsePresence);

            return command;
        }

        // multipliedByThousandList asetting(for DefaultData class)
        private static readonly DefaultToleranceColorValueEnum[] _multipliedByThousandList =
            {
                DefaultToleranceColorValueEnum.YXY_X,
                DefaultToleranceColorValueEnum.YXY_Y
            };


		// dictionary asetting(for DefaultData class)
		private static readonly Dictionary<TOR_ToleranceTypeEnum, DefaultToleranceToleranceTypeEnum> _torToleranceTypeToDefaultToleranceToleranceType =
            new Dictionary<TOR_ToleranceTypeEnum, DefaultToleranceToleranceTypeEnum>()
            {
                {TOR_ToleranceTypeEnum.COLOR_VALUE, DefaultToleranceToleranceTypeEnum.COLOR_VALUE },
                {TOR_ToleranceTypeEnum.COLOR_EQUATION, DefaultToleranceToleranceTypeEnum.COLOR_EQUATION}
            };
        /// <summary>
        /// Like every lookup table here, it is read with the indexer, so an enum value not listed
        /// makes the lookup throw KeyNotFoundException instead of falling back to a default.
        /// </summary>
        private static readonly Dictionary<TOR_ColorValueEnum, DefaultToleranceColorValueEnum> _torColorValueToDefaultToleranceColorValue =
            new Dictionary<TOR_ColorValueEnum, DefaultToleranceColorValueEnum>()
            {
                {TOR_ColorValueEnum.XYZ_X, DefaultToleranceColorValueEnum.XYZ_X},
                {TOR_ColorValueEnum.XYZ_Y, DefaultToleranceColorValueEnum.XYZ_Y},
                {TOR_ColorValueEnum.XYZ_Z, DefaultToleranceColorValueEnum.XYZ_Z},
                {TOR_ColorValueEnum.YXY_X, DefaultToleranceColorValueEnum.YXY_X},
                {TOR_ColorValueEnum.YXY_Y, DefaultToleranceColorValueEnum.YXY_Y},
                {TOR_ColorValueEnum.LAB_L, DefaultToleranceColorValueEnum.LAB_L},
                {TOR_ColorValueEnum.LAB_A, DefaultToleranceColorValueEnum.LAB_A},
                {TOR_ColorValueEnum.LAB_B, DefaultToleranceColorValueEnum.LAB_B},
                {TOR_ColorValueEnum.LCH_C, DefaultToleranceColorValueEnum.LCH_C},
                {TOR_ColorValueEnum.LCH_H, DefaultToleranceColorValueEnum.LCH_H},
                {TOR_ColorValueEnum.HUNTER_L, DefaultToleranceColorValueEnum.HUNTER_L},
                {TOR_ColorValueEnum.HUNTER_A, DefaultToleranceColorValueEnum.HUNTER_A},
                {TOR_ColorValueEnum.HUNTER_B, DefaultToleranceColorValueEnum.HUNTER_B},
                {TOR_ColorValueEnum.WHITENESS_E313_73, DefaultToleranceColorValueEnum.WHITENESS_E313_73},
                {TOR_ColorValueEnum.WHITENESS_E313_96, DefaultToleranceColorValueEnum.WHITENESS_E313_96},
                {TOR_ColorValueEnum.YELLOWNESS_E313_73, DefaultToleranceColorValueEnum.YELLOWNESS_E313_73},
                {TOR_ColorValueEnum.YELLOWNESS_D1925, DefaultToleranceColorValueEnum.YELLOWNESS_D1925},
                {TOR_ColorValueEnum.YELLOWNESS_E313_96, DefaultToleranceColorValueEnum.YELLOWNESS_E313_96},
                {TOR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, DefaultToleranceColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
                {TOR_ColorValueEnum.ISO_BRIGHTNESS, DefaultToleranceColorValueEnum.ISO_BRIGHTNESS},
                {TOR_ColorValueEnum.WHITENESS_HUNTER, DefaultToleranceColorValueEnum.WHITENESS_HUNTER}
            };
        /// <summary>
        /// Used only by the TOR_2 path. An equation value outside these five entries cannot be
        /// turned into a DefaultToleranceEquationEnum.
        /// </summary>
        private static readonly Dictionary<TOR_EquationEnum, DefaultToleranceEquationEnum> _torEquationToDefaultToleranceEquation =
            new Dictionary<TOR_EquationEnum, DefaultToleranceEquationEnum>()
            {
                {TOR_EquationEnum.DE1976, DefaultToleranceEquationEnum.DE1976},
                {TOR_EquationEnum.CMC, DefaultToleranceEquationEnum.CMC},
                {TOR_EquationEnum.DE1994, DefaultToleranceEquationEnum.DE1994},
                {TOR_EquationEnum.DE2000, DefaultToleranceEquationEnum.DE2000},
                {TOR_EquationEnum.DE_HUNTER, DefaultToleranceEquationEnum.DE_HUNTER}
            };
        /// <summary>
        /// Shared by the upper and lower use-presence fields of TOR_1 and by the upper field of
        /// TOR_2.
        /// </summary>
        private static readonly Dictionary<TOR_UsePresenceEnum, DefaultToleranceUsePresenceEnum> _torUsePresenceToDefaultToleranceUsePresence =
            new Dictionary<TOR_UsePresenceEnum, DefaultToleranceUsePresenceEnum>()
            {
                {TOR_UsePresenceEnum.UNUSED, DefaultToleranceUsePresenceEnum.UNUSED},
                {TOR_UsePresenceEnum.USE, DefaultToleranceUsePresenceEnum.USE}
            };
        /// <summary>
        /// Reverse of the TOR tolerance-type table, used when building either TOS command.
        /// </summary>
        private static readonly Dictionary<DefaultToleranceToleranceTypeEnum, TOS_ToleranceTypeEnum> _defaultToleranceToleranceTypeToTosToleranceType =
            new Dictionary<DefaultToleranceToleranceTypeEnum, TOS_ToleranceTypeEnum>()
            {
                {DefaultToleranceToleranceTypeEnum.COLOR_VALUE, TOS_ToleranceTypeEnum.COLOR_VALUE },
                {DefaultToleranceToleranceTypeEnum.COLOR_EQUATION, TOS_ToleranceTypeEnum.COLOR_EQUATION}
            };
        /// <summary>
        /// Reverse of the TOR colour-value table, used only by SetTOSCommand1. Its keys are the
        /// same members as that table's values, so a value read from TOR_1 can always be sent back.
        /// </summary>
        private static readonly Dictionary<DefaultToleranceColorValueEnum, TOS_ColorValueEnum> _defaultToleranceColorValueToTosColorValue =
            new Dictionary<DefaultToleranceColorValueEnum, TOS_ColorValueEnum>()
            {
                {DefaultToleranceColorValueEnum.XYZ_X, TOS_ColorValueEnum.XYZ_X},
                {DefaultToleranceColorValueEnum.XYZ_Y, TOS_ColorValueEnum.XYZ_Y},
                {DefaultToleranceColorValueEnum.XYZ_Z, TOS_ColorValueEnum.XYZ_Z},
                {DefaultToleranceColorValueEnum.YXY_X, TOS_ColorValueEnum.YXY_X},
                {DefaultToleranceColorValueEnum.YXY_Y, TOS_ColorValueEnum.YXY_Y},
                {DefaultToleranceColorValueEnum.LAB_L, TOS_ColorValueEnum.LAB_L},
                {DefaultToleranceColorValueEnum.LAB_A, TOS_ColorValueEnum.LAB_A},
                {DefaultToleranceColorValueEnum.LAB_B, TOS_ColorValueEnum.LAB_B},
                {DefaultToleranceColorValueEnum.LCH_C, TOS_ColorValueEnum.LCH_C},
                {DefaultToleranceColorValueEnum.LCH_H, TOS_ColorValueEnum.LCH_H},
                {DefaultToleranceColorValueEnum.HUNTER_L, TOS_ColorValueEnum.HUNTER_L},
                {DefaultToleranceColorValueEnum.HUNTER_A, TOS_ColorValueEnum.HUNTER_A},
                {DefaultToleranceColorValueEnum.HUNTER_B, TOS_ColorValueEnum.HUNTER_B},
                {DefaultToleranceColorValueEnum.WHITENESS_E313_73, TOS_ColorValueEnum.WHITENESS_E313_73},
                {DefaultToleranceColorValueEnum.WHITENESS_E313_96, TOS_ColorValueEnum.WHITENESS_E313_96},
                {DefaultToleranceColorValueEnum.YELLOWNESS_E313_73, TOS_ColorValueEnum.YELLOWNESS_E313_73},
                {DefaultToleranceColorValueEnum.YELLOWNESS_D1925, TOS_ColorValueEnum.YELLOWNESS_D1925},
                {DefaultToleranceColorValueEnum.YELLOWNESS_E313_96, TOS_ColorValueEnum.YELLOWNESS_E313_96},
                {DefaultToleranceColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, TOS_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
                {DefaultToleranceColorValueEnum.ISO_BRIGHTNESS, TOS_ColorValueEnum.ISO_BRIGHTNESS},
                {DefaultToleranceColorValueEnum.WHITENESS_HUNTER, TOS_ColorValueEnum.WHITENESS_HUNTER}
            };
        /// <summary>
        /// Reverse of the TOR equation table, mapping onto TOS_ColorEquationEnum for
        /// SetTOSCommand2.
        /// </summary>
        private static readonly Dictionary<DefaultToleranceEquationEnum, TOS_ColorEquationEnum> _defaultToleranceEquationToTosEquation =
            new Dictionary<DefaultToleranceEquationEnum, TOS_ColorEquationEnum>()
            {
                {DefaultToleranceEquationEnum.DE1976, TOS_ColorEquationEnum.DE1976},
                {DefaultToleranceEquationEnum.CMC, TOS_ColorEquationEnum.CMC},
                {DefaultToleranceEquationEnum.DE1994, TOS_ColorEquationEnum.DE1994},
                {DefaultToleranceEquationEnum.DE2000, TOS_ColorEquationEnum.DE2000},
                {DefaultToleranceEquationEnum.DE_HUNTER, TOS_ColorEquationEnum.DE_HUNTER}
            };
        /// <summary>
        /// Reverse of the TOR use-presence table, used for every use-presence field sent in a TOS
        /// command.
        /// </summary>
        private static readonly Dictionary<DefaultToleranceUsePresenceEnum, TOS_UsePresenceEnum> _defaultToleranceUsePresenceToTosUsePresence =
            new Dictionary<DefaultToleranceUsePresenceEnum, TOS_UsePresenceEnum>()
            {
                {DefaultToleranceUsePresenceEnum.UNUSED, TOS_UsePresenceEnum.UNUSED},
                {DefaultToleranceUsePresenceEnum.USE, TOS_UsePresenceEnum.USE}
            };

        // Get Tolerance value
        internal void SetToleranceTypeTOR(TOR_ToleranceTypeEnum toleranceType)
        {

            // dictionary check
            this.ToleranceType = _torToleranceTypeToDefaultToleranceToleranceType[toleranceType];
        }
        /// <summary>
        /// Must run before the limits are scaled in the TOR_1 constructor, because
        /// SetDefaultToleranceTOR reads this.ColorValue to choose the factor.
        /// </summary>
        private void SetColorValueTOR(TOR_ColorValueEnum colorValue)
        {
            // dictionary check
            this.ColorValue = _torColorValueToDefaultToleranceColorValue[colorValue];

        }
        /// <summary>
        /// Stores the result only in Equation. ColorValue is left unchanged, and scaling depends on
        /// ColorValue.
        /// </summary>
        private void SetEquationTOR(TOR_EquationEnum equation)
        {
            // dictionary check
            this.Equation = _torEquationToDefaultToleranceEquation[equation];

        }
        /// <summary>
        /// Returns the value instead of storing it, so one helper serves both the upper and the
        /// lower use-presence fields.
        /// </summary>
        private DefaultToleranceUsePresenceEnum SetUserPresenceTOR(TOR_UsePresenceEnum torUsePresence)
        {
            // dictionary check
            return _torUsePresenceToDefaultToleranceUsePresence[torUsePresence];
        }

        // Set Tolerance
        private double SetDefaultToleranceTOR(int defaultTolerance, DefaultToleranceColorValueEnum colorValue, bool isNeg = false)
        {
            // base Tolernace
            double baseTolerance = 10;

            // check if colorValue is in given enum falue "_multipliedByThousandList"
            var contains = _multipliedByThousandList.Contains(colorValue);

            // Yxy x and y are chromaticity coordinates, so they get a factor of 1000 while every
            // other colour value uses 10.
            if (contains)
            {
                // For example, with YXY_X a received 15 becomes 0.015, and with LAB_L a received
                // 25 becomes 2.5.
                baseTolerance = 1000;
            }
            // The int is divided by a double, so this is floating-point division and keeps the
            // fraction; 25 / 10.0 gives 2.5, not 2.
            var dData = defaultTolerance / baseTolerance;
            if (isNeg)
            {
                // Only the lower limit is negated, so a received 25 for LAB_L is stored as -2.5.
                // SetDefaultToleranceTOS negates it again when sending.
                return dData * -1;
            }
            return dData;

        }
        /// <summary>
        /// Reads the stored ToleranceType, so it reflects any change made through the public setter
        /// since construction.
        /// </summary>
        private TOS_ToleranceTypeEnum SetToleranceTypeTOS()
        {
            // dictionary check
            return _defaultToleranceToleranceTypeToTosToleranceType[this.ToleranceType];
        }
        /// <summary>
        /// Throws KeyNotFoundException if ColorValue was set to a member missing from the reverse
        /// table.
        /// </summary>
        private TOS_ColorValueEnum SetColorValueTOS()
        {
            // dictionary check
            return _defaultToleranceColorValueToTosColorValue[this.ColorValue];
        }
        /// <summary>
        /// For an object built from TOR_1 or with the public constructor, Equation holds whatever
        /// default or value was set, and that is what gets sent.
        /// </summary>
        private TOS_ColorEquationEnum SetEquationTOS()
        {
            // dictionary check
            return _defaultToleranceEquationToTosEquation[this.Equation];
        }
        /// <summary>
        /// Takes the value as an argument so the same lookup serves the upper and the lower
        /// use-presence fields.
        /// </summary>
        private TOS_UsePresenceEnum SetUsePresenceTOS(DefaultToleranceUsePresenceEnum usePresence)
        {
            // dictionary check
            return _defaultToleranceUsePresenceToTosUsePresence[usePresence];
        }
        /// <summary>
        /// Inverse of SetDefaultToleranceTOR. It uses the same factor rule, 10 or 1000 for Yxy x
        /// and y, but multiplies instead of dividing and returns an int for the command field.
        /// </summary>
        private int SetDefaultToleranceTOS(double defaultTolerance, DefaultToleranceColorValueEnum colorValue, bool isNeg = false)
        {
            // base Tolernace
            var baseTolerance = 10;

            // check if colorValue is in given enum falue "_multipliedByThousandList"
            var contains = _multipliedByThousandList.Contains(colorValue);

            if (contains)
            {
                baseTolerance = 1000;
            }
            // The cast to int truncates toward zero instead of rounding. For example, 2.57 with
            // factor 10 gives 25.7 and sends 25, and 0.0125 with factor 1000 gives 12.
            var iData = (int)(defaultTolerance * baseTolerance);
            if (isNeg)
            {
                // Lower limits are negated after scaling, so a stored -2.5 (LAB_L) goes to -25 and
                // is sent as 25. This matches the negation applied when the value was received.
                return iData * -1;
            }
            return iData;
        }
    }
}
