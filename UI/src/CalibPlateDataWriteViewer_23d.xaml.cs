namespace UI
{
    /// <summary>
    /// Calibration plate data write page of the CM-23d, the same page as CalibPlateDataWriteViewer_26d's.
    /// </summary>
    public class CalibPlateDataWriteViewer_23d : CalibPlateDataWriteViewer_26d
    {
        public CalibPlateDataWriteViewer_23d(CalibPlateDataWriteViewModel viewModel) : base(viewModel)
        {
        }
    }
}
