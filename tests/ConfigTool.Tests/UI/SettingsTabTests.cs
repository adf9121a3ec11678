using System.Collections.Generic;
using System.Linq;
using Control;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    /// <summary>
    /// The settings tabs cannot run here (WPF); these go through the 001 calls the tabs make,
    /// in the form the tabs make them.
    /// </summary>
    [Collection("InstrumentSdk")]
    public class SettingsTabTests
    {
        /// <summary>
        /// The default tab shows the instrument's tolerance items (the SCI ones where the
        /// instrument sets SCI/SCE); Apply hands the edited item, its modified flag and the
        /// selected tolerances to the handler, which writes the flagged item to the instrument.
        /// </summary>
        [Theory]
        [InlineData("CM-26d", 3001)]
        [InlineData("CM-25cG", 3002)]
        public void DefaultTabWritesTheEditedToleranceToTheInstrument(string model, int serial)
        {
            var handler = ConnectListed(model, serial);
            bool scie = handler.CapabilityofSettingFunctionList.Contains(FunctionID.FUNCID_COND_SCIE);
            List<ToleranceTable> tables = scie ? handler.InstSettingsData.SCIDefaultTorerance1 : handler.InstSettingsData.DefaultTorerance1;
            var viewModel = new InstDefaultSettingsViewModel(handler);
            viewModel.LoadDefaultSettings(handler.InstSettingsData);
            Assert.Equal(tables.Select(t => t.ItemCode), viewModel.SCIEToleranceDataTable.Select(row => row.ItemCode));
            Assert.False(viewModel.IsModified());

            var row = viewModel.SCIEToleranceDataTable[1];
            row.UpperLimit1.Value = row.UpperLimit1.Value + 1.5;
            row.IsSelectedDefault.Value = !row.IsSelectedDefault.Value;
            viewModel.ApplyDefaultSettings();

            Assert.True(viewModel.IsModified());
            var modified = scie ? handler.InstSettingsData.Modifies.IsModifiedSCIDefaultTorerance1 : handler.InstSettingsData.Modifies.IsModifiedDefaultTorerance1;
            Assert.Equal(row.UpperLimit1.Value, tables.Single(t => t.ItemCode == row.ItemCode).UpperLimit);
            Assert.Equal(new[] { row.ItemCode }, modified.Where(m => m.Value).Select(m => m.Key));
            Assert.Equal(row.IsSelectedDefault.Value, handler.InstSettingsData.DefaultToreranceId.Contains(row.ItemCode));
            Assert.True(handler.InstSettingsData.Modifies.IsModifiedDefaultToreranceId[row.ItemCode]);

            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);
            var reloaded = ConnectListed(model, serial);
            var reloadedTables = scie ? reloaded.InstSettingsData.SCIDefaultTorerance1 : reloaded.InstSettingsData.DefaultTorerance1;
            Assert.Equal(row.UpperLimit1.Value, reloadedTables.Single(t => t.ItemCode == row.ItemCode).UpperLimit);
        }

        /// <summary>
        /// The CM-M6 default tab reads the tolerance data (reporting its progress), shows it, and
        /// Apply writes the edited angle of the edited item to the instrument.
        /// </summary>
        [Fact]
        public void EditedM6ToleranceIsWrittenAndReadBack()
        {
            var handler = ConnectListed("CM-M6", 3004);
            var viewModel = new InstDefaultSettingsViewModel_M6(handler);
            viewModel.LoadDefaultSettings(handler.InstSettingsData, false);
            int steps = 0;
            InstSettingsData read = handler.GetInstSettingsDataForToleranceData(() => steps++);
            handler.SetInstSettingsDataForToleranceData(read);
            handler.SetInstSettingsDataForToleranceDataModifies(read);
            viewModel.SetToleranceTables(read);

            var row = viewModel.ObsIllmiToleranceDataTable.First();
            row.UpperLimitDP15.Value = 1.25;
            row.IsUpperActiveDP15.Value = true;
            var errors = new List<string>();
            viewModel.ApplyDefaultSettings(ref errors);
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-M6", 3004);
            ToleranceTable readBack = reloaded.GetInstSettingsDataForToleranceData(() => { })
                .ObsIllmi1DefaultToleranceDP15.Single(t => t.ItemCode == row.ItemCode);

            Assert.True(steps > 0);
            Assert.Equal(1.25, readBack.UpperLimit);
            Assert.True(readBack.IsUpperActive);
        }

        /// <summary>
        /// The group tab renames a group; Apply writes the name to the instrument. The page is
        /// built before the load, so the load tells it to read every binding again.
        /// </summary>
        [Fact]
        public void RenamedGroupIsWrittenAndReadBack()
        {
            var handler = ConnectListed("CM-26d", 3003);
            var viewModel = new InstGroupSettingsViewModel(handler);
            var notified = new List<string>();
            viewModel.PropertyChanged += (sender, e) => notified.Add(e.PropertyName);
            viewModel.LoadGroupSettingsData(handler.InstSettingsData);
            Assert.Contains(null, notified);
            viewModel.GetGroupSettingsData[4].Name.Value = "Paint";
            Assert.True(viewModel.IsModified());
            viewModel.ApplyGroupSetting();
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 3003);

            Assert.Equal("Paint", reloaded.InstSettingsData.AllGroupNameTable[4]);
        }

        /// <summary>
        /// The Bluetooth tab loads a printer and a scanner that have a PIN but no address: both
        /// show an empty address, and the scanner area is shown.
        /// </summary>
        [Fact]
        public void PairingsWithAPinButNoAddressAreShown()
        {
            var handler = ConnectListed("CM-26d", 3005);
            handler.WirelessSettingsData.PrinterInfo = new Dradevio.BluetoothInfo { Pin = "5678" };
            handler.WirelessSettingsData.ScannerInfo = new Dradevio.BluetoothInfo { Pin = "1234" };
            var viewModel = new WirelessSettingsBluetoothViewModel(handler);

            viewModel.LoadSettings(handler.WirelessSettingsData);
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            Assert.True(viewModel.VisiblityScannerArea);
            Assert.Equal(new[] { string.Empty, "5678", string.Empty, "1234" }, new[] { viewModel.PrinterAddr, viewModel.PrinterPin, viewModel.ScannerAddr, viewModel.ScannerPin });
        }

        /// <summary>
        /// The user index tab validates an edited formula on tab change with the culture flag it
        /// passes (the text it shows is in the current culture).
        /// </summary>
        [Theory]
        [InlineData("", true, "")]
        [InlineData("[l]+[a]*1.5", true, "[L]+[A]*1.5")]
        [InlineData("pow2([L],2)-sqrt([B])", true, "POW2([L],2)-SQRT([B])")]
        [InlineData("[X]+1", false, "[X]+1")]
        [InlineData("SQRT([L]", false, "SQRT([L]")]
        [InlineData("[L]+", false, "[L]+")]
        [InlineData("FOO([L])", false, "FOO([L])")]
        public void UserEquationFormulaIsValidatedAsTheTabPassesIt(string formula, bool valid, string converted)
        {
            var items = new List<string> { "[L]", "[A]", "[B]" };
            var info = new UserEquationInfo(formula, string.Empty, "UE1", "UC1");

            bool result = new UserEquationValidator().ValidateUserEquation(items, ref info, out string newFormula, false);

            Assert.Equal(valid, result);
            Assert.Equal(converted, newFormula);
        }
    }
}
