/*
 * Runs a temporary copy of the site under a real web server for the site tests. The constructor
 * copies the site folder into a temp folder, lets the caller edit web.config, rewrites the ports
 * in nginx.conf, starts the FastCGI server and nginx, and polls sitemap.xml until the site
 * answers. Get sends requests to that copy and Start runs more programs in its folder. Dispose
 * stops nginx and kills the FastCGI server. Each instance uses two ports: the one given, for
 * nginx, and the next, for FastCGI.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Galrotia.SYNOLIO.Site.Core.Tests
{
    /// <summary>
    /// A copy of site/ (with Probe.ashx) served as site/start.sh serves it, by the FastCGI server
    /// behind nginx on 127.0.0.1, at the given port and the next; the service it talks to is the
    /// tests' own (ServiceFixture).
    /// </summary>
    public sealed class SiteHost : IDisposable
    {
        /// <summary>
        /// The site folder, three levels above the test output directory.
        /// </summary>
        private static readonly string Site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../site"));
        private readonly Process fastCgi;
        private readonly Process nginx;

        public SiteHost(string name, int port, Action<XDocument> configure = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), name);
            Url = "http://127.0.0.1:" + port + "/";
            // A folder left from an earlier run is removed so the copy matches the current site.
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
            // App_Data is left out, so no logs or mail are copied, and an empty App_Data is
            // created below. The check uses forward slashes, so it expects Unix paths.
            foreach (var file in Directory.GetFiles(Site, "*", SearchOption.AllDirectories).Where(f => !f.Contains("/App_Data/")))
            {
                // Keeps each file's path relative to the site, under the new folder.
                var copy = Folder + file.Substring(Site.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Probe.ashx"), Path.Combine(Folder, "Probe.ashx"));
            Directory.CreateDirectory(Path.Combine(Folder, "App_Data"));
            // web.config is loaded, passed to the caller's edit if there is one, and saved before
            // either server starts.
            var config = XDocument.Load(Path.Combine(Folder, "web.config"));
            if (configure != null)
            {
                configure(config);
            }
            config.Save(Path.Combine(Folder, "web.config"));
            var nginxConf = Path.Combine(Folder, "nginx.conf");
            File.WriteAllText(nginxConf, File.ReadAllText(nginxConf).Replace("127.0.0.1:8080", "127.0.0.1:" + port).Replace("127.0.0.1:9000", "127.0.0.1:" + (port + 1)));

            // The application root / maps to the working directory, which is the copy.
            fastCgi = Start("fastcgi-mono-server4", "--applications=/:. --socket=tcp --address=127.0.0.1 --port=" + (port + 1));
            nginx = Start("nginx", "-p " + Folder + "/ -c nginx.conf");
            // The first request also starts the application, so the constructor tolerates up to 60
            // failures one second apart. After that the WebException escapes the constructor.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    Get("sitemap.xml");
                    return;
                }
                catch (WebException) when (tries < 60)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        public string Folder { get; private set; }
        public string Url { get; private set; }

        /// <summary>
        /// Sets the value of an existing appSettings entry. Single throws if the key is missing or
        /// appears twice.
        /// </summary>
        public static void SetAppSetting(XDocument config, string key, string value)
        {
            config.Root.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == key).SetAttributeValue("value", value);
        }

        /// <summary>
        /// The answer to a GET, or a POST of the form when there is one; a redirect answers with
        /// its Location.
        /// </summary>
        public string Get(string path, CookieContainer cookies = null, string form = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            request.CookieContainer = cookies;
            // Redirects are not followed, so a 302 can be reported together with its Location.
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                var body = Encoding.UTF8.GetBytes(form);
                request.GetRequestStream().Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // A 302 answer starts with a Location line, then the body; any other success gives
                // the body alone. GetResponse throws WebException on error statuses.
                return (response.StatusCode == HttpStatusCode.Found ? "Location: " + response.Headers["Location"] + "\n" : string.Empty) + reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Starts a program in the site's folder.
        /// </summary>
        public Process Start(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true });
        }

        public void Dispose()
        {
            // nginx is told to stop through its own stop command on the same prefix and config,
            // and then the original process is awaited. The FastCGI server is killed outright.
            Start("nginx", "-p " + Folder + "/ -c nginx.conf -s stop").WaitForExit();
            nginx.WaitForExit();
            fastCgi.Kill();
            fastCgi.WaitForExit();
        }
    }
}
