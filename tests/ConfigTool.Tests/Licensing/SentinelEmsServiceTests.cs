/*
 * Checks how SentinelEmsService.CustomerLogin turns failures into exceptions. A server that
 * refuses the login gives SentinelEmsProductKeyInvaridException, and no server at the hostname
 * gives SentinelEmsNetworkDisconnectedExeption.
 */
using System.Text;
using DradeVio.Hathor.Libs.Gui.Licensing;
using EmsServer;
using Sentinel;
using Xunit;

namespace ConfigTool.Tests.Licensing
{
    public class SentinelEmsServiceTests
    {
        private static readonly byte[] ProductKey = Encoding.UTF8.GetBytes("0000-1111-2222-3333");

        [Fact]
        public void CustomerLoginRefusedByServerIsInvalidProductKey()
        {
            string host = HathorLicenseService.GetEmsHostname();
            // The refusing server is disposed at the end of the using block, so it serves only
            // this login.
            using (new RefusingEmsServer(host))
            {
                Assert.Throws<SentinelEmsProductKeyInvaridException>(() => SentinelEmsService.CustomerLogin(host, ProductKey));
            }
        }

        [Fact]
        public void CustomerLoginWithoutServerIsNetworkDisconnected()
        {
            Assert.Throws<SentinelEmsNetworkDisconnectedExeption>(
                () => SentinelEmsService.CustomerLogin(HathorLicenseService.GetEmsHostname(), ProductKey));
        }
    }
}
