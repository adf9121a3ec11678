/*
 * Carries eight parametric tolerance coefficients: l and c for CMC, and l, c and h for each of
 * E1994 and E2000. It converts them between the CM5 serial command form and the double form used
 * elsewhere. The internal constructor reads them from a received PCR_Command and divides each raw
 * integer by 100. SetPCSCommand builds a new PCS_Command by multiplying each value by 100 and
 * rounding. A value of 150 from the device therefore reads as 1.5 and is sent back as 150.
 */
using System;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public class CM5ParametricCoefficientData
    {
        /// <summary>
        /// Lets callers supply the eight coefficients directly in the scaled form; no range check
        /// is applied, and the values are only multiplied by 100 when SetPCSCommand is called.
        /// </summary>
        public CM5ParametricCoefficientData(
            double parametricCMCl, 
            double parametricCMCc, 
            double parametricE1994l, 
            double parametricE1994c,
            double parametricE1994h, 
            double parametricE2000l, 
            double parametricE2000c, 
            double parametricE2000h)
        {
            ParametricCMCl = parametricCMCl;
            ParametricCMCc = parametricCMCc;
            ParametricE1994l = parametricE1994l;
            ParametricE1994c = parametricE1994c;
            ParametricE1994h = parametricE1994h;
            ParametricE2000l = parametricE2000l;
            ParametricE2000c = parametricE2000c;
            ParametricE2000h = parametricE2000h;
        }

        internal CM5ParametricCoefficientData(PCR_Command pcrcommand)
        {
            ParametricCMCl = SetParametricPCR((int)pcrcommand.Recv_ToleranceCMCParaml.Value);
            ParametricCMCc = SetParametricPCR((int)pcrcommand.Recv_ToleranceCMCParamc.Value);
            ParametricE1994l = SetParametricPCR((int)pcrcommand.Recv_ToleranceE1994Paraml.Value);
            ParametricE1994c = SetParametricPCR((int)pcrcommand.Recv_ToleranceE1994Paramc.Value);
            ParametricE1994h = SetParametricPCR((int)pcrcommand.Recv_ToleranceE1994Paramh.Value);
            ParametricE2000l = SetParametricPCR((int)pcrcommand.Recv_ToleranceE2000Paraml.Value);
            ParametricE2000c = SetParametricPCR((int)pcrcommand.Recv_ToleranceE2000Paramc.Value);
            ParametricE2000h = SetParametricPCR((int)pcrcommand.Recv_ToleranceE2000Paramh.Value);
        }

        public double ParametricCMCl { get; }
        public double ParametricCMCc { get; }
        public double ParametricE1994l { get; }
        public double ParametricE1994c { get; }
        public double ParametricE1994h { get; }
        public double ParametricE2000l { get; }
        public double ParametricE2000c { get; }
        public double ParametricE2000h { get; }

        /// <summary>
        /// Creates a fresh command on each call and leaves the coefficients unchanged, so two calls
        /// give two commands with the same values.
        /// </summary>
        internal PCS_Command SetPCSCommand()
        {
            var command = new PCS_Command();
            // Math.Round in SetParametricPCS rounds halves to even by default, so 0.125, which
            // becomes exactly 12.5, is sent as 12, not 13.
            command.Send_ToleranceCMCParaml.Value = (int)SetParametricPCS(ParametricCMCl);
            command.Send_ToleranceCMCParamc.Value = (int)SetParametricPCS(ParametricCMCc);
            command.Send_ToleranceE1994Paraml.Value = (int)SetParametricPCS(ParametricE1994l);
            command.Send_ToleranceE1994Paramc.Value = (int)SetParametricPCS(ParametricE1994c);
            command.Send_ToleranceE1994Paramh.Value = (int)SetParametricPCS(ParametricE1994h);
            command.Send_ToleranceE2000Paraml.Value = (int)SetParametricPCS(ParametricE2000l);
            command.Send_ToleranceE2000Paramc.Value = (int)SetParametricPCS(ParametricE2000c);
            command.Send_ToleranceE2000Paramh.Value = (int)SetParametricPCS(ParametricE2000h);
            return command;
        }

        // Hathorに対する値 = CM5から受け取った値　/ 100
        private double SetParametricPCR(int parametric)
        {
            // Example: a received 125 gives 1.25, and a negative raw value keeps its sign, so -50
            // gives -0.5.
            return (double)parametric / 100d;
        }

        // CM5に対する値 = Hathorから受け取った値 * 100
        private int SetParametricPCS(double parametric)
        {
            // The value is rounded to the nearest integer, so precision beyond two decimals is
            // lost: 1.237 gives 124, and a value that is not exactly representable, such as 1.15,
            // gives 115.
            return (int)Math.Round(parametric * 100d);
        }
    }
}
