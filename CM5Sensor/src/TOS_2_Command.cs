/*
 * Defines a "TOS" serial command that sends a tolerance type, an equation selector from DE1976 to
 * DE_HUNTER, and one upper limit. The limit is a use-presence flag paired with a three-character
 * value from 1 to 200. Only a response code is received. It shares the "TOS" code with
 * TOS_1_Command but has no lower-limit pair, so its SendParams holds four entries instead of six.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
  internal class TOS_2_Command : SerialCommandBase
  {
      public TOS_2_Command(): base("TOS", 1, ',', false)
      {
          this.SendParams.Add(this.Send_ToleranceTypeValue = EnumCommandParameter<TOS_ToleranceTypeEnum>.Create(""));
          Send_ToleranceTypeValue.Min = TOS_ToleranceTypeEnum.COLOR_VALUE;
          Send_ToleranceTypeValue.Max = TOS_ToleranceTypeEnum.COLOR_EQUATION;

          // The second parameter is typed TOS_ColorEquationEnum, while TOS_1_Command uses a
          // color-value enum in the same position.
          this.SendParams.Add(this.Send_ToleranceColorTypeValue = EnumCommandParameter<TOS_ColorEquationEnum>.Create(""));
          Send_ToleranceColorTypeValue.Min = TOS_ColorEquationEnum.DE1976;
          Send_ToleranceColorTypeValue.Max = TOS_ColorEquationEnum.DE_HUNTER;

          // The flag is appended before its value, and no lower-limit pair follows.
          this.SendParams.Add(this.Send_UpperLimitUsePresence = EnumCommandParameter<TOS_UsePresenceEnum>.Create(""));
          Send_UpperLimitUsePresence.Min = TOS_UsePresenceEnum.UNUSED;
          Send_UpperLimitUsePresence.Max = TOS_UsePresenceEnum.USE;
          this.SendParams.Add(this.Send_UpperLimitValue = IntCommandParameter.CreateFixedLength(3, ""));
          Send_UpperLimitValue.Min = 1;
          Send_UpperLimitValue.Max = 200;
          
      // As in the other commands, the response code is the only receive parameter.
      this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
    }

    public string Id { get { return "DefaultColorDifferenceToleranceDataSet"; } }
    public string Info { get { return string.Empty; } }
    public ResponseCommandParameter Recv_ResponseCode { get; }

    public EnumCommandParameter<TOS_ToleranceTypeEnum> Send_ToleranceTypeValue { get; }
    public EnumCommandParameter<TOS_ColorEquationEnum> Send_ToleranceColorTypeValue { get; }
    public EnumCommandParameter<TOS_UsePresenceEnum> Send_UpperLimitUsePresence { get; }
    public IntCommandParameter Send_UpperLimitValue { get; }
  }
}
