/*
 * Defines the "PCS" serial command, which sends the same eight integer values that PCR_Command
 * receives and gets back only a response code. Each sent value is a fixed-length, three-character
 * parameter bounded to 1–999. The constructor fills SendParams in a fixed sequence before adding
 * the single receive parameter. It exposes every parameter through a get-only property so callers
 * set each value by name before the command is used.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
  internal class PCS_Command : SerialCommandBase
  {
    public PCS_Command()
     : base("PCS", 1, ',', false)
    {
      // The assignment inside Add stores the parameter in its property and appends the same object
      // to SendParams, so a value set through the property is the one held in the list.
      this.SendParams.Add(this.Send_ToleranceCMCParaml = IntCommandParameter.CreateFixedLength(3, ""));
      // 1 to 999 covers every positive value with three digits, matching the fixed length of 3;
      // zero is below Min. The seven values that follow repeat this range.
      Send_ToleranceCMCParaml.Min = 1;
      Send_ToleranceCMCParaml.Max = 999;
      this.SendParams.Add(this.Send_ToleranceCMCParamc = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceCMCParamc.Min = 1;
      Send_ToleranceCMCParamc.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE1994Paraml = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE1994Paraml.Min = 1;
      Send_ToleranceE1994Paraml.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE1994Paramc = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE1994Paramc.Min = 1;
      Send_ToleranceE1994Paramc.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE1994Paramh = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE1994Paramh.Min = 1;
      Send_ToleranceE1994Paramh.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE2000Paraml = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE2000Paraml.Min = 1;
      Send_ToleranceE2000Paraml.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE2000Paramc = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE2000Paramc.Min = 1;
      Send_ToleranceE2000Paramc.Max = 999;
      this.SendParams.Add(this.Send_ToleranceE2000Paramh = IntCommandParameter.CreateFixedLength(3, ""));
      Send_ToleranceE2000Paramh.Min = 1;
      Send_ToleranceE2000Paramh.Max = 999;

      // The response code is the only receive parameter; the eight values travel in the send
      // direction only.
      this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
    }

    public string Id { get { return "ParametricCoefficientOfColorEquationSet"; } }
    public string Info { get { return string.Empty; } }
    /// <summary>
    /// These properties are get-only, so the parameter objects are fixed at construction. Callers
    /// change their contents, not which object is referenced.
    /// </summary>
    public ResponseCommandParameter Recv_ResponseCode { get; }
    public IntCommandParameter Send_ToleranceCMCParaml { get; }
    public IntCommandParameter Send_ToleranceCMCParamc { get; }
    public IntCommandParameter Send_ToleranceE1994Paraml { get; }
    public IntCommandParameter Send_ToleranceE1994Paramc { get; }
    public IntCommandParameter Send_ToleranceE1994Paramh { get; }
    public IntCommandParameter Send_ToleranceE2000Paraml { get; }
    public IntCommandParameter Send_ToleranceE2000Paramc { get; }
    public IntCommandParameter Send_ToleranceE2000Paramh { get; }

  }
}
