// Example host for Valleza.Web: serves the requests given on the command line from an ASP.NET site
// folder through System.Web.Hosting (ApplicationHost and a worker request) and prints each response's
// status, headers and body. Debian's xsp4 does not start with this Mono, so this takes its place.
//   mono WebHost.exe SITE [--cookie C] [--range R] PATH?QUERY ...
//   mono WebHost.exe --designer   (a property grid holding an LgbTextBox and an LgbMenus)
// Options apply to the request that follows them; cookies that a response sets are sent with the
// later requests of the same run, as a browser does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Windows.Forms;
using Valleza.Web.UI.WebControls;

namespace WebHost
{
    public static class Program
    {
        /// <summary>
        /// Returns 0 after the designer window closes or all paths are served, and 2 when there is
        /// no path to request.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "--designer")
            {
                ShowDesigner();
                return 0;
            }

            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: WebHost.exe SITE [--cookie C] [--range R] PATH?QUERY ...");
                return 2;
            }

            // CreateApplicationHost creates Host in a new application domain rooted at the site
            // folder under virtual path "/", so host is a proxy and each Process call crosses that
            // domain boundary.
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(args[0]));
            string cookie = null, range = null;
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    // Each option takes the following argument as its value, and the loop then
                    // skips it.
                    case "--cookie": cookie = args[++i]; break;
                    case "--range": range = args[++i]; break;
                    default:
                        Console.Write(host.Process(args[i], cookie, range));
                        // Both options are cleared after each request; only cookies stored from
                        // responses carry over, in the Host's jar.
                        cookie = range = null;
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// The combo box holds control instances and the grid shows the selected one, so their
        /// properties and attached editors can be tried outside a designer.
        /// </summary>
        private static void ShowDesigner()
        {
            Form form = new Form { Text = "Valleza.Web property browser", Width = 420, Height = 600 };
            ComboBox controls = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
            LgbMenus menus = new LgbMenus { ID = "LgbMenus1" };
            controls.Items.Add(new LgbTextBox { ID = "LgbTextBox1" });
            controls.Items.Add(menus);
            controls.SelectedIndexChanged += (sender, e) => grid.SelectedObject = controls.SelectedItem;
            // The grid is added first because docking starts from the last control added, which
            // lets the combo take the top and the grid fill the rest.
            form.Controls.Add(grid);
            form.Controls.Add(controls);
            // Setting the index after the handler is attached fires it, so the grid opens on the
            // text box.
            controls.SelectedIndex = 0;
            Application.Run(form);
        }
    }

    /// <summary>Runs in the site's application domain.</summary>
    public sealed class Host : MarshalByRefObject
    {
        /// <summary>
        /// Cookie values by name, kept for as long as this Host object lives.
        /// </summary>
        private readonly Dictionary<string, string> jar = new Dictionary<string, string>();

        /// <summary>
        /// Null gives an unlimited lease, so the proxy in the default domain does not expire
        /// between requests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string Process(string url, string cookie, string range)
        {
            // For example, "/Default.aspx?a=1" gives path "/Default.aspx" and query "a=1"; the
            // leading slash is stripped below because the worker request takes a page relative to
            // the application.
            int question = url.IndexOf('?');
            string path = question < 0 ? url : url.Substring(0, question);
            string query = question < 0 ? string.Empty : url.Substring(question + 1);
            List<string> cookies = new List<string>();
            // Jar cookies come first and the extra cookie last, joined with "; " as in a Cookie
            // header; an empty result means no header is sent.
            foreach (KeyValuePair<string, string> pair in jar) cookies.Add(pair.Key + "=" + pair.Value);
            if (cookie != null) cookies.Add(cookie);
            Request request = new Request(path.TrimStart('/'), query, string.Join("; ", cookies.ToArray()), range);
            // Waits for EndOfRequest for up to 30 seconds, then goes on with whatever has been
            // captured.
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(30000);
            foreach (KeyValuePair<string, string> header in request.Headers)
            {
                if (!string.Equals(header.Key, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) continue;
                // Only the name=value before the first ';' is kept, so "sid=42; path=/" stores sid
                // as 42.
                string pairText = header.Value.Split(';')[0];
                int equals = pairText.IndexOf('=');
                string name = pairText.Substring(0, equals), value = pairText.Substring(equals + 1);
                // A cleared cookie (sign-out, undo) comes back with an empty value.
                if (value.Length == 0) jar.Remove(name);
                else jar[name] = value;
            }

            // The output has the status line, the headers in the order sent, a blank line, the
            // body decoded as UTF-8 whatever charset was declared, and two newlines separating it
            // from the next request.
            StringBuilder output = new StringBuilder();
            output.AppendFormat("HTTP {0} {1}\n", request.Status, request.StatusText);
            foreach (KeyValuePair<string, string> header in request.Headers) output.AppendFormat("{0}: {1}\n", header.Key, header.Value);
            output.Append('\n');
            output.Append(Encoding.UTF8.GetString(request.Body.ToArray()));
            output.Append("\n\n");
            return output.ToString();
        }
    }

    /// <summary>A worker request with Cookie and Range headers, and a captured response.</summary>
    internal sealed class Request : SimpleWorkerRequest
    {
        private readonly string cookie, range;

        public Request(string page, string query, string cookie, string range)
            : base(page, query, TextWriter.Null)
        {
            this.cookie = cookie;
            this.range = range;
        }

        /// <summary>
        /// Done is set by EndOfRequest, and Headers and Body collect the response in the order the
        /// runtime sends it. Status keeps 200 OK if SendStatus is never called.
        /// </summary>
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
        public readonly List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public readonly MemoryStream Body = new MemoryStream();
        public int Status = 200;
        public string StatusText = "OK";

        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                // An empty cookie string becomes null so that no Cookie header is seen; a null
                // range likewise means no Range header.
                case HeaderCookie: return string.IsNullOrEmpty(cookie) ? null : cookie;
                case HeaderRange: return range;
                default: return base.GetKnownRequestHeader(index);
            }
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Status = statusCode;
            StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            Body.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                // A negative length means the rest of the file from offset, so a 1000-byte file
                // read from offset 200 sends 800 bytes; a single Read writes whatever it returns.
                if (length < 0) length = file.Length - offset;
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                Body.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException("file handles are not served by this host");
        }

        public override void EndOfRequest()
        {
            Done.Set();
        }
    }
}
