/*
 * Runs the web application inside the test process through ASP.NET hosting. Start copies
 * web.config, the application assembly and the test assembly into a new temporary web root, builds
 * its database, and creates a PageHost in the hosted application domain. Later calls reuse that
 * host, and Get forwards each query string to it for the page UID02806A.aspx and returns the
 * rendered HTML.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Ixlelin.Tests
{
    public class PageHost : MarshalByRefObject
    {
        private static PageHost _Host;
        private static string _WebRoot;

        public static string Database
        {
            get { return Path.Combine(Start(), "App_Data", "ixlelin.db"); }
        }

        public static string Start()
        {
            if (_Host != null) { return _WebRoot; }
            _WebRoot = Path.Combine(Path.GetTempPath(), "ixlelin-web-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_WebRoot, "bin"));
            string _Web = Path.Combine(TestDatabase.Root, "web");
            File.Copy(Path.Combine(_Web, "web.config"), Path.Combine(_WebRoot, "web.config"));
            File.Copy(Path.Combine(_Web, "bin", "Ixlelin.dll"), Path.Combine(_WebRoot, "bin", "Ixlelin.dll"));
            // PageHost must load inside the new domain, which looks for assemblies in the web
            // root's bin folder.
            File.Copy(typeof(PageHost).Assembly.Location, Path.Combine(_WebRoot, "bin", Path.GetFileName(typeof(PageHost).Assembly.Location)));
            TestDatabase.Create(Path.Combine(_WebRoot, "App_Data", "ixlelin.db"));
            _Host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", _WebRoot);
            return _WebRoot;
        }

        public static string Get(string cQuery)
        {
            Start();
            return _Host.ProcessRequest(cQuery);
        }

        public string ProcessRequest(string cQuery)
        {
            StringWriter objWriter = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("UID02806A.aspx", cQuery, objWriter));
            return objWriter.ToString();
        }

        /// <summary>
        /// Returning null keeps the cross-domain proxy alive for the whole run instead of letting
        /// its lease expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
