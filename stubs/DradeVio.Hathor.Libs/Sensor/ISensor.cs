// Stand-in for the vendor framework's instrument interface (DradeVio.Hathor.Libs.Sensor.ISensor).
using System;
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>A connected instrument: the calls made on it through this interface.</summary>
    public interface ISensor : IDisposable
    {
        void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data);

        void ReadJobInfo(in int jobNum, out JobInfo jobInfo);

        void ClearJobInfo(in int jobNum);

        void WriteJobHeader(in JobInfo jobInfo);

        void WriteJobStep(int jobNum, in IJobStep step);

        void WriteJobImage(int jobNum, in JobImage image);
    }
}
