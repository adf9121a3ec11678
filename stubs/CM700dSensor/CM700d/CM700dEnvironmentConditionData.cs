// Stand-in for the CM-700d driver's measurement/display condition record (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dEnvironmentConditionData).
namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    /// <summary>One of the instrument's eight measurement and display conditions.</summary>
    public class CM700dEnvironmentConditionData
    {
        public CM700dEnvironmentConditionData(
            EnvironmentCondition_KeyNumberEnum number,
            EnvironmentCondition_MeasCondModeEnum measCondMode,
            double measWaitTime,
            int measAutoAveTimes,
            int measManualAveTimes,
            EnvironmentCondition_ObserverEnum observer,
            EnvironmentCondition_IlluminantEnum illuminant1,
            EnvironmentCondition_IlluminantEnum illuminant2,
            int dispCondType,
            EnvironmentCondition_ColorSpaceEnum colorSpace,
            EnvironmentCondition_DispCondEquationEnum equation,
            EnvironmentCondition_DispCondColorIndexEnum dispCondColorIndex)
        {
            Number = number;
            MeasCondMode = measCondMode;
            MeasWaitTime = measWaitTime;
            MeasAutoAveTimes = measAutoAveTimes;
            MeasManualAveTimes = measManualAveTimes;
            Observer = observer;
            Illuminant1 = illuminant1;
            Illuminant2 = illuminant2;
            DispCondType = dispCondType;
            ColorSpace = colorSpace;
            Equation = equation;
            DispCondColorIndex = dispCondColorIndex;
        }

        public EnvironmentCondition_KeyNumberEnum Number { get; }

        public EnvironmentCondition_MeasCondModeEnum MeasCondMode { get; }

        public double MeasWaitTime { get; }

        public int MeasAutoAveTimes { get; }

        public int MeasManualAveTimes { get; }

        public EnvironmentCondition_ObserverEnum Observer { get; }

        public EnvironmentCondition_IlluminantEnum Illuminant1 { get; }

        public EnvironmentCondition_IlluminantEnum Illuminant2 { get; }

        /// <summary>Sum of the EnvironmentCondition_DispCondType flags shown.</summary>
        public int DispCondType { get; }

        public EnvironmentCondition_ColorSpaceEnum ColorSpace { get; }

        public EnvironmentCondition_DispCondEquationEnum Equation { get; }

        public EnvironmentCondition_DispCondColorIndexEnum DispCondColorIndex { get; }
    }
}
