/*
 * Drives CalibPlateDataWriteViewModel on a connected SDK instrument. White and gloss plate files
 * written to a temp folder are read through the page and written in one call. A second view model
 * on the same handler then shows what the instrument holds.
 */
using System;
using System.IO;
using System.Linq;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    /// <summary>
    /// Joining the InstrumentSdk collection stops xUnit from running these tests in parallel with
    /// the other tests that set the process-wide SDK device variable.
    /// </summary>
    [Collection("InstrumentSdk")]
    public class CalibPlateDataWriteTests
    {
        private static void WriteWhiteFile(string path, int plateId, double value)
        {
            // 39 values fill the range 360 to 740 at a step of 10, since (740-360)/10+1 = 39. They
            // are formatted with two decimals under the invariant culture, so the file is the same
            // on any locale.
            string values = string.Join("\n", Enumerable.Repeat(value.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), 39));
            // The layout is a tab-separated line with the plate ID and model, then the range line,
            // then an SCI block and an SCE block of equal values.
            File.WriteAllText(path, $"{plateId}\tCM-26dG\n360 740 10\nSCI\n{values}\nSCE\n{values}\n");
        }

        /// <summary>
        /// The calibration page's job: white and gloss plate files read on the page reach the
        /// instrument in one write, and the page then shows what the instrument holds.
        /// </summary>
        [Fact]
        public void WhiteAndGlossPlateFilesAreWrittenTogetherAndShownFromTheInstrument()
        {
            var handler = ConnectListed("CM-26dG", 3101);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            WriteWhiteFile(Path.Combine(dir, "plate.cwm"), 1234, 70.5);
            // Only the .cwm and .gum paths are handed to the page, yet the asserts expect the .cws
            // and .gus values as SAV data. Reading one file must therefore pick up its sibling
            // file as well.
            WriteWhiteFile(Path.Combine(dir, "plate.cws"), 1234, 71.5);
            File.WriteAllText(Path.Combine(dir, "gloss.gum"), "77\tCM-26dG\n88.5\n");
            File.WriteAllText(Path.Combine(dir, "gloss.gus"), "77\tCM-26dG\n89.5\n");

            var page = new CalibPlateDataWriteViewModel(handler);
            page.ReadWhiteCalibrationPlateFile(Path.Combine(dir, "plate.cwm"));
            page.ReadGlossCalibrationPlateFile(Path.Combine(dir, "gloss.gum"));
            page.WriteCalibrationPlateData();
            // The folder is deleted before the second page is built, so that page's values can
            // only come from the instrument.
            Directory.Delete(dir, true);
            var reopened = new CalibPlateDataWriteViewModel(handler);
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            Assert.Equal(39, reopened.GetMAVSCIEWhiteCalData.Count);
            Assert.Equal(360, reopened.GetMAVSCIEWhiteCalData[0].Wavelength);
            Assert.Equal(70.5, reopened.GetMAVSCIEWhiteCalData[0].SCIRef);
            Assert.Equal(71.5, reopened.GetSAVSCIEWhiteCalData[38].SCERef);
            Assert.Equal(88.5, reopened.GetMAVGlossCalData);
            Assert.Equal(89.5, reopened.GetSAVGlossCalData);
        }
    }
}
