/*
 * Implements the ISensor members explicitly; each one passes its arguments unchanged to a
 * same-named method of the class. A parameterless RemoteMeasureTask calls the overload that takes
 * a cancellation token, passing the token of _remoteCts.
 */
using System;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using MethodDecorator.Fody.Interfaces;
using Newtonsoft.Json.Linq;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, System.IDisposable
    {
        /// <summary>
        /// The state of one calibration as the demo instruments report it.
        /// </summary>
        public enum CalibrationStatusConvert
        {
            /// <summary>
            /// The values are fixed explicitly, so raw integers 0, 1 and 2 cast to these three
            /// states.
            /// </summary>
            NEVER = 0,
            SUCCESS = 1,
            FAIL = 2,
        }

        #region ISensor Member

        /// <summary>
        /// Explicit implementations can only be called through an ISensor reference; the in
        /// modifiers pass read-only references to the forwarded methods.
        /// </summary>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            SetUserCalibrationData(condition, userCalId, data);
        }

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            ReadJobInfo(jobNum, out jobInfo);
        }

        void ISensor.ClearJobInfo(in int jobNum)
        {
            ClearJobInfo(jobNum);
        }

        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            WriteJobHeader(jobInfo);
        }

        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            WriteJobStep(jobNum, step);
        }

        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            WriteJobImage(jobNum, image);
        }

        #endregion

        /// <summary>
        /// Reads _remoteCts.Token when it runs, so it uses whichever token source the field holds
        /// at that moment.
        /// </summary>
        private void RemoteMeasureTask()
        {
            RemoteMeasureTask(_remoteCts.Token);
        }
    }
}
