/*
 * Starts HathorLicenseService with its default EMS and LMS hostnames when no licence manager is
 * running. It then expects no HaspRuntime and no valid licence from the shared instance.
 */
using DradeVio.Hathor.Libs.Gui.Licensing;
using Xunit;

namespace ConfigTool.Tests.Licensing
{
    public class HathorLicenseServiceTests
    {
        [Fact]
        public void StartWithoutLicenceManagerLeavesNoRuntimeAndNoLicence()
        {
            HathorLicenseService service = HathorLicenseService.Initialize(
                HathorLicenseService.GetEmsHostname(), HathorLicenseService.GetLmsHostname());

            Assert.Null(service.HaspRuntime);
            Assert.False(HathorLicenseService.GetInstance().CheckValidLicense());
        }
    }
}
