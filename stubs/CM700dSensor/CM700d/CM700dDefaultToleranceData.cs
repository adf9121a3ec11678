// Stand-in for the CM-700d driver's default tolerance record (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dDefaultToleranceData).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Default tolerance of one default area under one measurement mode: the limits of the three
    /// colour axes (A, B, C), ΔE and the colour index, for each of the two illuminants.
    /// </summary>
    public struct CM700dDefaultToleranceData
    {
        public DefaultToleranceDefaultAreaEnum DefaultArea { get; set; }
        public DefaultToleranceMeasCondModeEnum MeasCondMode { get; set; }
        public DefaultToleranceKindofLimitValueEnum KindofLimitValue { get; set; }
        public DefaultToleranceColorSpaceEnum ColorSpace { get; set; }
        public DefaultToleranceEquationEnum Equation { get; set; }
        public DefaultToleranceTargetIndexEnum TargetIndex { get; set; }
        public double ParametricCMCl { get; set; }
        public double ParametricCMCc { get; set; }
        public double ParametricE94l { get; set; }
        public double ParametricE94c { get; set; }
        public double ParametricE94h { get; set; }
        public double ParametricE00l { get; set; }
        public double ParametricE00c { get; set; }
        public double ParametricE00h { get; set; }
        public double Illum1PosDeltaAValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1PosDeltaAUsePresence { get; set; }
        public double Illum1NegDeltaAValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1NegDeltaAUsePresence { get; set; }
        public double Illum1PosDeltaBValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1PosDeltaBUsePresence { get; set; }
        public double Illum1NegDeltaBValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1NegDeltaBUsePresence { get; set; }
        public double Illum1PosDeltaCValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1PosDeltaCUsePresence { get; set; }
        public double Illum1NegDeltaCValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1NegDeltaCUsePresence { get; set; }
        public double Illum1DeltaEValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1DeltaEUsePresence { get; set; }
        public double Illum1PosDeltaIValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1PosDeltaIUsePresence { get; set; }
        public double Illum1NegDeltaIValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum1NegDeltaIUsePresence { get; set; }
        public double Illum2PosDeltaAValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2PosDeltaAUsePresence { get; set; }
        public double Illum2NegDeltaAValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2NegDeltaAUsePresence { get; set; }
        public double Illum2PosDeltaBValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2PosDeltaBUsePresence { get; set; }
        public double Illum2NegDeltaBValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2NegDeltaBUsePresence { get; set; }
        public double Illum2PosDeltaCValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2PosDeltaCUsePresence { get; set; }
        public double Illum2NegDeltaCValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2NegDeltaCUsePresence { get; set; }
        public double Illum2DeltaEValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2DeltaEUsePresence { get; set; }
        public double Illum2PosDeltaIValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2PosDeltaIUsePresence { get; set; }
        public double Illum2NegDeltaIValue { get; set; }
        public DefaultToleranceUsePresenceEnum Illum2NegDeltaIUsePresence { get; set; }
    }
}
