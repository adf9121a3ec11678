// Stand-in for the vendor framework's sensor-call decorator base (DradeVio.Hathor.Libs.Sensor.Atrributes.ExecuteAttributeBase).
// No weaving runs here, so the attribute only marks the sensor calls; when called it logs the call's start and end.
using System;
using System.Reflection;
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Libs.Sensor.Atrributes
{
    public abstract class ExecuteAttributeBase : Attribute
    {
        public enum PermissionInRemoteModeEnum
        {
            NotPermitted,
            Permitted,
            ONLY_VALID,
        }

        public enum PriorityEnum
        {
            Normal,
            Ignored,
        }

        private MethodBase _method;
        private Guid _callId;

        public PermissionInRemoteModeEnum PermissionInRemoteMode { get; set; }

        public PriorityEnum Priority { get; set; }

        protected void SetInitParameters(object instance, MethodBase method, object[] args, Guid callId)
        {
            _method = method;
            _callId = callId;
        }

        protected void DoExecuteCheck()
        {
            TheLogger.Info(string.Format("Start {0} ({1})", _method?.Name, _callId));
        }

        protected void Terminate()
        {
            TheLogger.Info(string.Format("End {0} ({1})", _method?.Name, _callId));
        }
    }
}
