/*
 * Defines a "TOR" serial command that sends a tolerance type and an equation selector. It receives
 * a response code, a use-presence flag and a single upper limit. Send and receive parameters are
 * created as enum- or integer-typed objects with Min and Max bounds. Each one is held in a
 * get-only property alongside its place in SendParams or RecvParams.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
  internal class TOR_2_Command : SerialCommandBase
  {
    public TOR_2_Command()
      : base("TOR", 1, ',', false)
    {
      // Enum bounds are given as named members, so the allowed range follows the numeric values of
      // COLOR_VALUE and COLOR_EQUATION in TOR_ToleranceTypeEnum.
      this.SendParams.Add(this.Send_ToleranceTypeValue = EnumCommandParameter<TOR_ToleranceTypeEnum>.Create(""));
      Send_ToleranceTypeValue.Min = TOR_ToleranceTypeEnum.COLOR_VALUE;
      Send_ToleranceTypeValue.Max = TOR_ToleranceTypeEnum.COLOR_EQUATION;

      this.SendParams.Add(this.Send_ToleranceColorTypeValue = EnumCommandParameter<TOR_EquationEnum>.Create(""));
      Send_ToleranceColorTypeValue.Min = TOR_EquationEnum.DE1976;
      Send_ToleranceColorTypeValue.Max = TOR_EquationEnum.DE_HUNTER;

      this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
      // After the response code, the flag comes before the value it governs.
      this.RecvParams.Add(this.Recv_UpperLimitUsePresence = EnumCommandParameter<TOR_UsePresenceEnum>.Create(""));
      Recv_UpperLimitUsePresence.Min = TOR_UsePresenceEnum.UNUSED;
      Recv_UpperLimitUsePresence.Max = TOR_UsePresenceEnum.USE;

      // The upper limit allows 1 to 200, which is narrower than the 999 that three digits could
      // hold.
      this.RecvParams.Add(this.Recv_UpperLimitValue = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_UpperLimitValue.Min = 1;
      Recv_UpperLimitValue.Max = 200;
    }

    public string Id { get { return "DefaultColorDifferenceToleranceDataRead"; } }
    public string Info { get { return string.Empty; } }
    public ResponseCommandParameter Recv_ResponseCode { get; }

    public EnumCommandParameter<TOR_ToleranceTypeEnum> Send_ToleranceTypeValue { get; }
    public EnumCommandParameter<TOR_EquationEnum> Send_ToleranceColorTypeValue { get; }

    public EnumCommandParameter<TOR_UsePresenceEnum> Recv_UpperLimitUsePresence { get; }
    public IntCommandParameter Recv_UpperLimitValue { get; }
  }
}
