/*
 * Defines three serial commands that write one target's data to the sensor. The first, under the
 * "TDS,1" header, sends a target number, measurement conditions, a timestamp and a comment. The
 * other two both use the "TDS,2" header: one sends 39 spectral values and the other sends
 * colorimetric values. Each constructor adds the outgoing parameters to SendParams in a fixed
 * order and gives most of them Min and Max bounds. It also adds a response code to RecvParams. The
 * public properties hold the same parameter objects that were added to those lists, so a caller
 * works on the list entries directly.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Sends a target's number, measurement conditions, timestamp and comment.
    /// </summary>
    internal class TDS_Property_Command : SerialCommandBase
    {
        public TDS_Property_Command()
            : base("TDS,1", 1, ',')
        {
            // The response code is the only entry this constructor adds to RecvParams, so every
            // other parameter here is outgoing.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The target number is created with length 5 and bounded to 1..1000, the same range
            // used by the other target-number commands.
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5, ""));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;
            // These bounds are enum members, so adding or reordering members in the enum changes
            // which values fall between Min and Max.
            SendParams.Add(Send_MeasCondMode = EnumCommandParameter<TDS_MeasCondModeEnum>.Create(""));
            Send_MeasCondMode.Min = TDS_MeasCondModeEnum.REFLECTANCE;
            Send_MeasCondMode.Max = TDS_MeasCondModeEnum.TRANSMITTANCE_LIQUID;
            SendParams.Add(Send_MeasCondArea = EnumCommandParameter<TDS_MeasCondAreaEnum>.Create(""));
            Send_MeasCondArea.Min = TDS_MeasCondAreaEnum.LAV;
            Send_MeasCondArea.Max = TDS_MeasCondAreaEnum.SAV;
            SendParams.Add(Send_SpecularComponent = EnumCommandParameter<TDS_SpecularComponentEnum>.Create(""));
            Send_SpecularComponent.Min = TDS_SpecularComponentEnum.SCI;
            Send_SpecularComponent.Max = TDS_SpecularComponentEnum.SCE;
            SendParams.Add(Send_DataAttr = EnumCommandParameter<TDS_DataAttrEnum>.Create(""));
            Send_DataAttr.Min = TDS_DataAttrEnum.REFLECTIVITY;
            Send_DataAttr.Max = TDS_DataAttrEnum.COLORIMETRIC;
            // The timestamp is split into six numeric fields, added from year down to second. Year
            // has length 4 and a range of 2000..2050, and the rest have length 2, for example
            // 0..23 for hours.
            SendParams.Add(Send_Year = IntCommandParameter.CreateFixedLength(4, ""));
            Send_Year.Min = 2000;
            Send_Year.Max = 2050;
            SendParams.Add(Send_Month = IntCommandParameter.CreateFixedLength(2, ""));
            Send_Month.Min = 1;
            Send_Month.Max = 12;
            SendParams.Add(Send_Day = IntCommandParameter.CreateFixedLength(2, ""));
            Send_Day.Min = 1;
            Send_Day.Max = 31;
            SendParams.Add(Send_Hour = IntCommandParameter.CreateFixedLength(2, ""));
            Send_Hour.Min = 0;
            Send_Hour.Max = 23;
            SendParams.Add(Send_Minute = IntCommandParameter.CreateFixedLength(2, ""));
            Send_Minute.Min = 0;
            Send_Minute.Max = 59;
            SendParams.Add(Send_Second = IntCommandParameter.CreateFixedLength(2, ""));
            Send_Second.Min = 0;
            Send_Second.Max = 59;
            // The comment is added last and has no Min or Max set.
            SendParams.Add(Send_Comment = new StringCommandParameter(20));
        }

        /// <summary>
        /// Spectrum and colorimetric commands share the "TDS,2" header, so this Id string is what
        /// tells the three TDS commands apart.
        /// </summary>
        public string Id { get { return "TargetDataSet"; } }

        public string Info { get { return string.Empty; } }

        //出力されるパラメータ↓
        public ResponseCommandParameter Recv_ResponseCode { get; }

        //入力されるパラメータ↓
        public IntCommandParameter Send_TargetNo { get; }

        public EnumCommandParameter<TDS_MeasCondModeEnum> Send_MeasCondMode { get; }

        public EnumCommandParameter<TDS_MeasCondAreaEnum> Send_MeasCondArea { get; }

        public EnumCommandParameter<TDS_SpecularComponentEnum> Send_SpecularComponent { get; }

        public EnumCommandParameter<TDS_DataAttrEnum> Send_DataAttr { get; }

        public IntCommandParameter Send_Year { get; }

        public IntCommandParameter Send_Month { get; }

        public IntCommandParameter Send_Day { get; }

        public IntCommandParameter Send_Hour { get; }

        public IntCommandParameter Send_Minute { get; }

        public IntCommandParameter Send_Second { get; }

        public StringCommandParameter Send_Comment { get; }

    }

    /// <summary>
    /// Sends 39 spectral values under the "TDS,2" header.
    /// </summary>
    internal class TDS_Spectrum_Commnad : SerialCommandBase
    {
        public TDS_Spectrum_Commnad()
            : base("TDS,2", 1, ',')
        {
            // The array is sized to match the loop range of 39. Each element is stored here and
            // also appended to SendParams, so array index i is the i-th send parameter this
            // constructor adds.
            Send_ReflectanceData = new PoweredFloatCommandParameter[39];
            foreach (int i in Enumerable.Range(0, 39))
            {
                // Every value gets the same constructor arguments and the same -2..300 bounds.
                SendParams.Add(Send_ReflectanceData[i]
                    = new PoweredFloatCommandParameter(5, 2, "")
                    {
                        Min = -2,
                        Max = 300,
                    });
            }
            // Here the response code is added after the loop. It goes to RecvParams, which is
            // separate from SendParams, so this placement does not shift the order of the 39
            // outgoing values.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "TargetReflectanceDataSet"; } }

        public string Info { get { return string.Empty; } }


        //入力されるパラメータ↓
        public PoweredFloatCommandParameter[] Send_ReflectanceData { get; }

        //出力されるパラメータ↓
        public ResponseCommandParameter Recv_ResponseCode { get; }
    }

    /// <summary>
    /// Sends colour values for two lights under the same "TDS,2" header as the spectrum command.
    /// </summary>
    internal class TDS_Colorimetric_Command : SerialCommandBase
    {
        public TDS_Colorimetric_Command()
            : base("TDS,2", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The colour space is the first outgoing field, ahead of the six colour values.
            SendParams.Add(Send_DispCondColorSpace = EnumCommandParameter<TDS_DispCondColorSpaceEnum>.Create(""));
            Send_DispCondColorSpace.Min = TDS_DispCondColorSpaceEnum.LAB;
            Send_DispCondColorSpace.Max = TDS_DispCondColorSpaceEnum.XYZ;
            // Value 1 of each light is bounded 0..30000, while values 2 and 3 allow -30000..30000.
            // A length of 6 leaves room for the sign, as in "-30000".
            SendParams.Add(Send_Light1ColorValue1 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light1ColorValue1.Min = 0;
            Send_Light1ColorValue1.Max = 30000;
            SendParams.Add(Send_Light1ColorValue2 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light1ColorValue2.Min = -30000;
            Send_Light1ColorValue2.Max = 30000;
            SendParams.Add(Send_Light1ColorValue3 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light1ColorValue3.Min = -30000;
            Send_Light1ColorValue3.Max = 30000;
            // The second light repeats the first light's three bounds, in the same order.
            SendParams.Add(Send_Light2ColorValue1 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light2ColorValue1.Min = 0;
            Send_Light2ColorValue1.Max = 30000;
            SendParams.Add(Send_Light2ColorValue2 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light2ColorValue2.Min = -30000;
            Send_Light2ColorValue2.Max = 30000;
            SendParams.Add(Send_Light2ColorValue3 = IntCommandParameter.CreateFixedLength(6, ""));
            Send_Light2ColorValue3.Min = -30000;
            Send_Light2ColorValue3.Max = 30000;
            // The observer field is added after both lights' values.
            SendParams.Add(Send_DispCondObs = EnumCommandParameter<TDS_DispCondObsEnum>.Create(""));
            Send_DispCondObs.Min = TDS_DispCondObsEnum.ANGLE2;
            Send_DispCondObs.Max = TDS_DispCondObsEnum.ANGLE10;
            SendParams.Add(Send_DispCondIll1 = EnumCommandParameter<TDS_DispCondIllEnum>.Create(""));
            Send_DispCondIll1.Min = TDS_DispCondIllEnum.A;
            Send_DispCondIll1.Max = TDS_DispCondIllEnum.ID65;
            // The second illuminant uses the same enum as the first, but its lower bound is NONE
            // where the first starts at A.
            SendParams.Add(Send_DispCondIll2 = EnumCommandParameter<TDS_DispCondIllEnum>.Create(""));
            Send_DispCondIll2.Min = TDS_DispCondIllEnum.NONE;
            Send_DispCondIll2.Max = TDS_DispCondIllEnum.ID65;
        }

        public string Id { get { return "TargetColorValueDataSet"; } }

        public string Info { get { return string.Empty; } }

        //出力されるパラメータ↓
        public ResponseCommandParameter Recv_ResponseCode { get; }

        //入力されるパラメータ↓
        public EnumCommandParameter<TDS_DispCondColorSpaceEnum> Send_DispCondColorSpace { get; }

        public IntCommandParameter Send_Light1ColorValue1 { get; }

        public IntCommandParameter Send_Light1ColorValue2 { get; }

        public IntCommandParameter Send_Light1ColorValue3 { get; }

        public IntCommandParameter Send_Light2ColorValue1 { get; }

        public IntCommandParameter Send_Light2ColorValue2 { get; }

        public IntCommandParameter Send_Light2ColorValue3 { get; }

        public EnumCommandParameter<TDS_DispCondObsEnum> Send_DispCondObs { get; }

        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll1 { get; }

        public EnumCommandParameter<TDS_DispCondIllEnum> Send_DispCondIll2 { get; }
    }
}
