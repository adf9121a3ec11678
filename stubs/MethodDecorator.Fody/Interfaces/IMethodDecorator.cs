// Stand-in for MethodDecorator.Fody.Interfaces.IMethodDecorator: the calls a method decorator receives.
using System;
using System.Reflection;

namespace MethodDecorator.Fody.Interfaces
{
    public interface IMethodDecorator
    {
        void Init(object instance, MethodBase method, object[] args);

        void OnEntry();

        void OnExit();

        void OnException(Exception exception);
    }
}
