/*
 * Describes the target-data serial commands for the CM5 by subclassing SerialCommandBase. Each
 * constructor passes a three-letter command code to the base with the same remaining arguments,
 * then fills SendParams and RecvParams with typed parameter objects. Each object is also kept in a
 * getter-only property so callers can set outgoing values and read replies by name. The order of
 * the Add calls fixes each parameter's position in its list. Min and Max are set right after each
 * Add, so every range is in place once construction finishes.
 */
using System;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
	/// <summary>
	/// Sends a target number together with a tolerance type and an equation choice, and receives a
	/// response code, an upper-limit use flag and an upper-limit float value.
	/// </summary>
	class TTR_1_Command : SerialCommandBase
	{
		public TTR_1_Command() : base("TTR", 1, ',', false)
		{
			// Response 返答コード
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

			// Set Target No.
			// Desciption: 絶対基準テーブルNo
			// Description: ターゲットに対する別許容の設定のみ有効
			SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
			// The Min and Max of 1 and 1000 are shared by every command here that carries a target
			// number, in a five-character fixed-length field.
			Send_TargetNo.Min = 1;
			Send_TargetNo.Max = 1000;

			// Set tolerance
			// Desciption: 許容式の種類を指定する
			SendParams.Add(Send_ToleranceType = EnumCommandParameter<TTR_ToleranceTypeEnum>.Create());
			// Min and Max are both COLOR_EQUATION, so this command allows only that one tolerance
			// type, unlike the TTS commands, which span from COLOR_VALUE to COLOR_EQUATION.
			Send_ToleranceType.Min = TTR_ToleranceTypeEnum.COLOR_EQUATION;
			Send_ToleranceType.Max = TTR_ToleranceTypeEnum.COLOR_EQUATION;

			// Set tolerance value (41 characters)
			// Description: 許容式値を、41byteで指定する
			SendParams.Add(Send_ToleranceTypeValue = EnumCommandParameter<TTR_EquationEnum>.Create());
			// Any TTR_EquationEnum member from DE1976 up to DE_HUNTER falls within the range.
			Send_ToleranceTypeValue.Min = TTR_EquationEnum.DE1976;
			Send_ToleranceTypeValue.Max = TTR_EquationEnum.DE_HUNTER;

			// Use or not of upper limit value of tolerance
			// Description: 許容上限の使用
			RecvParams.Add(Recv_UpperLimitUsePresence = EnumCommandParameter<TTR_UsePresenceEnum>.Create());
			// This flag and the float after it are in RecvParams, so they are filled from the
			// reply rather than set by the caller.
			Recv_UpperLimitUsePresence.Min = TTR_UsePresenceEnum.UNUSED;
			Recv_UpperLimitUsePresence.Max = TTR_UsePresenceEnum.USE;

			// Upper limit value of tolerance (6F00H~05000H)
			// Description: 許容上限値の値
			RecvParams.Add(Recv_UpperLimitValue = new PoweredFloatCommandParameter(4, 1)
			{
				Min = 0.1,
				Max = 20
			});
		}

		/// <summary>
		/// Id and Info are expression-bodied and fixed, and Info is always an empty string.
		/// </summary>
		public string Id => "TargetColorDifferenceToleranceDataRead";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }
		public IntCommandParameter Send_TargetNo { get; }
		public EnumCommandParameter<TTR_UsePresenceEnum> Recv_UpperLimitUsePresence { get; }
		public EnumCommandParameter<TTR_ToleranceTypeEnum> Send_ToleranceType { get; }
		public PoweredFloatCommandParameter Recv_UpperLimitValue { get; }
		public EnumCommandParameter<TTR_EquationEnum> Send_ToleranceTypeValue { get; }
	}

	/// <summary>
	/// Shares the "TTS" code with TTS_Equation_Command, and both accept the same tolerance-type
	/// range. The caller therefore picks this class for a colour-space value and sets the matching
	/// type, and the class then sends integer upper and lower limits.
	/// </summary>
	class TTS_ColorValue_Command : SerialCommandBase
	{
		public TTS_ColorValue_Command() : base("TTS", 1, ',', false)
		{
			// Response 返答コード
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

			// Set Target No.
			// Desciption: 絶対基準テーブルNo
			// Description: ターゲットに対する別許容の設定のみ有効
			SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
			Send_TargetNo.Min = 1;
			Send_TargetNo.Max = 1000;

			// Set tolerance
			// Desciption: 許容式の種類を指定する
			SendParams.Add(Send_ToleranceType = EnumCommandParameter<TTS_ToleranceTypeEnum>.Create());
			// Unlike TTR_1_Command, the range covers COLOR_VALUE through COLOR_EQUATION.
			Send_ToleranceType.Min = TTS_ToleranceTypeEnum.COLOR_VALUE;
			Send_ToleranceType.Max = TTS_ToleranceTypeEnum.COLOR_EQUATION;

			// Set tolerance value (41 characters)
			// Description: 許容式値を、41byteで指定する
			SendParams.Add(Send_ToleranceTypeValue = EnumCommandParameter<TTS_ColorValueEnum>.Create());
			Send_ToleranceTypeValue.Min = TTS_ColorValueEnum.XYZ_X;
			Send_ToleranceTypeValue.Max = TTS_ColorValueEnum.WHITENESS_HUNTER;


			// 許容上限の使用
			SendParams.Add(Send_UpperLimitUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create());
			Send_UpperLimitUsePresence.Min = TTS_UsePresenceEnum.UNUSED;
			Send_UpperLimitUsePresence.Max = TTS_UsePresenceEnum.USE;

			// 許容上限値の値
			SendParams.Add(Send_UpperLimitValue = IntCommandParameter.CreateFixedLength(4));
			// The limit value is a four-character fixed-length integer bounded by a Min and Max of
			// 1 and 200. The use flag just before it is a separate send parameter.
			Send_UpperLimitValue.Min = 1;
			Send_UpperLimitValue.Max = 200;

			// 許容下限の使用
			SendParams.Add(Send_LowerLimitUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create());
			Send_LowerLimitUsePresence.Min = TTS_UsePresenceEnum.UNUSED;
			Send_LowerLimitUsePresence.Max = TTS_UsePresenceEnum.USE;

			// 許容下限値の値
			SendParams.Add(Send_LowerLimitValue = IntCommandParameter.CreateFixedLength(4));
			// The lower limit mirrors the upper one: a separate use flag, then a four-character
			// integer with a Min and Max of 1 and 200.
			Send_LowerLimitValue.Min = 1;
			Send_LowerLimitValue.Max = 200;
		}

		public string Id => "TargetColorSpaceToleranceDataSet";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }
		public IntCommandParameter Send_TargetNo { get; }
		public EnumCommandParameter<TTS_ToleranceTypeEnum> Send_ToleranceType { get; }
		public EnumCommandParameter<TTS_ColorValueEnum> Send_ToleranceTypeValue { get; }
		public EnumCommandParameter<TTS_UsePresenceEnum> Send_UpperLimitUsePresence { get; }
		public IntCommandParameter Send_UpperLimitValue { get; }
		public EnumCommandParameter<TTS_UsePresenceEnum> Send_LowerLimitUsePresence { get; }
		public IntCommandParameter Send_LowerLimitValue { get; }
	}

	/// <summary>
	/// Shares the "TTS" code with TTS_ColorValue_Command but takes an equation enum for the
	/// tolerance value. It sends only an upper limit, as a PoweredFloatCommandParameter, and has no
	/// lower-limit parameters.
	/// </summary>
	class TTS_Equation_Command : SerialCommandBase
	{
		public TTS_Equation_Command() : base("TTS", 1, ',', false)
		{
			// Response 返答コード
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

			// Set Target No.
			// Desciption: 絶対基準テーブルNo
			// Description: ターゲットに対する別許容の設定のみ有効
			SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
			Send_TargetNo.Min = 1;
			Send_TargetNo.Max = 1000;

			// tolerance type
			// Desciption: 許容式の種類を指定する
			SendParams.Add(Send_ToleranceType = EnumCommandParameter<TTS_ToleranceTypeEnum>.Create());
			// This is the same tolerance-type range as TTS_ColorValue_Command, so the enum type of
			// the value below is what sets the two classes apart.
			Send_ToleranceType.Min = TTS_ToleranceTypeEnum.COLOR_VALUE;
			Send_ToleranceType.Max = TTS_ToleranceTypeEnum.COLOR_EQUATION;

			// CM5 tolerance value with 41 characters
			// Description: 許容式値を、41byteで指定する
			SendParams.Add(Send_ToleranceTypeValue = EnumCommandParameter<TTS_EquationEnum>.Create());
			// The equation range from DE1976 to DE_HUNTER matches the one used by TTR_1_Command.
			Send_ToleranceTypeValue.Min = TTS_EquationEnum.DE1976;
			Send_ToleranceTypeValue.Max = TTS_EquationEnum.DE_HUNTER;

			// Use/Not Use upper limit value
			// Description: 許容上限の使用
			SendParams.Add(Send_UpperLimitUsePresence = EnumCommandParameter<TTS_UsePresenceEnum>.Create());
			// The upper limit here is built the same way as TTR_1_Command's received value, a
			// PoweredFloatCommandParameter(4, 1) bounded by 0.1 and 20, but here it is added to
			// SendParams.
			Send_UpperLimitUsePresence.Min = TTS_UsePresenceEnum.UNUSED;
			Send_UpperLimitUsePresence.Max = TTS_UsePresenceEnum.USE;

			// Tolerance upper limit value (6F00H~05000H)
			// Description: 許容上限値の値
			SendParams.Add(Send_UpperLimitValue = new PoweredFloatCommandParameter(4, 1)
			{
				Min = 0.1,
				Max = 20
			});
		}

		public string Id => "TargetColorDifferenceToleranceDataSet";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }
		public IntCommandParameter Send_TargetNo { get; }
		public EnumCommandParameter<TTS_ToleranceTypeEnum> Send_ToleranceType { get; }
		public EnumCommandParameter<TTS_EquationEnum> Send_ToleranceTypeValue { get; }
		public EnumCommandParameter<TTS_UsePresenceEnum> Send_UpperLimitUsePresence { get; }
		public PoweredFloatCommandParameter Send_UpperLimitValue { get; }
	}

	/// <summary>
	/// Sends only a target number and receives only the response code.
	/// </summary>
	class TDD_Command : SerialCommandBase
	{
		public TDD_Command() : base("TDD", 1, ',', false)
		{
			// Response: Parameter dedicated to CM5 Response
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

			// Setting target No
			// Desciption: 絶対基準テーブルNo
			SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
			// Removing these bounds would let any integer through to the five-character field.
			Send_TargetNo.Min = 1;
			Send_TargetNo.Max = 1000;
		}

		public string Id => "TargetDataDelete";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }
		public IntCommandParameter Send_TargetNo { get; }
	}

	/// <summary>
	/// Has no send parameters at all, so the outgoing command carries only the code, and the reply
	/// has just the response code.
	/// </summary>
	class TAD_Command : SerialCommandBase
	{
		public TAD_Command() : base("TAD", 1, ',', false)
		{
			// Response: Parameter dedicated to CM5 Response
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
		}

		public string Id => "TargetDataAllDelete";

		public string Info => string.Empty;

		public ResponseCommandParameter Recv_ResponseCode { get; }
	}

	/// <summary>
	/// Unlike the other commands, this one adds its send parameters before the response code, but
	/// they go into separate lists, so the response code is still the first receive parameter.
	/// </summary>
	class TOR_1_Command : SerialCommandBase
	{
		public TOR_1_Command() : base("TOR", 1, ',', false)
		{
			// Target Tolerance Type
			// Description: ターゲットを選択し、許容を設定
			SendParams.Add(Send_ToleranceTypeValue = EnumCommandParameter<TOR_ToleranceTypeEnum>.Create());
			// Selects the tolerance type, ranging from COLOR_VALUE to COLOR_EQUATION. The
			// colour-value enum after it picks the item from XYZ_X through WHITENESS_HUNTER.
			Send_ToleranceTypeValue.Min = TOR_ToleranceTypeEnum.COLOR_VALUE;
			Send_ToleranceTypeValue.Max = TOR_ToleranceTypeEnum.COLOR_EQUATION;

			// Set Target Tolerance Color Type
			// Description: ターゲットを選択し、許容を設定
			SendParams.Add(Send_ToleranceColorTypeValue = EnumCommandParameter<TOR_ColorValueEnum>.Create());
			Send_ToleranceColorTypeValue.Min = TOR_ColorValueEnum.XYZ_X;
			Send_ToleranceColorTypeValue.Max = TOR_ColorValueEnum.WHITENESS_HUNTER;

			// Response 返答コード
			// Desciption: CM5のレスポンス部
			RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

			// Use or not of upper limit value of tolerance
			// Description: 許容上限の使用
			RecvParams.Add(Recv_UpperLimitUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create());
			// All four values that follow are received. They mirror the TTS colour-value send
			// fields: an upper use flag, an upper value, a lower use flag and a lower value.
			Recv_UpperLimitUsePresence.Min = TOR_UsePresenceEnum.UNUSED;
			Recv_UpperLimitUsePresence.Max = TOR_UsePresenceEnum.USE;

			// Upper limit value tolerance (031H~001H)
			// Description: 許容上限値の値
			RecvParams.Add(Recv_UpperLimitValue = IntCommandParameter.CreateFixedLength(3));
			// The received limits use a three-character fixed-length field, where
			// TTS_ColorValue_Command sends four, while keeping the same Min and Max of 1 and 200.
			Recv_UpperLimitValue.Min = 1;
			Recv_UpperLimitValue.Max = 200;

			// Tolerance of lower limit
			// Description: 許容下限の使用
			RecvParams.Add(Recv_LowerLimitUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create());
			Recv_LowerLimitUsePresence.Min = TOR_UsePresenceEnum.UNUSED;
			Recv_LowerLimitUsePresence.Max = TOR_UsePresenceEnum.USE;

			// Value of permissible lower limit (031H ~ 001H)
			// Description: 許容下限値の値
			RecvParams.Add(Recv_LowerLimitValue = IntCommandParameter.CreateFixedLength(3));
			Recv_LowerLimitValue.Min = 1;
			Recv_LowerLimitValue.Max = 200;
		}

		public string Id => "DefaultColorSpaceToleranceDataRead";

		public string Info => string.Empty;

		/// <summary>
		/// The property order differs from the Add order, but only the Add calls set the list
		/// positions.
		/// </summary>
		public ResponseCommandParameter Recv_ResponseCode { get; }
		public EnumCommandParameter<TOR_ToleranceTypeEnum> Send_ToleranceTypeValue { get; }
		public EnumCommandParameter<TOR_ColorValueEnum> Send_ToleranceColorTypeValue { get; }
		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_UpperLimitUsePresence { get; }
		public IntCommandParameter Recv_UpperLimitValue { get; }
		public EnumCommandParameter<TOR_UsePresenceEnum> Recv_LowerLimitUsePresence { get; }
		public IntCommandParameter Recv_LowerLimitValue { get; }
	}
}
