using System.Linq;
using System.Xml;
using eG.Manager.Data;
using Xunit;
using zenroTia.Manager.Data;

namespace ConnectorTests
{
    public class ManagerTests : Stands
    {
        [Fact]
        public void LoginIsAcceptedOrRefusedWithTheReason()
        {
            // An empty string means the login was accepted; each refused case below expects a
            // non-empty message instead.
            Assert.Equal("", new XmlDataSource(ManagerUrl, "admin", "eG@123", "7.2").AuthenticateUserLogin());
            Assert.Contains("Invalid user name or password", new XmlDataSource(ManagerUrl, "admin", "wrong").AuthenticateUserLogin());
            // FreePort gives a port that nothing listens on, so this login fails on the connection
            // rather than on the credentials.
            Assert.NotEqual("", new XmlDataSource("http://127.0.0.1:" + FreePort(), "admin", "eG@123").AuthenticateUserLogin());
            try
            {
                XmlDataSource.ManagerExcludeVersion = "7.1, 7.2";
                Assert.Contains("7.2", new XmlDataSource(ManagerUrl, "admin", "eG@123").AuthenticateUserLogin());
            }
            finally
            {
                XmlDataSource.ManagerExcludeVersion = "";
            }
        }

        [Fact]
        public void DiscoveryDataListsTheUsersComponentsOrIsNull()
        {
            XmlDocument data = new XmlDataSource(ManagerUrl, "admin", "eG@123").GetDiscoveryData();
            Assert.Equal(new[] { "iis01:80|Microsoft_IIS", "ora01:1521|Oracle_Database" },
                data.DocumentElement.SelectNodes("Component").Cast<XmlElement>().Select(c => c.GetAttribute("Name") + "|" + c.GetAttribute("Type")));
            // A wrong password gives null, not an empty document.
            Assert.Null(new XmlDataSource(ManagerUrl, "admin", "wrong").GetDiscoveryData());
        }

        [Fact]
        public void DataProviderFallsBackToTheFirstSecondaryManagerThatAnswers()
        {
            string down = "http://127.0.0.1:" + FreePort();
            // The primary URL is dead, and so is the first secondary URL, so Initialize has to
            // pass over both and settle on the second secondary URL.
            SetManager(down, down + "," + ManagerUrl, "admin", "eG@123");
            Assert.True(DataProviderManager.Initialize());
            Assert.Equal(ManagerUrl, DataProviderManager.DataSource.ManagerUrl);

            SetManager(ManagerUrl, "", "admin", "wrong");
            // With wrong credentials on the only manager, the second Initialize fails and leaves
            // DataSource null.
            DataProviderManager.Stop();
            Assert.False(DataProviderManager.Initialize());
            Assert.Null(DataProviderManager.DataSource);
        }
    }
}
