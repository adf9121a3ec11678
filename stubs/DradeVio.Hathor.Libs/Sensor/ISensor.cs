// Stand-in for the vendor framework's instrument interface (DradeVio.Hathor.Libs.Sensor.ISensor).
using System;
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor
{
    /// <summary>A connected instrument: the calls made on it through this interface.</summary>
    public interface ISensor : IDisposable
    {
        ISensorInfo Info { get; }

        /// <summary>Instruments without user calibration or jobs keep these defaults, which refuse the call.</summary>
        void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            throw new NotSupportedException();
        }

        void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        void ClearJobInfo(in int jobNum)
        {
            throw new NotSupportedException();
        }

        void WriteJobHeader(in JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotSupportedException();
        }

        void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotSupportedException();
        }
    }
}
