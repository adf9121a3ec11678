/*
 * Builds a display version string from the executing assembly's version numbers.
 */
using System;
using System.Reflection;

namespace UI
{
    public class GetterAssemblyVersion
    {
        /// <summary>
        /// アセンブリバージョンを取得（バージョン表記と同じ形式）
        /// </summary>
        public static string GetFormattedAssemblyVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            if (assembly == null)
            {
                return string.Empty;
            }
            var version = assembly.GetName().Version;
            return $"{version.Major}.{version.Minor}{version.Build}.{version.Revision:0000}";
        }
    }
}
