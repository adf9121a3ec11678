/*
 * Declares two exception types, each with a parameterless constructor and one that passes a
 * message to the base Exception.
 */
using System;

namespace Control
{
    public class ApplySettingsException : Exception
    {
        public ApplySettingsException()
        { }

        public ApplySettingsException(string message) : base(message)
        { }
    }

    public class DeviceNotFoundException : Exception
    {
        public DeviceNotFoundException()
        { }

        public DeviceNotFoundException(string message) : base(message)
        { }
    }
}
