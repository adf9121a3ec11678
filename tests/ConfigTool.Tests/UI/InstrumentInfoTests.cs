using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    [Collection("InstrumentSdk")]
    public class InstrumentInfoTests
    {
        /// <summary>
        /// The info panel of an SDK instrument shows the calibration date the handler reads.
        /// </summary>
        [Fact]
        public void InfoPanelShowsTheCalibrationDateTheHandlerReads()
        {
            var handler = ConnectListed("CM-26d", 3203);

            var viewModel = new InstrumentInfoViewModel(handler);

            Assert.Equal(handler.ConnectedInstInfo.AnnualCalDate.Value.ToShortDateString(), viewModel.PeriodicalCalDate);
        }
    }
}
