/*
 * Runs the example web site in a host executable under mono, as a child process, and checks the
 * responses it prints. One Serve call is one run of the host, with its requests given in order;
 * cookies and session data carry from one request to the next within a run, so SignIn followed by
 * Who.aspx sees the signed-in user. ServePage builds a throwaway site from the example's bin
 * folder and web.config plus one page, runs it, lets the test inspect the folder, and then deletes
 * it. Body cuts the printed output into single responses. One test runs a page's client script in
 * Jint to check what it does.
 */
namespace Valleza.Tests
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using Jint;
    using Xunit;

    /// <summary>
    /// Valleza.Web's page jobs through the example host over the example site, with the directory
    /// stand-in and the second local server that .ci/run starts.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Found once, when the class is first used, by walking up from the test binaries to the
        /// folder that holds Valleza.slnx.
        /// </summary>
        private static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            string directory = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "Valleza.slnx"))) directory = Path.GetDirectoryName(directory);
            return directory;
        }

        /// <summary>Runs the host on the given requests to the example site and returns what it printed.</summary>
        private static string Serve(params string[] requests)
        {
            return ServeSite(Path.Combine(Root, "examples", "WebSite"), requests);
        }

        private static string ServeSite(string site, params string[] requests)
        {
            // The command line is the host executable, then the site folder, then each request
            // quoted, in order. Option arguments such as "--range" and its value are passed the
            // same way, as separate arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(site, "bin", "WebHost.exe") + "\" \"" + site + "\" " + string.Join(" ", requests.Select(r => "\"" + r + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process host = Process.Start(start))
            {
                // All output is read before WaitForExit, so a full output pipe cannot block the
                // host while the test is waiting for it to exit.
                string output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return output;
            }
        }

        /// <summary>Runs the host on a site of its own: the example's bin and web.config and the given page.</summary>
        private static string ServePage(string name, string page, Action<string> check, params string[] requests)
        {
            // A GUID keeps each temporary site apart from other tests' sites.
            string site = Path.Combine(Path.GetTempPath(), "site_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            // Only the top-level files of the example's bin folder are copied; its subfolders are
            // not.
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "examples", "WebSite", "bin"))) File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)));
            File.Copy(Path.Combine(Root, "examples", "WebSite", "web.config"), Path.Combine(site, "web.config"));
            File.WriteAllText(Path.Combine(site, name), page);
            try
            {
                string output = ServeSite(site, requests);
                // The check runs after the host has exited but before the folder is deleted, so it
                // can look at files the page created or did not create.
                check(site);
                return output;
            }
            finally
            {
                // The site is deleted even when the check or the host run throws.
                Directory.Delete(site, true);
            }
        }

        private static string Body(string output, int response)
        {
            // The split keeps each "HTTP nnn " line at the start of its own piece. Because the
            // output begins with a response, piece 0 is empty, hence the +1: for "HTTP 200 …\nHTTP
            // 302 …", Body(output, 1) returns the 302 response.
            return Regex.Split(output, @"(?m)^(?=HTTP \d{3} )")[response + 1];
        }

        [Fact]
        public void SignInCookieRestoresTheUserUntilSignOut()
        {
            // Four requests in one run: sign in, read the user, sign out, read again. The cookie
            // set by the first request is what identifies the user in the second.
            string output = Serve("SignIn.aspx?user=ann", "Who.aspx", "SignOut.aspx", "Who.aspx");
            Assert.Contains("signed in: True as ann", Body(output, 0));
            Assert.Contains("user: ann; in Users: True; id: 7; data: profile", Body(output, 1));
            // Signing out sends the .VALLEZA cookie back with an empty value and an expiry date.
            Assert.Contains(".VALLEZA=; path=/; expires=", Body(output, 2));
            Assert.Contains("anonymous", Body(output, 3));
        }

        [Fact]
        public void PersistentSignInLastsItsDays()
        {
            string who = Body(Serve("SignIn.aspx?user=ann&days=30", "Who.aspx"), 1);
            // A 30-day sign-in must expire more than 29 days from now; the spare day absorbs the
            // time the run takes.
            Assert.True(DateTime.Parse(Regex.Match(who, "expires: (\\S+)").Groups[1].Value, CultureInfo.InvariantCulture) > DateTime.Now.AddDays(29));
        }

        [Fact]
        public void OnlineUsersAreTrackedAndSignOutDropsThem()
        {
            string output = Serve("SignIn.aspx?user=ann", "Online.aspx", "SignOut.aspx", "Online.aspx");
            Assert.Contains("online: ann from 127.0.0.1", Body(output, 1));
            Assert.DoesNotContain("online: ann", Body(output, 3));
            // An anonymous request to a page without session state is served; a user's entry can
            // be made outside any request.
            output = ServePage("NoSession.aspx", "<%@ Page Language=\"C#\" EnableSessionState=\"false\" %>served", site => { }, "NoSession.aspx");
            Assert.StartsWith("HTTP 200", Body(output, 0));
            // The constructor keeps the host address exactly as it was given.
            Assert.Equal("10.0.0.1", new Valleza.Web.LgbLogonUserInfo("ann", DateTime.Now, "10.0.0.1").HostIP);
        }

        [Fact]
        public void PageErrorIsPublished()
        {
            string output = Serve("Throw.aspx");
            Assert.Contains("HTTP 500", output);
            // [^\n]* keeps the match on one line. The published entry shows the page's
            // InvalidOperationException wrapped in an HttpUnhandledException.
            Assert.Matches("Error: 0 : System.Web.HttpUnhandledException[^\n]*---> System.InvalidOperationException: example failure for ExceptionCatchModule", output);
        }

        [Fact]
        public void FileIsSentWholeAndFromARange()
        {
            // Each "--range" and its value apply to the request that follows them. The three
            // responses are the whole file, the file from byte 10, and bytes 0 to 9.
            string output = Serve("Download.aspx", "--range", "bytes=10-", "Download.aspx?resume=1", "--range", "bytes=0-9", "Download.aspx?resume=1");
            string whole = Body(output, 0), part = Body(output, 1), head = Body(output, 2);
            Assert.Contains("Content-Disposition: attachment; filename=sample.txt", whole);
            Assert.Contains("\n\nValleza sample file: 0123456789", whole);
            Assert.StartsWith("HTTP 206", part);
            // The file is 58 bytes long, and the end of the range is inclusive, so bytes=10- gives
            // bytes 10 to 57, which is 48 bytes.
            Assert.Contains("Content-Range: bytes 10-57/58", part);
            // "\n\n" ends the headers, so the body of the partial response starts at byte 10,
            // "mple file".
            Assert.Contains("\n\nmple file: 0123456789", part);
            Assert.Contains("Content-Range: bytes 0-9/58", head);
            Assert.Contains("\n\nValleza sa", head);
            // Bytes 0 to 9 are exactly ten characters, "Valleza sa"; the eleventh character, "m",
            // must not be sent.
            Assert.DoesNotContain("Valleza sam", head);
            // A local address is refused, and a missing file is not made.
            output = ServePage("Edge.aspx", @"<%@ Page Language=""C#"" %>
<script runat=""server"">
    void Page_Load(object sender, EventArgs e)
    {
        Response.Write(""local: "" + Valleza.Web.LgbDownLoad.IntermittentDownloadFileToClient(""http://localhost/web.config"", Server.MapPath(""~/web.config""), ""web.config"") + ""\n"");
        Valleza.Web.LgbDownLoad.IntermittentDownloadFileToClient(""http://127.0.0.2/missing.txt"", Server.MapPath(""~/missing.txt""), ""missing.txt"");
    }
</script>", site => Assert.False(File.Exists(Path.Combine(site, "missing.txt"))), "Edge.aspx");
            Assert.Contains("local: False", Body(output, 0));
        }

        [Fact]
        public void RemoteFileIsSavedAndReadButALocalOneIsRefused()
        {
            // The page's default address is fetched, saved and read back. The loopback address on
            // port 8081, given explicitly, is refused, and no "file:" line is printed for it.
            string output = Serve("Fetch.aspx", "Fetch.aspx?url=http://127.0.0.1:8081/remote.txt");
            Assert.Contains("saved: True\nfile: remote interface data\nread: remote interface data", Body(output, 0));
            Assert.Contains("saved: False", Body(output, 1));
            Assert.DoesNotContain("file:", Body(output, 1));
        }

        [Fact]
        public void GridIsPagedAndSorted()
        {
            string page = Body(Serve("Grid.aspx?page=2&sort=Name"), 0);
            // Page 2 of a three-page grid sorted by Name.
            Assert.Contains("Current Page:2/ Total Pages:3", page);
            // The second page, sorted by name, holds exactly these three names in this order.
            Assert.Equal(new[] { "delta", "echo", "foxtrot" }, Regex.Matches(page, @"<td>\d+</td><td>(\w+)</td>").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Contains("function ValidateNumeric(", page);
            // A negative page number falls back to page 1.
            Assert.Contains("Current Page:1/ Total Pages:3", Body(Serve("Grid.aspx?page=-2"), 0));
        }

        [Fact]
        public void EachClientScriptIsRegisteredInThePage()
        {
            string page = Body(Serve("Scripts.aspx"), 0);
            // Every script and element that the Scripts page registers. &#39; is how the page
            // encodes an apostrophe inside an attribute.
            foreach (string name in new[] { "function lgb__HideWait()", "<script>lgb__HideWait();</script>", "function lgb__lgbCheckLength(", "function lgb__lgbConfirmCheckLength(", "if(Letters.indexOf(c)>=0)", "function ValidateNumeric(", "function lgb__DropDownKeyPress(", "function lgb__ShowCalendar(", "id=\"lgb__CalendarDiv\"", "function lgb__AddUpload()", "id=\"lgb__UploadList\"", "function lgb__SetDisplayStyle(controlID, state)", "lgb__SetDisplayStyle(&#39;panel&#39;, &#39;none&#39;)", "enctype=\"multipart/form-data\"", "alert(\"Scripts registered.\")" })
            {
                Assert.Contains(name, page);
            }
            Assert.Contains("return lgb__lgbConfirmCheckLength(&#39;txtName&#39;, &#39;5&#39;, &#39;At most 5 characters.&#39;, &#39;True&#39;);", page);
            // A request with an empty __EVENTTARGET still renders the call that hides the wait
            // message.
            Assert.Contains("<script>lgb__HideWait();</script>", Body(Serve("Scripts.aspx?__EVENTTARGET="), 0));
        }

        [Fact]
        public void SpecialCharacterCheckRefusesOnlyItsCharacters()
        {
            string page = Body(Serve("Scripts.aspx"), 0);
            // Takes the script block that defines isInSpecialCharCollect. The tempered pattern
            // stops at the first </script>, and Singleline lets "." match across lines.
            string script = Regex.Match(page, "<script language=\"javascript\">((?:(?!</script>).)*function isInSpecialCharCollect(?:(?!</script>).)*)</script>", RegexOptions.Singleline).Groups[1].Value;
            // The onclick handler is HTML-decoded so that Jint receives real quote characters.
            string onClick = WebUtility.HtmlDecode(Regex.Match(page, "name=\"btnSpecial\"[^>]*onclick=\"([^\"]*)\"").Groups[1].Value);
            string alerted = null;
            // alert is replaced by a function that stores its message, so alerted stays null
            // unless the script calls alert.
            Engine browser = new Engine().SetValue("alert", new Action<string>(message => alerted = message));
            // A minimal document object: getElementById("txtName") returns an object whose value
            // is the global variable text, and any other id returns null.
            browser.Execute("var text; var document = { getElementById: function (id) { return id == 'txtName' ? { value: text } : null; } };").Execute(script);
            // The onclick body is wrapped in a function so that its return statement is legal, and
            // the click result is read as a boolean.
            Func<string, bool> click = text => browser.SetValue("text", text).Evaluate("(function () { " + onClick + " })()").AsBoolean();
            Assert.True(click("ann"));
            Assert.Null(alerted);
            // "<b>" contains refused characters, so the click returns false and the script alerts
            // the message.
            Assert.False(click("<b>"));
            Assert.Equal("No < > & or ' please.", alerted);
        }

        [Fact]
        public void MenusOfTwoFilesAreCachedApart()
        {
            // Two menu files, and a page that renders two LgbMenus from behind the licence check.
            string output = ServePage("Menus.aspx", @"<%@ Page Language=""C#"" %>
<script runat=""server"">
    void Page_Load(object sender, EventArgs e)
    {
        foreach (string name in new[] { ""Alpha"", ""Bravo"" })
        {
            System.IO.File.WriteAllText(Server.MapPath(""~/"" + name + "".xml""), ""<?xml version=\""1.0\""?><Menus><Item ID=\"""" + name + ""\"" Text=\"""" + name + ""\"" NavigateUrl=\""#\"" Width=\""80\"" /></Menus>"");
            Valleza.Web.UI.WebControls.LgbMenus menus = new Valleza.Web.UI.WebControls.LgbMenus();
            menus.DataFile.MenusXmlFile = ""~/"" + name + "".xml"";
            Controls.Add(menus);
            System.IO.StringWriter html = new System.IO.StringWriter();
            menus.GetType().GetMethod(""RenderMenus"", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menus, new object[] { new HtmlTextWriter(html) });
            Response.Write(html);
        }
    }
</script>", site => { }, "Menus.aspx");
            // Both links appear, so each menu is rendered from its own file and not from whichever
            // file was read first.
            string page = Body(output, 0);
            Assert.Contains(">Alpha</a>", page);
            Assert.Contains(">Bravo</a>", page);
        }

        [Fact]
        public void WindowsUserHelpersAndSimulation()
        {
            // Seven requests: sign in, check the user, simulate another user, check twice, undo
            // the simulation, check once more. %5C is an encoded backslash between the domain and
            // the alias.
            string output = Serve("SignIn.aspx?user=CORP%5Cann", "Windows.aspx", "Windows.aspx?simulate=CORP%5Cbob", "Windows.aspx", "Windows.aspx", "Windows.aspx?undo=1", "Windows.aspx");
            Assert.Contains("simulation: False", Body(output, 1));
            Assert.Contains("alias: ann; domain: CORP; e-mail: ann@corp.test", Body(output, 1));
            Assert.Contains("from: noreply@corp.test; webmaster: webmaster@corp.test; smtp: smtp.corp.test; administrator: True; denied: ~/Denied.aspx", Body(output, 1));
            Assert.Contains("simulation: True bob CORP", Body(output, 3));
            Assert.Contains("alias: bob; domain: CORP; e-mail: bob@corp.test", Body(output, 3));
            // While another user is simulated, the administrator check follows the simulated user
            // and not the one who signed in.
            Assert.Contains("administrator: False", Body(output, 3));
            // The simulation is still in force one request later, so it lasts across requests
            // until it is undone.
            Assert.Contains("simulation: True bob CORP", Body(output, 4));
            Assert.Contains("simulation: False", Body(output, 6));
        }

        [Fact]
        public void DisplayNameComesFromTheDirectory()
        {
            // The display name comes from the directory lookup; an alias the directory does not
            // know comes back unchanged as its own display name.
            string output = Serve("SignIn.aspx?user=ann", "Windows.aspx?alias=CORP%5Cann", "Windows.aspx?alias=nobody");
            Assert.Contains("display name: Ann Example", Body(output, 1));
            Assert.Contains("display name: nobody", Body(output, 2));
        }

        [Fact]
        public void UnlicensedControlsShowTheDemoWarning()
        {
            string page = Body(Serve("Controls.aspx"), 0);
            // Each of the page's three unlicensed controls renders the demo warning, and the page
            // has no WebResource.axd reference.
            Assert.Equal(3, Regex.Matches(page, "this control is not licensed \\(demo version\\)").Count);
            Assert.Contains("id=\"LgbCalendar1\"", page);
            Assert.DoesNotContain("WebResource.axd", page);
        }
    }
}
