using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A session with a remote project server over HTTP (HTTPS with a secure connection): log on
    /// with a user name and password, list the projects with their files, download a file, log off.
    /// </summary>
    internal class RemoteConnection
    {
        readonly IServer _server;
        readonly string _baseUri;
        readonly string _token;

        RemoteConnection(IServer server, string baseUri, string token)
        {
            _server = server;
            _baseUri = baseUri;
            _token = token;
        }

        /// <summary>Logs on at the profile's address; a refused logon or an unreachable server gives a ServerConnectionException.</summary>
        internal static RemoteConnection Login(IServer server, IServerConnectionProfile profile, Credential credential, IConnectionOptions options)
        {
            if (profile == null)
                throw new ServerConnectionException(server, string.Format("The project server {0} has no address.", server.Name), null);
            string baseUri = (profile.UseSecureConnection ? "https://" : "http://") + profile.Server + ":" + profile.Port + "/";
            NameValueCollection form = new NameValueCollection();
            // A missing user name or password is sent as an empty field rather than left out of
            // the form.
            form["user"] = credential.Username ?? "";
            form["password"] = credential.Password ?? "";
            using (WebClient client = NewClient(options, null))
            {
                try
                {
                    // The whole response body, read as UTF-8, is the session token. Later requests
                    // send it as the X-Token header.
                    return new RemoteConnection(server, baseUri, Encoding.UTF8.GetString(client.UploadValues(baseUri + "login", form)));
                }
                catch (WebException ex)
                {
                    throw Failure(server, baseUri, ex);
                }
            }
        }

        static WebClient NewClient(IConnectionOptions options, string token)
        {
            WebClient client = new WebClient();
            if (options != null && options.UseProxyServer && !string.IsNullOrEmpty(options.ProxyServerAddress))
                client.Proxy = new WebProxy(options.ProxyServerAddress, options.ProxyServerPort);
            if (token != null)
                client.Headers["X-Token"] = token;
            return client;
        }

        static ServerConnectionException Failure(IServer server, string baseUri, WebException ex)
        {
            // An HTTP error status comes with a response, and its body is shown as the server's
            // reason. A failure with no response, such as a failed name lookup, a refused
            // connection or a timeout, is reported as unreachable.
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response != null)
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return new ServerConnectionException(server, string.Format("The project server {0} refused: {1}", server.Name, reader.ReadToEnd()), ex);
            }
            return new ServerConnectionException(server, string.Format("The project server {0} ({1}) can't be reached: {2}", server.Name, baseUri, ex.Message), ex);
        }

        /// <summary>The server's projects: &lt;Project name guid projectFile&gt; with a &lt;File path&gt; for each file.</summary>
        internal XmlElement[] Projects(IConnectionOptions options)
        {
            XmlDocument document = new XmlDocument();
            // No external resources are fetched while the project list is parsed.
            document.XmlResolver = null;
            using (WebClient client = NewClient(options, _token))
            {
                try
                {
                    // A body that is not XML makes LoadXml throw an XmlException, which is not
                    // turned into a ServerConnectionException.
                    document.LoadXml(Encoding.UTF8.GetString(client.DownloadData(_baseUri + "projects")));
                }
                catch (WebException ex)
                {
                    throw Failure(_server, _baseUri, ex);
                }
            }
            // Only direct children of the root named Project count. The root's own name is not
            // checked.
            XmlNodeList projects = document.DocumentElement.SelectNodes("Project");
            XmlElement[] result = new XmlElement[projects.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = (XmlElement)projects[i];
            return result;
        }

        /// <summary>Downloads the file at its path on the server into the folder, under the same path.</summary>
        internal string Download(string path, string folder, IConnectionOptions options)
        {
            string localPath = Path.Combine(folder, path.Replace('/', Path.DirectorySeparatorChar));
            // DownloadFile does not create folders, so the file's folder is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            using (WebClient client = NewClient(options, _token))
            {
                try
                {
                    // The server path is escaped as a whole in the query, so its slashes and
                    // spaces are percent-encoded.
                    client.DownloadFile(_baseUri + "file?path=" + Uri.EscapeDataString(path), localPath);
                }
                catch (WebException ex)
                {
                    throw Failure(_server, _baseUri, ex);
                }
            }
            return localPath;
        }

        internal void Logout(IConnectionOptions options)
        {
            using (WebClient client = NewClient(options, _token))
            {
                try
                {
                    client.UploadString(_baseUri + "logout", "");
                }
                catch (WebException)
                {
                    // A session the server has already dropped is over too.
                }
            }
        }
    }
}
