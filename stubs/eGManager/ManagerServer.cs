// Stand-in for the eG manager's server: answers the connector's HTTP requests on 127.0.0.1 from an
// XML data file that it reads again on every request.
//   GET /login      ?user=&password=          <Login Version="..."/>
//   GET /discovery  ?user=&password=          <DiscoveryData><Component Name Type/></DiscoveryData>
//   GET /state      ?user=&password=          <StateData><Component Name Type State/></StateData>
//   GET /dashboard  ?user=&password=          the data file's <Dashboard> element
//   GET /mp         ?user=&password=&type=    pack eG.Monitoring.<type>, referencing eG.Monitoring.Base
// A refused request answers 401 (wrong user or password) or 404 with <Error>reason</Error>.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace eGManagerStub
{
    public static class ManagerServer
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: eGManagerStub.exe <port> [data file]");
                return 1;
            }
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ManagerData.xml");
            HttpListener listener = Start(int.Parse(args[0]), dataFile);
            Console.WriteLine("eG manager stand-in listening on " + listener.Prefixes.First() + " with " + dataFile);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public static HttpListener Start(int port, string dataFile)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Answer(context, dataFile);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, string dataFile)
        {
            int status = 200;
            XElement body;
            try
            {
                XElement data = XDocument.Load(dataFile).Root;
                var query = context.Request.QueryString;
                bool known = data.Elements("User").Any(u => string.Equals((string)u.Attribute("Name"), query["user"], StringComparison.OrdinalIgnoreCase)
                    && (string)u.Attribute("Password") == query["password"]);
                string action = context.Request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
                if (!known)
                {
                    status = 401;
                    body = new XElement("Error", "Invalid user name or password");
                }
                else if (action == "login")
                    body = new XElement("Login", new XAttribute("Version", (string)data.Attribute("Version")));
                else if (action == "discovery")
                    body = new XElement("DiscoveryData", data.Elements("Component").Select(c => new XElement("Component", c.Attribute("Name"), c.Attribute("Type"))));
                else if (action == "state")
                    body = new XElement("StateData", data.Elements("Component").Select(c => new XElement("Component", c.Attributes())));
                else if (action == "dashboard")
                    body = data.Element("Dashboard") ?? new XElement("Dashboard");
                else if (action == "mp")
                    body = Pack(data, query["type"]);
                else
                    body = null;
                if (body == null)
                {
                    status = 404;
                    body = new XElement("Error", "Unknown request " + context.Request.Url.PathAndQuery.Split('?')[0]);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = new XElement("Error", ex.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The component type's management pack, built from the type's data; null for an unknown type.</summary>
        static XElement Pack(XElement data, string type)
        {
            XElement componentType = data.Elements("ComponentType").FirstOrDefault(t => (string)t.Attribute("Name") == type);
            if (componentType == null)
                return null;
            return new XElement("ManagementPack", new XAttribute("ContentReadable", "true"), new XAttribute("SchemaVersion", "2.0"),
                new XElement("Manifest",
                    new XElement("Identity", new XElement("ID", "eG.Monitoring." + type), new XElement("Version", (string)componentType.Attribute("MPVersion"))),
                    new XElement("Name", "eG Monitoring " + type),
                    new XElement("References", new XElement("Reference", new XAttribute("Alias", "Base"), new XElement("ID", "eG.Monitoring.Base"), new XElement("Version", "1.0.0.0")))),
                new XElement("TypeDefinitions", new XElement("EntityTypes", new XElement("ClassTypes",
                    new XElement("ClassType", new XAttribute("ID", "eG.Monitoring." + type), new XAttribute("Base", "Base!eG.Monitoring.Component"))))));
        }
    }
}
