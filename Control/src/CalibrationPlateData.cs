using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Class to hold calibration plate data.
    /// </summary>
    public class CalibrationPlateData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationPlateData"/> class.
        /// </summary>
        public CalibrationPlateData()
        {
            // Every table starts empty, so each loader below can be called only once per instance.
            // A second call repeats the same wavelength keys and Dictionary.Add throws.
            this.MavWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.SavWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.MavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.MavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.SavSCIWhiteCalibrationPlateData = new Dictionary<int, double>();
            this.SavSCEWhiteCalibrationPlateData = new Dictionary<int, double>();
        }

        /// <summary>
        /// Gets or sets the White Plate ID.
        /// </summary>
        public int WhitePlateID { get; set; }

        /// <summary>
        /// Gets or sets the instrument name used to create Calibration Plate Data.
        /// </summary>
        public string InstName { get; set; }

        /// <summary>
        /// Gets or sets to store gloss calibration data.
        /// </summary>
        public int GlossPlateID { get; set; }

        /// <summary>
        /// Gets or sets to store minimum wavelength.
        /// </summary>
        public int MinWaveLength { get; set; }

        /// <summary>
        /// Gets or sets to store maximum wavelength.
        /// </summary>
        public int MaxWaveLength { get; set; }

        /// <summary>
        /// Gets or sets to store wavelength pitch.
        /// </summary>
        public int WaveLengthPitch { get; set; }

        /// <summary>
        /// Gets or sets to store data count.
        /// </summary>
        public int DataCount { get; set; }

        /// <summary>
        /// Gets or sets to store MAV Gloss calibration data.
        /// </summary>
        public double MAVGlossCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets to store SAV Gloss calibration data.
        /// </summary>
        public double SAVGlossCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets MAV white calibration data.
        /// </summary>
        public Dictionary<int, double> MavWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets SAV white calibration data.
        /// </summary>
        public Dictionary<int, double> SavWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets MAV SCI white calibration data.
        /// </summary>
        public Dictionary<int, double> MavSCIWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets MAV SCE white calibration data.
        /// </summary>
        public Dictionary<int, double> MavSCEWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets SAV SCI white calibration data.
        /// </summary>
        public Dictionary<int, double> SavSCIWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Gets or sets SAV SCE white calibration data.
        /// </summary>
        public Dictionary<int, double> SavSCEWhiteCalibrationPlateData { get; set; }

        /// <summary>
        /// Method to take MAV White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void MAVWhiteCalibrationPlateData(List<double> data)
        {
            // MinWaveLength, WaveLengthPitch and DataCount must be set before any loader runs.
            // data must hold at least DataCount values, or indexing throws
            // ArgumentOutOfRangeException. Extra values are ignored.
            for (int i = 0; i < this.DataCount; i++)
            {
                // The key is the wavelength of sample i. For example, a minimum of 400 with a
                // pitch of 10 gives 400, 410 and so on up to 400 + 10 × (DataCount − 1). A pitch
                // of 0 with DataCount over 1 repeats the key and throws.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.MavWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }

        /// <summary>
        /// Method to take SAV White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void SAVWhiteCalibrationPlateData(List<double> data)
        {
            for (int i = 0; i < this.DataCount; i++)
            {
                // The same wavelength grid as the MAV table, so all tables share keys for the same
                // plate settings.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.SavWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }

        /// <summary>
        /// Method to take MAV SCI White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void MAVSCIWhiteCalibrationPlateData(List<double> data)
        {
            for (int i = 0; i < this.DataCount; i++)
            {
                // Key equals MinWaveLength + i × WaveLengthPitch. For example, 360 + 3 × 10 gives
                // 370 + 20, which is 390 for i = 3.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.MavSCIWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }

        /// <summary>
        /// Method to take MAV SCE White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void MAVSCEWhiteCalibrationPlateData(List<double> data)
        {
            for (int i = 0; i < this.DataCount; i++)
            {
                // Duplicate wavelengths, whether from a zero pitch or a repeated call, make Add
                // throw, and the entries already added stay in the table.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.MavSCEWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }

        /// <summary>
        /// Method to take SAV SCI White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void SAVSCIWhiteCalibrationPlateData(List<double> data)
        {
            for (int i = 0; i < this.DataCount; i++)
            {
                // A DataCount of zero or less adds nothing and leaves the table as it was.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.SavSCIWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }

        /// <summary>
        /// Method to take SAV SCE White Calibration Plate Data.
        /// </summary>
        /// <param name="data">List of double data.</param>
        public void SAVSCEWhiteCalibrationPlateData(List<double> data)
        {
            for (int i = 0; i < this.DataCount; i++)
            {
                // Values are stored in list order, so data[i] must be the reading at the i-th
                // wavelength step.
                int wavelength = this.MinWaveLength + (i * this.WaveLengthPitch);

                this.SavSCEWhiteCalibrationPlateData.Add(wavelength, data[i]);
            }
        }
    }
}
