/*
 * Program entry point: registers a logger that writes to log4net and debug output, logs start and
 * end with the assembly version, sets the assert action, then runs the WPF application with a main
 * window wired to an InstrumentHandler.
 */
using Control;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Specific.Log4NetLogger;
using System;
using System.Windows;
using UI;

namespace ConfigTool
{
    static class ConfigTool
    {
        [STAThread]
        static void Main()
        {
            var loggerAggregate = new LoggerAggregate();
            loggerAggregate.Append(new Log4NetLogger("log4net.config.xml", false));
            loggerAggregate.Append(new DebugOutputLogger());
            TheLogger.Register(loggerAggregate);

            string assemblyVersion = UI.GetterAssemblyVersion.GetFormattedAssemblyVersion();
            TheLogger.Info($"CM-CT1 Start [{assemblyVersion}]");
            HathorAssert.SetAsserAction(Ct1Assert.Ct1AsserAction);

            var app = new UI.App();

            var mv = new MainWindow(
                new MainWindowViewModel(
                    new InstrumentHandler()
                )
            );

            // Run blocks until the application shuts down, so the window position is saved only
            // after the window has closed.
            app.Run(mv);

            // --------------------------------
            // 画面の終了時に、
            // 設定ファイルに現在の表示位置絵を保存する
            // --------------------------------
            mv.SaveWindowPosition();
            TheLogger.Info($"CM-CT1 End [{assemblyVersion}]");
        }

    }
}
