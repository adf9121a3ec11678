/*
 * Defines the "PCR" serial command, which sends no parameters and receives a response code
 * followed by eight integer values. Each value is a fixed-length, three-character parameter
 * bounded to 1–999. The constructor builds RecvParams in a fixed sequence and keeps a typed
 * property for every entry, so callers reach each received value by name rather than by list
 * index. PCS_Command carries the same eight values in its send list.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
  internal class PCR_Command : SerialCommandBase
  {
    public PCR_Command()
     : base("PCR", 1, ',', false)
    {
      // Each Add both stores the new parameter in a get-only property and appends that same object
      // to RecvParams, because a C# assignment expression yields the assigned reference. The
      // response code is appended first, ahead of the eight values.
      this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
      this.RecvParams.Add(this.Recv_ToleranceCMCParaml = IntCommandParameter.CreateFixedLength(3, ""));
      // The bounds run from 1 to 999, which is the largest number with three digits and so matches
      // the fixed length of 3 passed to the factory; Min excludes zero. Every other value here
      // gets the same range.
      Recv_ToleranceCMCParaml.Min = 1;
      Recv_ToleranceCMCParaml.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceCMCParamc = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceCMCParamc.Min = 1;
      Recv_ToleranceCMCParamc.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE1994Paraml = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE1994Paraml.Min = 1;
      Recv_ToleranceE1994Paraml.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE1994Paramc = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE1994Paramc.Min = 1;
      Recv_ToleranceE1994Paramc.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE1994Paramh = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE1994Paramh.Min = 1;
      Recv_ToleranceE1994Paramh.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE2000Paraml = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE2000Paraml.Min = 1;
      Recv_ToleranceE2000Paraml.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE2000Paramc = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE2000Paramc.Min = 1;
      Recv_ToleranceE2000Paramc.Max = 999;
      this.RecvParams.Add(this.Recv_ToleranceE2000Paramh = IntCommandParameter.CreateFixedLength(3, ""));
      Recv_ToleranceE2000Paramh.Min = 1;
      Recv_ToleranceE2000Paramh.Max = 999;
    }

    public string Id { get { return "ParametricCoefficientOfColorEquationRead"; } }
    public string Info { get { return string.Empty; } }
    /// <summary>
    /// Get-only auto-properties can be assigned only in the constructor, so each property keeps
    /// pointing at the object held in RecvParams for the life of the command.
    /// </summary>
    public ResponseCommandParameter Recv_ResponseCode { get; }
    public IntCommandParameter Recv_ToleranceCMCParaml { get; }
    public IntCommandParameter Recv_ToleranceCMCParamc { get; }
    public IntCommandParameter Recv_ToleranceE1994Paraml { get; }
    public IntCommandParameter Recv_ToleranceE1994Paramc { get; }
    public IntCommandParameter Recv_ToleranceE1994Paramh { get; }
    public IntCommandParameter Recv_ToleranceE2000Paraml { get; }
    public IntCommandParameter Recv_ToleranceE2000Paramc { get; }
    public IntCommandParameter Recv_ToleranceE2000Paramh { get; }

  }
}
