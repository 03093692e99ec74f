// Stand-in for the SCOM management server: the management group lives in one XML file, read and
// written on every call. SCOM_GROUP_FILE sets its path; by default ManagementGroup.xml in the program folder.
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Microsoft.EnterpriseManagement.Common;

namespace Microsoft.EnterpriseManagement
{
    internal static class GroupFile
    {
        static readonly Mutex fileLock = new Mutex(false, "OperationsManagerStandInGroupFile");

        internal static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SCOM_GROUP_FILE");
                return string.IsNullOrEmpty(path) ? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ManagementGroup.xml") : path;
            }
        }

        /// <summary>Reads the group; with a change, writes it back. A missing file is a server that went away.</summary>
        internal static T Use<T>(Func<XElement, T> action, bool save)
        {
            fileLock.WaitOne();
            try
            {
                if (!File.Exists(Path))
                    throw new ServerDisconnectedException("The management server at " + Path + " is not reachable.");
                XDocument doc = XDocument.Load(Path);
                T result = action(doc.Root);
                if (save)
                    doc.Save(Path);
                return result;
            }
            finally
            {
                fileLock.ReleaseMutex();
            }
        }

        internal static string Attr(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }
    }
}
