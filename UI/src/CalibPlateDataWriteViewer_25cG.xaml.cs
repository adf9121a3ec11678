namespace UI
{
    /// <summary>
    /// Calibration plate data write page of the CM-25cG, the same page as CalibPlateDataWriteViewer_26dG's.
    /// </summary>
    public class CalibPlateDataWriteViewer_25cG : CalibPlateDataWriteViewer_26dG
    {
        public CalibPlateDataWriteViewer_25cG(CalibPlateDataWriteViewModel viewModel) : base(viewModel)
        {
        }
    }
}
