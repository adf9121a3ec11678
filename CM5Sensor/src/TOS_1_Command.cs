/*
 * Defines a "TOS" serial command that sends a tolerance type and a color-value selector, followed
 * by an upper and a lower limit. Each limit is a use-presence flag paired with a three-character
 * value from 1 to 200. Only a response code is received. TOS_2_Command uses the same "TOS" code
 * with an equation selector and only an upper limit. The two classes therefore differ in both the
 * type of the second parameter and the number of send parameters.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
  internal class TOS_1_Command : SerialCommandBase
  {
    public TOS_1_Command()
      : base("TOS", 1, ',', false)
    {
      this.SendParams.Add(this.Send_ToleranceTypeValue = EnumCommandParameter<TOS_ToleranceTypeEnum>.Create(""));
      Send_ToleranceTypeValue.Min = TOS_ToleranceTypeEnum.COLOR_VALUE;
      Send_ToleranceTypeValue.Max = TOS_ToleranceTypeEnum.COLOR_EQUATION;

      // This parameter is bounded by TOS_ColorValueEnum from XYZ_X to WHITENESS_HUNTER; that enum
      // is what distinguishes it from the TOS_ColorEquationEnum used in TOS_2_Command.
      this.SendParams.Add(this.Send_ToleranceColorTypeValue = EnumCommandParameter<TOS_ColorValueEnum>.Create(""));
      Send_ToleranceColorTypeValue.Min = TOS_ColorValueEnum.XYZ_X;
      Send_ToleranceColorTypeValue.Max = TOS_ColorValueEnum.WHITENESS_HUNTER;

      // Each limit is sent as a pair, flag first and value second; upper comes before lower in
      // SendParams.
      this.SendParams.Add(this.Send_UpperLimitUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create(""));
      Send_UpperLimitUsePresence.Min = TOS_UsePresenceEnum.UNUSED;
      Send_UpperLimitUsePresence.Max = TOS_UsePresenceEnum.USE;
      this.SendParams.Add(this.Send_UpperLimitValue = IntCommandParameter.CreateFixedLength(3, ""));
      Send_UpperLimitValue.Min = 1;
      Send_UpperLimitValue.Max = 200;

      this.SendParams.Add(this.Send_LowerLimitUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create(""));
      Send_LowerLimitUsePresence.Min = TOS_UsePresenceEnum.UNUSED;
      Send_LowerLimitUsePresence.Max = TOS_UsePresenceEnum.USE;
      this.SendParams.Add(this.Send_LowerLimitValue = IntCommandParameter.CreateFixedLength(3, ""));
      Send_LowerLimitValue.Min = 1;
      Send_LowerLimitValue.Max = 200;

      // The response code is the only receive parameter.
      this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
    }

    public string Id { get { return "DefaultColorSpaceToleranceDataSet"; } }
    public string Info { get { return string.Empty; } }
    public ResponseCommandParameter Recv_ResponseCode { get; }

    public EnumCommandParameter<TOS_ToleranceTypeEnum> Send_ToleranceTypeValue { get; }
    public EnumCommandParameter<TOS_ColorValueEnum> Send_ToleranceColorTypeValue { get; }
    public EnumCommandParameter<TOS_UsePresenceEnum> Send_UpperLimitUsePresence { get; }
    public IntCommandParameter Send_UpperLimitValue { get; }
    public EnumCommandParameter<TOS_UsePresenceEnum> Send_LowerLimitUsePresence { get; }
    public IntCommandParameter Send_LowerLimitValue { get; }
  }
}
