/*
 * Tests how CM-5 white calibration plate files are read, using files the tests build themselves.
 * Each test writes the three area files of one plate side by side in a private temp folder and
 * passes one of them to the importer. The importer is expected to pick up all three by their
 * shared base name and fill one table per area and geometry. Files whose model, range or value
 * count does not fit must be refused with a resource ID.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CM5Instrument;
using Control;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.Control.Legacy
{
    /// <summary>Reading the CM-5 white calibration plate files (.cwl/.cwm/.cws, tab-delimited, Shift-JIS).</summary>
    public class CM5CalibrationPlateDataFileImportTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, which Dispose removes along with its files.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>Writes one plate file: ID line, range line, date line, SCI values, file name line, SCE values.</summary>
        private string WritePlateFile(string extension, double offset, string rangeLine = "360 740 10 CM-5/CR-5", int count = 39)
        {
            var text = new StringBuilder("12345AB\tPlate Serial Number\r\n" + rangeLine + "\r\n2026/01/15\r\n");
            // Value i is the base plus the offset plus i/100, for wavelengths running 360 upward
            // in steps of 10. The SCI block starts from a base of 90 and the SCE block from 80.
            text.Append(string.Concat(Enumerable.Range(0, count).Select(i => (90 + offset + i / 100.0) + "\r\n")));
            text.Append("plate" + extension + "\r\n");
            text.Append(string.Concat(Enumerable.Range(0, count).Select(i => (80 + offset + i / 100.0) + "\r\n")));
            // All three files share the base name plate and differ only in extension.
            string path = Path.Combine(_dir, "plate" + extension);
            File.WriteAllText(path, text.ToString());
            return path;
        }

        private static CM5CalibrationPlateData Instrument()
        {
            return new CM5CalibrationPlateData(CM5CalibrationPlateData.MIN_WAVE_LENGTH, CM5CalibrationPlateData.MAX_WAVE_LENGTH, CM5CalibrationPlateData.WAVE_LENGTH_PITCH);
        }

        [Fact]
        public void ReadsTheThreeAreaFilesOfAPlate()
        {
            WritePlateFile(".cwl", 0);
            WritePlateFile(".cwm", 1);
            string chosen = WritePlateFile(".cws", 2);

            // Only the .cws file is passed in, yet the assertions read data from all three areas.
            var data = new CM5CalibrationPlateDataFileImport("CM-5", false).WhiteCalibrationPlateDataImportForReflectance(chosen, Instrument());

            Assert.Equal("12345AB", data.WhitePlateID);
            // There are 39 values, from 360 to 740 inclusive at a step of 10.
            Assert.Equal(39, data.RefLavSciUserCalibrationPlateData.Count);
            Assert.Equal(90.0, data.RefLavSciUserCalibrationPlateData[360]);
            // In the .cwm file the offset is 1 and 740 is the 39th wavelength (i = 38), so SCE =
            // 80 + 1 + 0.38 = 81.38. Likewise SCI at 370 in .cws is 90 + 2 + 0.01. The comparisons
            // use 6 decimal places because these sums are not exact in binary.
            Assert.Equal(81.38, data.RefMavSceUserCalibrationPlateData[740], 6);
            Assert.Equal(92.01, data.RefSavSciUserCalibrationPlateData[370], 6);
        }

        [Fact]
        public void ImportedPlateIsWrittenToTheInstrument()
        {
            WritePlateFile(".cwl", 0);
            WritePlateFile(".cwm", 1);
            string chosen = WritePlateFile(".cws", 2);
            using (var instrument = new SimulatedInstrument())
            {
                var handler = ConnectAndLoad<CM5InstrumentHandler>("CM-5", ComPort(instrument));

                handler.SetCalibrationPlateData(new CM5CalibrationPlateDataFileImport("CM-5", false).WhiteCalibrationPlateDataImportForReflectance(chosen, handler.CalibPlateData));
                // LoadCalibrationPlateData reads the plate back from the simulator into
                // CalibPlateData, so the assertions check the values that were written.
                handler.LoadCalibrationPlateData();

                Assert.Equal("12345AB", handler.CalibPlateData.WhitePlateID);
                Assert.Equal(81.38, handler.CalibPlateData.RefMavSceUserCalibrationPlateData[740], 6);
                Assert.Equal(92.01, handler.CalibPlateData.RefSavSciUserCalibrationPlateData[370], 6);
                handler.Disconnect();
            }
        }

        /// <summary>
        /// Only the chosen .cwl file is malformed. Its range line names a CM-26d, or declares
        /// 400-740 with a matching 35 values and is still refused, or gives 20 values where 360-740
        /// needs 39.
        /// </summary>
        [Theory]
        [InlineData("360 740 10 CM-26d", 39, "ID_ERROR_SELECTCALFILE")]
        [InlineData("400 740 10 CM-5/CR-5", 35, "ID_ERROR_READCALFILEDATA")]
        [InlineData("360 740 10 CM-5/CR-5", 20, "ID_ERROR_READCALFILEDATA")]
        public void RefusesAPlateFileThatDoesNotFit(string rangeLine, int count, string errorId)
        {
            string chosen = WritePlateFile(".cwl", 0, rangeLine, count);
            WritePlateFile(".cwm", 0);
            WritePlateFile(".cws", 0);

            var error = Assert.Throws<Exception>(() => new CM5CalibrationPlateDataFileImport("CM-5", false).WhiteCalibrationPlateDataImportForReflectance(chosen, Instrument()));

            Assert.Equal(errorId, error.Message);
        }

        [Fact]
        public void MissingAreaFileIsReportedAsSuch()
        {
            // The .cws file is never written, so the missing third area is what the import
            // reports.
            WritePlateFile(".cwl", 0);
            string chosen = WritePlateFile(".cwm", 0);

            var error = Assert.Throws<Exception>(() => new CM5CalibrationPlateDataFileImport("CM-5", false).WhiteCalibrationPlateDataImportForReflectance(chosen, Instrument()));

            Assert.Equal("ID_ERROR_READCALFILE_USERCALIBRATION_DATA", error.Message);
        }
    }
}
