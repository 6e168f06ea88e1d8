/*
 * Checks the shared licence manager's activation against a local licence server that refuses it,
 * and against a loopback port where nothing listens. In both cases the licence level must stay
 * None. Both tests point the static TheLicenseManager.ServerAddress at their own endpoint, so each
 * one sets it before calling Activate.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Galtarix.Eclipse.Toolkit;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class LicenceTests
    {
        private static readonly Dictionary<string, string> s_fields = new Dictionary<string, string>
        {
            { "UserName", "Test User" },
            { "LicenseCode", "ABCD-1234-EFGH" }
        };

        [Fact]
        public void TheLicenceServerRefusesActivationAndTheLevelStaysNone()
        {
            // Port 0 lets the system pick a free port; LocalEndPoint then gives the address
            // actually bound.
            LicenseServer.Server server = new LicenseServer.Server(new IPEndPoint(IPAddress.Loopback, 0));
            server.Start();
            try
            {
                ToolkitManager.TheLicenseManager.ServerAddress = server.LocalEndPoint.ToString();

                LicenseServerReply reply = ToolkitManager.TheLicenseManager.Activate(s_fields);

                Assert.Equal(LicenseServerResult.Refused, reply.Result);
                Assert.Contains("refuses the request \"ACTIVATE\"", reply.Message);
                Assert.Equal(EclipseLicenseLevel.None, ToolkitManager.GetLicenseLevel(true));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WithNoLicenceServerListeningTheAnswerIsNoConnection()
        {
            // Binding a listener and stopping it at once yields a loopback port that was just free
            // and now has no listener, so the connect fails.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = listener.LocalEndpoint.ToString();
            listener.Stop();
            ToolkitManager.TheLicenseManager.ServerAddress = address;

            LicenseServerReply reply = ToolkitManager.TheLicenseManager.Activate(s_fields);

            Assert.Equal(LicenseServerResult.NoConnection, reply.Result);
            Assert.Equal(EclipseLicenseLevel.None, ToolkitManager.GetLicenseLevel(true));
        }
    }
}
