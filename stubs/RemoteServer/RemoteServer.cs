// Stand-in for the remote project server (a server product that can't be had). A small HTTP
// server on 127.0.0.1 that serves the projects kept in a data folder: one sub-folder a project,
// holding its project file (*.gpr) and its files, as a local server keeps them. Users and their
// passwords are the lines "user<TAB>password" of users.txt in the data folder.
//   POST /login     form user, password  -> a session token (401 when they are wrong)
//   GET  /projects  header X-Token        -> <Projects><Project name guid><File path/>...</Project></Projects>
//   GET  /file?path=<path in the data folder>, header X-Token -> the file
//   POST /logout    header X-Token
// Start: mono Garletor.RemoteServer.exe <data folder> [port] (default port 8095).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace Garletor.RemoteServer
{
    public class RemoteServer
    {
        public const int DefaultPort = 8095;

        readonly string _dataFolder;
        readonly HttpListener _listener = new HttpListener();
        readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();

        public RemoteServer(string dataFolder, string host, int port)
        {
            _dataFolder = Path.GetFullPath(dataFolder);
            _listener.Prefixes.Add("http://" + host + ":" + port + "/");
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("Usage: Garletor.RemoteServer.exe <data folder> [port]");
                return 1;
            }
            RemoteServer server = new RemoteServer(args[0], "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : DefaultPort);
            server.Start();
            Console.WriteLine("Serving the projects of {0} on 127.0.0.1.", server._dataFolder);
            server.Serve();
            return 0;
        }

        public void Start()
        {
            _listener.Start();
        }

        /// <summary>Answers requests one after the other until the listener is stopped.</summary>
        public void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Reply(context.Response, 500, ex.Message);
                }
            }
        }

        public void Stop()
        {
            _listener.Stop();
        }

        void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/login" && request.HttpMethod == "POST")
            {
                NameValueCollection form;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    form = HttpUtility.ParseQueryString(reader.ReadToEnd());
                string user = form["user"];
                if (user == null || !CheckPassword(user, form["password"] ?? ""))
                {
                    Reply(response, 401, "The user name or the password is wrong.");
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                lock (_sessions)
                    _sessions[token] = user;
                Reply(response, 200, token);
                return;
            }

            string token2 = request.Headers["X-Token"];
            bool known;
            lock (_sessions)
                known = token2 != null && _sessions.ContainsKey(token2);
            if (!known)
            {
                Reply(response, 403, "Log on first.");
                return;
            }
            if (path == "/logout" && request.HttpMethod == "POST")
            {
                lock (_sessions)
                    _sessions.Remove(token2);
                Reply(response, 200, "");
            }
            else if (path == "/projects")
            {
                Reply(response, 200, ListProjects());
            }
            else if (path == "/file")
            {
                string file = Path.GetFullPath(Path.Combine(_dataFolder, (request.QueryString["path"] ?? "").Replace('\\', '/')));
                if (!file.StartsWith(_dataFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
                {
                    Reply(response, 404, "No such file.");
                    return;
                }
                byte[] content = File.ReadAllBytes(file);
                response.StatusCode = 200;
                response.ContentLength64 = content.Length;
                response.OutputStream.Write(content, 0, content.Length);
                response.OutputStream.Close();
            }
            else
            {
                Reply(response, 404, "Unknown request.");
            }
        }

        bool CheckPassword(string user, string password)
        {
            string users = Path.Combine(_dataFolder, "users.txt");
            if (!File.Exists(users))
                return false;
            foreach (string line in File.ReadAllLines(users, Encoding.UTF8))
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 2 && fields[0] == user && fields[1] == password)
                    return true;
            }
            return false;
        }

        /// <summary>Each project folder's project file (its name and guid) and all its files.</summary>
        string ListProjects()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("Projects");
            document.AppendChild(root);
            foreach (string folder in Directory.GetDirectories(_dataFolder))
            {
                string[] projectFiles = Directory.GetFiles(folder, "*.gpr");
                if (projectFiles.Length == 0)
                    continue;
                XmlDocument project = new XmlDocument();
                project.XmlResolver = null;
                project.Load(projectFiles[0]);
                XmlElement element = document.CreateElement("Project");
                element.SetAttribute("name", project.DocumentElement.GetAttribute("name"));
                element.SetAttribute("guid", project.DocumentElement.GetAttribute("guid"));
                element.SetAttribute("projectFile", Relative(projectFiles[0]));
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    XmlElement fileElement = document.CreateElement("File");
                    fileElement.SetAttribute("path", Relative(file));
                    element.AppendChild(fileElement);
                }
                root.AppendChild(element);
            }
            return document.OuterXml;
        }

        string Relative(string path)
        {
            return path.Substring(_dataFolder.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }

        static void Reply(HttpListenerResponse response, int status, string text)
        {
            byte[] content = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.ContentLength64 = content.Length;
            response.OutputStream.Write(content, 0, content.Length);
            response.OutputStream.Close();
        }
    }
}
