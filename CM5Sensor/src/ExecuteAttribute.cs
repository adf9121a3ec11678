
/*
 * Hooks each decorated method call through MethodDecorator.Fody. The base class gets the call's
 * instance, method and arguments with a new Guid, runs its check on entry, and calls Terminate
 * whether the method returns or throws.
 */
using MethodDecorator.Fody.Interfaces;


using System;
using System.Reflection;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Atrributes;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// ログ挿入処理
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]//メソッド用属性
    public class ExecuteAttribute : ExecuteAttributeBase, IMethodDecorator
    {
        public void Init(object instance, MethodBase method, object[] args)
        {
            // A new Guid is made for every call, so each call gets its own id.
            base.SetInitParameters(instance, method, args, Guid.NewGuid());
        }

        //メソッド処理の前に挿入
        public void OnEntry()
        {
            base.DoExecuteCheck();
        }

        //例外発生時に挿入
        public void OnException(Exception exception)
        {
            // The exception itself is not used here; a failed call ends the same way as a normal
            // exit.
            base.Terminate();
        }

        //メソッド処理の後に挿入
        public void OnExit()
        {
            base.Terminate();
        }
    }
}
