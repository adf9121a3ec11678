namespace UI
{
    /// <summary>
    /// Calibration plate data write page of the CM-25d, the same page as CalibPlateDataWriteViewer_26d's.
    /// </summary>
    public class CalibPlateDataWriteViewer_25d : CalibPlateDataWriteViewer_26d
    {
        public CalibPlateDataWriteViewer_25d(CalibPlateDataWriteViewModel viewModel) : base(viewModel)
        {
        }
    }
}
