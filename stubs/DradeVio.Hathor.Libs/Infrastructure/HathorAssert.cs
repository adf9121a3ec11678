// Stand-in for the vendor framework's assertion helper (DradeVio.Hathor.Libs.Infrastructure.HathorAssert).
using System;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Reports a failed condition to the action the program set; does nothing while it holds.</summary>
    public static class HathorAssert
    {
        private static Action<string> _assertAction;

        public static void SetAsserAction(Action<string> action)
        {
            _assertAction = action;
        }

        public static void Assert(bool condition)
        {
            Assert2(condition, "Assertion failed");
        }

        public static void Assert(bool condition, string message)
        {
            Assert2(condition, message);
        }

        public static void Assert2(bool condition, string message, string method)
        {
            Assert2(condition, $"{message} [{method}]");
        }

        public static void Assert2(bool condition, string message, string method, string file, int line)
        {
            Assert2(condition, $"{message} [{method}] {file}({line})");
        }

        public static void Assert2(bool condition, string message)
        {
            if (!condition)
            {
                TheLogger.Error(message);
                _assertAction?.Invoke(message);
            }
        }
    }
}
