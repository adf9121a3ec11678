/*
 * Defines the serial command objects for the CM5 and CR5 instruments. Each one subclasses
 * SerialCommandBase, passes its command text (such as "RDR,1" or "SDR") to the base constructor,
 * and then builds its request and reply layout by appending typed parameter objects to SendParams
 * and RecvParams. Every reply list starts with a ResponseCommandParameter built with 4, and the
 * payload entries follow, so the order of the Add calls is the order in which the lists hold the
 * fields. Many parameters get Min and Max limits right after creation, and a few get null instead.
 * Each class also exposes a constant Id string, an empty Info string, and a property for each
 * parameter so other code can reach the same objects that sit in the lists.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// RDR,1コマンドクラス
    /// </summary>
    class RDR_1_CM5_Command : SerialCommandBase
    {
        /// <summary>
        /// RDR,1コマンドクラスのコンストラクタ
        /// </summary>
        public RDR_1_CM5_Command() : base("RDR,1")
        {
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            Recv_Ref = new PoweredFloatCommandParameter[39];
            // Builds the 39 Recv_Ref reply parameters. The count passed to Enumerable.Range is
            // written out separately from the array size above, so the two must be changed
            // together. A larger count would index past the array and throw
            // IndexOutOfRangeException, and a smaller one would leave the trailing array elements
            // null. SDR_CM5_Command avoids this by looping over Recv_Ref.Length.
            foreach (int i in Enumerable.Range(0, 39))
            {
                // The assignment inside the call stores the new parameter in Recv_Ref[i] and
                // passes the same value to RecvParams.Add. After the response code, the list
                // therefore holds these entries in index order, giving 40 reply entries in all:
                // the code plus Recv_Ref[0] through Recv_Ref[38].
                RecvParams.Add(
                    Recv_Ref[i] = new PoweredFloatCommandParameter(5, 2));
                // Each of the 39 values is limited to -2.0 through 300.0. SDR_CM5_Command uses the
                // same limits for its identically sized array, so the two replies have the same
                // shape after the response code.
                Recv_Ref[i].Min = -2.0;
                Recv_Ref[i].Max = 300.0;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "RemoteMeasurementDataRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// 分光データ（SCI）回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// 分光データ（SCI）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter[] Recv_Ref { get; }
        //======================================================================
    }

    /// <summary>
    /// RDR,0コマンドクラス
    /// </summary>
    class RDR_0_CM5_Command : SerialCommandBase
    {
        /// <summary>
        /// RDR,0コマンドクラスのコンストラクタ
        /// </summary>
        public RDR_0_CM5_Command() : base("RDR,0")
        {
            // RDR,0 declares no payload. SendParams is left untouched, and the reply list holds
            // only the response code.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "RemoteMeasurementDataStatusRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// 測色データ（X,Y,Z値分光データ（SCI）回答パラメータ）
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        //======================================================================
    }

    /// <summary>
    /// RDR,1コマンドクラス
    /// </summary>
    class RDR_1_CR5_Command : SerialCommandBase
    {
        /// <summary>
        /// RDR,1コマンドクラスのコンストラクタ
        /// </summary>
        public RDR_1_CR5_Command() : base("RDR,1")
        {
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            Recv_Ref = new PoweredFloatCommandParameter[3];
            // The CR5 form of RDR,1 has the same structure as the CM5 one but with 3 entries
            // instead of 39. The count is again written separately from the array size, so both
            // numbers must move together.
            foreach (int i in Enumerable.Range(0, 3))
            {
                // As in the CM5 class, each new parameter is stored in the array and appended to
                // RecvParams in one expression. This gives four reply entries: the response code
                // followed by Recv_Ref[0], Recv_Ref[1] and Recv_Ref[2].
                RecvParams.Add(
                    Recv_Ref[i] = new PoweredFloatCommandParameter(5, 2));
                // Unlike the CM5 values, which are bounded to -2.0 through 300.0, these entries
                // get null for both Min and Max rather than numeric limits.
                Recv_Ref[i].Min = null;
                Recv_Ref[i].Max = null;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "RemoteMeasurementDataRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// 分光データ（SCI）回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// 分光データ（SCI）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter[] Recv_Ref { get; }
        //======================================================================
    }

    /// <summary>
    /// RDR,0コマンドクラス
    /// </summary>
    class RDR_0_CR5_Command : SerialCommandBase
    {
        /// <summary>
        /// RDR,0コマンドクラスのコンストラクタ
        /// </summary>
        public RDR_0_CR5_Command() : base("RDR,0")
        {
            // Same single-entry reply as RDR_0_CM5_Command; the constructor, Id and Info of the
            // two classes are identical.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "RemoteMeasurementDataStatusRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// 測色データ（X,Y,Z値分光データ（SCI）回答パラメータ）
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        //======================================================================
    }

    /// <summary>
    /// RTRコマンドクラス
    /// </summary>
    class RTR_Command : SerialCommandBase
    {
        /// <summary>
        /// RTRコマンドクラスのコンストラクタ
        /// </summary>
        public RTR_Command() : base("RTR")
        {
            // <!--[[ コマンドパラメータ・測定色空間情報 ]]-->
            SendParams.Add(Send_Index = EnumCommandParameter<RTR_ColorAbsoluteEnum>.Create());
            // The allowed index is given by two enum members rather than numbers. What lies
            // between GARDNER and US_PHAMA therefore depends on how RTR_ColorAbsoluteEnum orders
            // its members, and a member declared outside that span is outside the limits unless
            // Min or Max is changed.
            Send_Index.Min = RTR_ColorAbsoluteEnum.GARDNER;
            // RTR is the only class here with an enum send parameter. Its reply is the response
            // code followed by a VariableLengthStringCommandParameter built with 8, which is given
            // no Min or Max.
            Send_Index.Max = RTR_ColorAbsoluteEnum.US_PHAMA;
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・測定色空間情報 ]]-->
            RecvParams.Add(Recv_ColorAbsolute = new VariableLengthStringCommandParameter(8));
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "TriggerMeasurementTransparentIndexRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* パラメータ */
        //======================================================================
        /// <summary>
        /// 測定時のカラートランスパレンシー指標設定パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// 測定時のカラートランスパレンシー指標設定パラメータ
        /// </summary>
        public VariableLengthStringCommandParameter Recv_ColorAbsolute { get; }
        /// <summary>
        /// 測定時のカラートランスパレンシー指標設定パラメータ
        /// </summary>
        public EnumCommandParameter<RTR_ColorAbsoluteEnum> Send_Index { get; }
        //======================================================================
    }

    /// <summary>
    /// SPRコマンドクラス
    /// </summary>
    class SPR_Command : SerialCommandBase
    {
        /// <summary>
        /// SPRコマンドクラスのコンストラクタ
        /// </summary>
        public SPR_Command() : base("SPR")
        {
            // <!--[[ コマンドパラメータ・サンプル番号情報 ]]-->
            SendParams.Add(Send_SampleNo = IntCommandParameter.CreateFixedLength(5));
            // The sample number is sent as a fixed five-character field and limited to 1 through
            // 4000. Five characters are enough for the largest allowed value, 4000. SDR, SIS and
            // SDD use the same width and range.
            Send_SampleNo.Min = 1;
            Send_SampleNo.Max = 4000;
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・測定条件 ]]-->
            RecvParams.Add(Recv_MeasCondMode = EnumCommandParameter<SPR_MeasCondModeEnum>.Create());
            // The reply list is built in this order: response code, three enum settings, target
            // number, six date and time parts, then the comment, giving 12 entries. Inserting or
            // moving an Add call shifts every later field in the list. The mode limits run from
            // REFLECTANCE to TRANSMITTANCE_LIQUID in SPR_MeasCondModeEnum member order.
            Recv_MeasCondMode.Min = SPR_MeasCondModeEnum.REFLECTANCE;
            Recv_MeasCondMode.Max = SPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID;
            // <!--[[ コマンドパラメータ・測定条件 ]]-->
            RecvParams.Add(Recv_MeasCondArea = EnumCommandParameter<SPR_MeasCondAreaEnum>.Create());
            // The area limits run from LAV to SAV, so the allowed values depend on the member
            // order of SPR_MeasCondAreaEnum, just as the SCI to SCE span below depends on
            // SPR_SpecularComponentEnum.
            Recv_MeasCondArea.Min = SPR_MeasCondAreaEnum.LAV;
            Recv_MeasCondArea.Max = SPR_MeasCondAreaEnum.SAV;
            // <!--[[ コマンドパラメータ・測定条件 ]]-->
            RecvParams.Add(Recv_SpecularComponent = EnumCommandParameter<SPR_SpecularComponentEnum>.Create());
            Recv_SpecularComponent.Min = SPR_SpecularComponentEnum.SCI;
            Recv_SpecularComponent.Max = SPR_SpecularComponentEnum.SCE;
            // <!--[[ コマンドパラメータ・測定条件 ]]-->
            RecvParams.Add(Recv_DispCondTargetNo = IntCommandParameter.CreateFixedLength(5));
            // The target number has the same five-character width as the sample number but a
            // smaller range, 1 through 1000. This matches the Recv_TargetNo limits in TNR_Command.
            Recv_DispCondTargetNo.Min = 1;
            Recv_DispCondTargetNo.Max = 1000;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Year = IntCommandParameter.CreateFixedLength(4));
            // The year is a four-character field limited to 2000 through 2050, so a reply year of
            // 1999 or 2051 falls outside these limits.
            Recv_Year.Min = 2000;
            Recv_Year.Max = 2050;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Month = IntCommandParameter.CreateFixedLength(2));
            // Month, day, hour, minute and second are each two-character fields with their own
            // range. Each field is bounded on its own, so a combination such as month 2 with day
            // 31 lies inside both ranges; nothing here ties the day to the month.
            Recv_Month.Min = 1;
            Recv_Month.Max = 12;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Day = IntCommandParameter.CreateFixedLength(2));
            Recv_Day.Min = 1;
            Recv_Day.Max = 31;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Hour = IntCommandParameter.CreateFixedLength(2));
            // Hours use 0 through 23 rather than 1-based limits, so midnight is 0 and 24 is
            // outside the range.
            Recv_Hour.Min = 0;
            Recv_Hour.Max = 23;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Minute = IntCommandParameter.CreateFixedLength(2));
            // Minutes and seconds both run 0 through 59, so a reading of 60 in either field is
            // outside its limit.
            Recv_Minute.Min = 0;
            Recv_Minute.Max = 59;
            // <!--[[ コマンドパラメータ・サンプル測定情報 ]]-->
            RecvParams.Add(Recv_Second = IntCommandParameter.CreateFixedLength(2));
            Recv_Second.Min = 0;
            // The last reply entry is a VariableLengthStringCommandParameter built with 20, which
            // is given no limits. It ends the 12-entry list.
            Recv_Second.Max = 59;
            // <!--[[ コマンドパラメータ・サンプルコメント1 ]]-->
            RecvParams.Add(Recv_Comment = new VariableLengthStringCommandParameter(20));
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataParameterRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Send_SampleNo { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public EnumCommandParameter<SPR_MeasCondModeEnum> Recv_MeasCondMode { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public EnumCommandParameter<SPR_MeasCondAreaEnum> Recv_MeasCondArea { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public EnumCommandParameter<SPR_SpecularComponentEnum> Recv_SpecularComponent { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_DispCondTargetNo { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Year { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Month { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Day { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Hour { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Minute { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_Second { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public VariableLengthStringCommandParameter Recv_Comment { get; }
        //======================================================================
    }

    /// <summary>
    /// SDRコマンドクラス（CM5用）
    /// </summary>
    class SDR_CM5_Command : SerialCommandBase, ISDR_Command
    {
        /// <summary>
        /// SDRコマンドクラスのコンストラクタ
        /// </summary>
        public SDR_CM5_Command() : base("SDR")
        {
            // <!--[[ コマンドパラメータ・サンプル番号情報 ]]-->
            SendParams.Add(Send_SampleNo = IntCommandParameter.CreateFixedLength(5));
            // SDR for CM5 takes one send parameter, the sample number, with the same
            // five-character field and 1 through 4000 limits as SPR. Both SDR classes implement
            // ISDR_Command, so code typed against that interface can hold either reply shape.
            Send_SampleNo.Min = 1;
            Send_SampleNo.Max = 4000;
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            Recv_Ref = new PoweredFloatCommandParameter[39];
            // Here the loop count comes from Recv_Ref.Length, so resizing the array above is
            // enough to change how many entries are built. With 39 elements, the reply holds the
            // response code plus 39 values, 40 entries in all.
            foreach (int i in Enumerable.Range(0, Recv_Ref.Length))
            {
                RecvParams.Add(
                    Recv_Ref[i] = new PoweredFloatCommandParameter(5, 2));
                // The -2.0 through 300.0 limits and the (5, 2) construction match
                // RDR_1_CM5_Command exactly, entry for entry.
                Recv_Ref[i].Min = -2.0;
                Recv_Ref[i].Max = 300.0;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter[] Recv_Ref { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Send_SampleNo { get; }
        //======================================================================
    }

    /// <summary>
    /// SDRコマンドクラス（CR5用）
    /// </summary>
    class SDR_CR5_Command : SerialCommandBase, ISDR_Command
    {
        /// <summary>
        /// SDRコマンドクラスのコンストラクタ
        /// </summary>
        public SDR_CR5_Command() : base("SDR")
        {
            // <!--[[ コマンドパラメータ・サンプル番号情報 ]]-->
            SendParams.Add(Send_SampleNo = IntCommandParameter.CreateFixedLength(5));
            // The CR5 SDR request is the same as the CM5 one: a single five-character sample
            // number limited to 1 through 4000. Only the reply differs.
            Send_SampleNo.Min = 1;
            Send_SampleNo.Max = 4000;
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            RecvParams.Add(Recv_ColorX = new PoweredFloatCommandParameter(5, 2));
            // Instead of an array, the CR5 reply carries three named values, Recv_ColorX,
            // Recv_ColorY and Recv_ColorZ. They are appended in X, Y, Z order after the response
            // code, and each is limited to -99999 through 99999.
            Recv_ColorX.Min = -99999;
            Recv_ColorX.Max = 99999;
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            RecvParams.Add(Recv_ColorY = new PoweredFloatCommandParameter(5, 2));
            Recv_ColorY.Min = -99999;
            Recv_ColorY.Max = 99999;
            // <!--[[ コマンドパラメータ・回答パラメータ ]]-->
            RecvParams.Add(Recv_ColorZ = new PoweredFloatCommandParameter(5, 2));
            Recv_ColorZ.Min = -99999;
            Recv_ColorZ.Max = 99999;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public IntCommandParameter Send_SampleNo { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter Recv_ColorX { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter Recv_ColorY { get; }
        /// <summary>
        /// サンプルデータ（パラメータ）回答パラメータ
        /// </summary>
        public PoweredFloatCommandParameter Recv_ColorZ { get; }
        //======================================================================
    }

    /// <summary>
    /// SISコマンドクラス
    /// </summary>
    class SIS_Command : SerialCommandBase
    {
        /// <summary>
        /// SISコマンドクラスのコンストラクタ
        /// </summary>
        public SIS_Command() : base("SIS")
        {
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・測定データ情報 ]]-->
            SendParams.Add(Send_SampleNo = IntCommandParameter.CreateFixedLength(5));
            // The sample number is bounded to 1 through 4000 and is sent as a fixed five-character
            // field.
            Send_SampleNo.Min = 1;
            Send_SampleNo.Max = 4000;
            // <!--[[ コマンドパラメータ・測定データ情報 ]]-->
            SendParams.Add(Send_DataName = IntCommandParameter.CreateFixedLength(2));
            // Send_DataName follows the sample number in the send list as a fixed two-character
            // field, with null for both limits instead of numbers. RecvParams and SendParams are
            // separate lists, so appending the reply entry first, as this constructor and
            // SDD_Command do, leaves the order within each list unchanged.
            Send_DataName.Min = null;
            Send_DataName.Max = null;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataIdentificationSet"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータID設定パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// サンプルデータID設定パラメータ
        /// </summary>
        public IntCommandParameter Send_SampleNo { get; }
        /// <summary>
        /// サンプルデータID設定パラメータ
        /// </summary>
        public IntCommandParameter Send_DataName { get; }
        //======================================================================
    }

    /// <summary>
    /// SDDコマンドクラス
    /// </summary>
    class SDD_Command : SerialCommandBase
    {
        /// <summary>
        /// SDDコマンドクラスのコンストラクタ
        /// </summary>
        public SDD_Command() : base("SDD")
        {
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・サンプル番号情報 ]]-->
            SendParams.Add(Send_SampleNo = IntCommandParameter.CreateFixedLength(5));
            // The sample to delete is bounded to 1 through 4000 and is sent as a fixed
            // five-character field.
            Send_SampleNo.Min = 1;
            // SDD sends only this one field, while SAD below sends no parameters at all.
            Send_SampleNo.Max = 4000;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataDelete"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータ削除回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// サンプルデータ削除回答パラメータ
        /// </summary>
        public IntCommandParameter Send_SampleNo { get; }
        //======================================================================
    }

    /// <summary>
    /// SADコマンドクラス
    /// </summary>
    class SAD_Command : SerialCommandBase
    {
        /// <summary>
        /// SADコマンドクラスのコンストラクタ
        /// </summary>
        public SAD_Command() : base("SAD")
        {
            // Like the RDR,0 classes, SAD leaves SendParams untouched and reads only the response
            // code.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "SampleDataAllDelete"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// サンプルデータ一括削除回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        //======================================================================
    }

    /// <summary>
    /// TNRコマンドクラス
    /// </summary>
    class TNR_Command : SerialCommandBase
    {
        /// <summary>
        /// TNRコマンドクラスのコンストラクタ
        /// </summary>
        public TNR_Command() : base("TNR")
        {
            // <!--[[ コマンドパラメータ・レスポンスショートコード回答パラメータ ]]-->
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // <!--[[ コマンドパラメータ・現在のターゲット番号情報 ]]-->
            RecvParams.Add(Recv_TargetNo = IntCommandParameter.CreateFixedLength(5));
            // The current target number is read as a fixed five-character field and bounded to 1
            // through 1000.
            Recv_TargetNo.Min = 1;
            // These 1 through 1000 limits match Recv_DispCondTargetNo in SPR_Command, so changing
            // one range without the other lets the two disagree.
            Recv_TargetNo.Max = 1000;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get { return "TargetNumberRead"; } }
        /// <summary>
        /// Info
        /// </summary>
        public string Info { get { return string.Empty; } }

        //======================================================================
        /* 回答パラメータ */
        //======================================================================
        /// <summary>
        /// 現在のターゲット番号回答パラメータ
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }
        /// <summary>
        /// 現在のターゲット番号回答パラメータ
        /// </summary>
        public IntCommandParameter Recv_TargetNo { get; }
        //======================================================================
    }
}
