/*
 * Checks the CM-5 colour-condition and default-tolerance view models against a simulated CM-5. The
 * test connects and loads, feeds the handler's settings to both view models, and changes one
 * illuminant, the CMC l factor and one tolerance row. It then applies through both view models and
 * the handler, reconnects and compares the results.
 */
using System;
using System.Linq;
using CM5Instrument;
using Control;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    /// <summary>The CM-5 tabs' view models against the simulated instrument (the tabs cannot run here).</summary>
    public class LegacySettingsTabTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test and calls Dispose after it, so every test
        /// gets its own simulated CM-5, released in Dispose.
        /// </summary>
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument(SimulatedInstrument.CM5);

        public void Dispose()
        {
            _instrument.Dispose();
        }

        private CM5InstrumentHandler ConnectAndLoad()
        {
            return ConnectAndLoad<CM5InstrumentHandler>("CM-5", ComPort(_instrument));
        }

        /// <summary>
        /// The colour and default tabs load the instrument's settings, and Apply writes the
        /// edited illuminant, parametric factor and tolerance, which are read back after
        /// reconnecting.
        /// </summary>
        [Fact]
        public void EditedColorAndToleranceSettingsAreReadBack()
        {
            var handler = ConnectAndLoad();
            var color = new InstColorSettingsViewModel_CM5(handler);
            var tolerance = new InstDefaultSettingsViewModel_CM5(handler);
            color.LoadColorConditionSettings(handler.InstSettingsData);
            tolerance.LoadDefaultSettings(handler.InstSettingsData);
            Assert.Equal(handler.InstSettingsData.Illuminant1, color.Illuminant1Table[color.SelectedIlluminant1Index.Value].ItemCode);
            Assert.False(color.IsModified() || tolerance.IsModified());

            // Steps to the next illuminant and wraps around: with 5 entries, index 4 gives (4 + 1)
            // % 5 = 0, so the selection changes whenever the table has two or more entries.
            color.SelectedIlluminant1Index.Value = (color.SelectedIlluminant1Index.Value + 1) % color.Illuminant1Table.Count;
            string illuminant = color.Illuminant1Table[color.SelectedIlluminant1Index.Value].ItemCode;
            // Flips between 2.0 and 1.0, so the value always differs from the loaded one; anything
            // other than 2.0 becomes 2.0.
            color.ParametricCMCl.Value = color.ParametricCMCl.Value == 2.0 ? 1.0 : 2.0;
            double cmcl = color.ParametricCMCl.Value;
            var row = tolerance.ToleranceDataTable.First();
            row.UpperLimit.Value = row.UpperLimit.Value + 0.5;
            row.IsUpperActive.Value = true;
            // Both view models hand their edits to the handler first; the handler's write and the
            // disconnect then let the reconnect read back what was written.
            color.ApplyColorConditionSettings();
            tolerance.ApplyDefaultSettings();
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect();

            var reloaded = ConnectAndLoad();
            Assert.Equal(illuminant, reloaded.InstSettingsData.Illuminant1);
            Assert.Equal(cmcl, reloaded.InstSettingsData.ParametricCMCl, 2);
            ToleranceTableCM5 readBack = reloaded.InstSettingsData.DefaultTolerance.Single(t => t.ItemCode == row.ItemCode);
            // The row still holds the edited limit, so its value is the expected one; doubles are
            // compared to two decimal places.
            Assert.Equal(row.UpperLimit.Value, readBack.UpperLimit, 2);
            Assert.True(readBack.IsUpperActive);
        }
    }
}
