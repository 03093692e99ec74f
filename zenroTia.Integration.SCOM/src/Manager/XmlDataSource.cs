/*
 * Fetches XML from the eG manager over HTTP GET. Request builds the query from the stored URL,
 * credentials, version and an optional component type, then parses the answer; a refused request
 * is turned into a WebException carrying the manager's error text. The Get methods wrap it through
 * TryRequest, which logs and returns null, while AuthenticateUserLogin returns a message instead
 * and also checks the manager's version against ManagerExcludeVersion.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using zenroTia.Common.Utilities;

namespace eG.Manager.Data
{
    /// <summary>
    /// HTTP client of the eG manager: GET (url)/(request)?user=&amp;password=, answered with XML, or
    /// with &lt;Error&gt;reason&lt;/Error&gt; when refused.
    /// </summary>
    public class XmlDataSource
    {
        /// <summary>
        /// Comma-separated manager versions that the connector refuses.
        /// </summary>
        public static string ManagerExcludeVersion = string.Empty;

        private readonly string managerUrl;
        private readonly string user;
        private readonly string password;
        private readonly string managerVersion;

        public XmlDataSource(string managerUrl, string user, string password)
            : this(managerUrl, user, password, string.Empty)
        {
        }

        public XmlDataSource(string managerUrl, string user, string password, string managerVersion)
        {
            // A null URL becomes empty, and a trailing slash is dropped so that Request adds
            // exactly one slash before the request name.
            this.managerUrl = (managerUrl ?? string.Empty).Trim().TrimEnd('/');
            this.user = user;
            this.password = password;
            this.managerVersion = managerVersion;
        }

        public string ManagerUrl
        {
            get { return managerUrl; }
        }

        /// <returns>Empty text when the manager accepts the user, else the refusal or the connection's error.</returns>
        public string AuthenticateUserLogin()
        {
            try
            {
                string version = Request("login", null).DocumentElement.GetAttribute("Version");
                // Example: with "6.1, ,7.0" and version "7.0", the trimmed entries are "6.1", ""
                // and "7.0"; the empty one is skipped, "7.0" matches, and the login is refused. An
                // empty Version attribute never matches an empty entry.
                string excluded = (ManagerExcludeVersion ?? string.Empty).Split(',').Select(v => v.Trim()).FirstOrDefault(v => v.Length > 0 && v == version);
                if (excluded != null)
                    return "The eG manager version " + version + " is not supported by the connector";
                return string.Empty;
            }
            catch (Exception ex)
            {
                // A refusal from Request arrives here as the manager's own error text.
                return ex.Message;
            }
        }

        /// <summary>The user's components (Component: Name, Type); null on any failure.</summary>
        public XmlDocument GetDiscoveryData()
        {
            return TryRequest("discovery", null);
        }

        /// <summary>The components' states (Component: Name, Type, State); null on any failure.</summary>
        public XmlDocument GetStateData()
        {
            return TryRequest("state", null);
        }

        /// <summary>The manager's dashboard; null on any failure.</summary>
        public XmlDocument GetDashboardData()
        {
            return TryRequest("dashboard", null);
        }

        /// <summary>The management pack of a component type; null on any failure.</summary>
        public XmlDocument GetManagementPack(string componentType)
        {
            return TryRequest("mp", componentType);
        }

        private XmlDocument TryRequest(string request, string componentType)
        {
            try
            {
                return Request(request, componentType);
            }
            catch (Exception ex)
            {
                // Callers get null for any failure, so they must test the result before using it.
                Logger.Error("eG manager request " + request + " to " + managerUrl + " failed: " + ex.Message);
                return null;
            }
        }

        private XmlDocument Request(string request, string componentType)
        {
            // Null credentials are sent as empty values, and version is always included, empty
            // when the three-argument constructor was used.
            string url = managerUrl + "/" + request + "?user=" + Uri.EscapeDataString(user ?? string.Empty)
                + "&password=" + Uri.EscapeDataString(password ?? string.Empty)
                + "&version=" + Uri.EscapeDataString(managerVersion ?? string.Empty);
            // Only the management pack request passes a type.
            if (componentType != null)
                url += "&type=" + Uri.EscapeDataString(componentType);
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
            // The timeout is in milliseconds, so 60 seconds.
            webRequest.Timeout = 60000;
            XmlDocument document = new XmlDocument();
            try
            {
                using (WebResponse response = webRequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                    document.Load(stream);
            }
            catch (WebException ex)
            {
                // Without a response, as on a timeout or failed connection, the original exception
                // propagates.
                if (ex.Response == null)
                    throw;
                using (Stream stream = ex.Response.GetResponseStream())
                    document.Load(stream);
                // A body that is not XML fails inside Load and surfaces as that exception instead.
                throw new WebException(document.DocumentElement.InnerText);
            }
            return document;
        }
    }
}
