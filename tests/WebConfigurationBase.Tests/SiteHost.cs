/*
 * Runs the example ASP.NET site inside the test process and drives it like a browser.
 * ApplicationHost creates SiteHost in the site's own application domain, and the tests call it
 * across that boundary. Run executes seed code there, Data reads values stored there, and Process
 * pushes one request through HttpRuntime. It uses a SimpleWorkerRequest subclass that captures the
 * status, the redirect location and the session cookie. Browser lives on the test side: it keeps
 * the cookie between requests, holds the last HTML and rebuilds form posts from it with regular
 * expressions. Constructing a Browser seeds the site and loads Default.aspx, so it is ready to use
 * at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebConfigurationBase.Tests
{
    /// <summary>
    /// Hosts the example site in process (its own application domain) and serves requests to it.
    /// </summary>
    public class SiteHost : MarshalByRefObject
    {
        /// <summary>
        /// Created lazily on first use and never reset, so all tests in the process share one site
        /// domain.
        /// </summary>
        private static SiteHost instance;

        public static SiteHost Instance
        {
            get
            {
                if (instance == null)
                {
                    // The example site folder is taken as five directory levels above the test
                    // output directory.
                    string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../example"));
                    // ApplicationHost loads SiteHost from the site's bin folder, so the test
                    // assembly is copied there first. The overwrite flag replaces a copy left by
                    // an earlier run.
                    File.Copy(typeof(SiteHost).Assembly.Location, Path.Combine(site, "bin", Path.GetFileName(typeof(SiteHost).Assembly.Location)), true);
                    // What comes back is a proxy; calls on it execute in the site's domain.
                    instance = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);
                    // A first request starts the web application before any test sends its own;
                    // its response is discarded.
                    instance.Process("Default.aspx", null, null);
                }
                return instance;
            }
        }

        /// <summary>
        /// A null lease never expires, so the proxy stays connected however long the test run
        /// takes.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>Runs code in the site's application domain.</summary>
        public void Run(CrossAppDomainDelegate action)
        {
            // This object lives in the site's domain, so the delegate runs there and sees that
            // domain's statics, such as its AtlasServer.Instance.
            action();
        }

        /// <summary>A value that code run in the site's application domain stored with SetData.</summary>
        public object Data(string name)
        {
            return AppDomain.CurrentDomain.GetData(name);
        }

        /// <summary>Serves one request; returns status, location, cookie and body.</summary>
        public string[] Process(string page, string body, string cookie)
        {
            // The response body is collected here and returned as the last array element.
            StringWriter output = new StringWriter();
            WorkerRequest request = new WorkerRequest(page, body == null ? null : Encoding.UTF8.GetBytes(body), cookie, output);
            // ProcessRequest can return before the response is complete, so Process waits for
            // EndOfRequest to signal Done before reading the results.
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            // The element order is status, location, cookie, body; Browser.Send reads them by
            // these indexes.
            return new[] { request.Status.ToString(), request.Location, request.Cookie, output.ToString() };
        }

        private class WorkerRequest : SimpleWorkerRequest
        {
            private readonly string path;
            private readonly byte[] body;
            private readonly string cookie;

            /// <summary>
            /// The base class gets the page without its query, plus the query text. For example,
            /// "Default.aspx?x=1" gives page "Default.aspx" and query "x=1", or an empty query when
            /// there is no '?'.
            /// </summary>
            public WorkerRequest(string page, byte[] body, string cookie, TextWriter output) : base(page.Split('?')[0], page.Contains("?") ? page.Substring(page.IndexOf('?') + 1) : string.Empty, output)
            {
                // The same page part with a leading slash, for example "/Default.aspx", serves as
                // both URI path and file path.
                path = "/" + page.Split('?')[0];
                this.body = body;
                this.cookie = cookie;
            }

            public ManualResetEvent Done { get; } = new ManualResetEvent(false);
            /// <summary>
            /// Stays 200 unless SendStatus reports another code.
            /// </summary>
            public int Status { get; private set; } = 200;
            public string Location { get; private set; }
            public string Cookie { get; private set; }

            public override string GetUriPath() { return path; }

            public override string GetFilePath() { return path; }

            public override string GetPathInfo() { return string.Empty; }

            /// <summary>
            /// A request with a body is a POST; without one it is a GET.
            /// </summary>
            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }

            public override string GetKnownRequestHeader(int index)
            {
                switch (index)
                {
                    case HeaderCookie: return cookie;
                    // POST bodies are sent as UTF-8 form data, matching the Encoding.UTF8 bytes
                    // that Process creates.
                    case HeaderContentType: return body == null ? null : "application/x-www-form-urlencoded; charset=utf-8";
                    // Gives null for a GET, so no Content-Length header is sent.
                    case HeaderContentLength: return body?.Length.ToString();
                    default: return base.GetKnownRequestHeader(index);
                }
            }

            public override byte[] GetPreloadedEntityBody() { return body; }

            /// <summary>
            /// The whole body is handed over preloaded, so the runtime never tries to read more
            /// from a stream.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

            public override void SendKnownResponseHeader(int index, string value)
            {
                if (index == HeaderLocation)
                {
                    Location = value;
                }
                else if (index == HeaderSetCookie)
                {
                    // Only the name=value part before the first ';' is kept, dropping attributes
                    // such as path. If several cookies are set, the last one wins.
                    Cookie = value.Split(';')[0];
                }
            }

            public override void SendUnknownResponseHeader(string name, string value)
            {
                // Unknown header names are mapped to a known index by name. Names matching no
                // known header fall through both branches and are dropped.
                SendKnownResponseHeader(GetKnownResponseHeaderIndex(name), value);
            }

            public override void EndOfRequest()
            {
                base.EndOfRequest();
                // Signalled after the base class finishes, which releases the wait in Process.
                Done.Set();
            }
        }
    }

    /// <summary>
    /// A browser session on the example site: keeps the session cookie and posts the last page's form back.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// The session cookie, carried from response to request so the site sees one session.
        /// </summary>
        private string cookie;

        public Browser(CrossAppDomainDelegate seed)
        {
            // The seed runs in the site's domain before the first page is loaded, so Html and
            // Location are set when the constructor returns.
            SiteHost.Instance.Run(seed);
            Get("Default.aspx");
        }

        public string Html { get; private set; }
        public string Location { get; private set; }

        public void Get(string page)
        {
            Send(page, null);
        }

        /// <summary>The name of the form field whose name ends with the suffix.</summary>
        public string Field(string suffix)
        {
            // Names are HTML-decoded before matching. First throws if no field name ends with the
            // suffix.
            return Regex.Matches(Html, "name=\"([^\"]*)\"").Cast<Match>().Select(match => HttpUtility.HtmlDecode(match.Groups[1].Value)).First(name => name.EndsWith(suffix));
        }

        /// <summary>Posts the form as a browser does: its fields, changed by the given names and values.</summary>
        public void Post(params string[] namesAndValues)
        {
            // The form is rebuilt as a browser would send it. Inputs are sent with their value, or
            // an empty one if absent. Checkboxes and radio buttons are sent only when checked.
            // Submit buttons are skipped, so only a button passed in namesAndValues counts as
            // clicked.
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(Html, "<input([^>]*)>"))
            {
                // Reads a quoted attribute from the tag text and gives null when it is absent. The
                // checks below rely on that null, for example for "checked".
                Func<string, string> attribute = name => Regex.Match(input.Groups[1].Value, "\\b" + name + "=\"([^\"]*)\"") is Match match && match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
                string type = attribute("type");
                if (attribute("name") != null && type != "submit" && (type != "checkbox" && type != "radio" || attribute("checked") != null))
                {
                    fields.Add(new KeyValuePair<string, string>(attribute("name"), attribute("value") ?? string.Empty));
                }
            }
            foreach (Match textArea in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
            {
                // One leading line break is trimmed from the textarea content, as browsers do.
                fields.Add(new KeyValuePair<string, string>(HttpUtility.HtmlDecode(textArea.Groups[1].Value), HttpUtility.HtmlDecode(textArea.Groups[2].Value).TrimStart('\r', '\n')));
            }
            // The arguments are read as name/value pairs. Each name's existing fields are removed
            // and the new value is added, and a null value only removes them. Names ending in
            // "$select" are not removed, so several grid-row selections can be posted side by
            // side.
            for (int index = 0; index < namesAndValues.Length; index += 2)
            {
                fields.RemoveAll(field => field.Key == namesAndValues[index] && !namesAndValues[index].EndsWith("$select"));
                if (namesAndValues[index + 1] != null)
                {
                    fields.Add(new KeyValuePair<string, string>(namesAndValues[index], namesAndValues[index + 1]));
                }
            }
            // Every post goes to Default.aspx as a URL-encoded form body.
            Send("Default.aspx", string.Join("&", fields.Select(field => HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value))));
        }

        /// <summary>Clicks a link or control that posts back through __doPostBack.</summary>
        public void PostBack(string target, string argument)
        {
            // ASP.NET reads these two hidden fields to raise the postback event of the target
            // control.
            Post("__EVENTTARGET", target, "__EVENTARGUMENT", argument);
        }

        /// <summary>The postback target of a link whose control id ends with the suffix.</summary>
        public string Target(string suffix)
        {
            // The quotes around the target appear in the page HTML-encoded as &#39;. When nothing
            // matches, the result is an empty string.
            return Regex.Match(Html, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(suffix) + ")&#39;").Groups[1].Value;
        }

        /// <summary>The select field name and ObjectID of the grid row that shows the text.</summary>
        public string[] Row(string text)
        {
            // Singleline lets '.' cross line breaks. The (?!</tr>) guard keeps the match inside
            // one table row between the select input and the text. When no row matches, both
            // values are empty strings.
            Match match = Regex.Match(Html, "name=\"([^\"]*\\$select)\" value=\"([^\"]*)\"(?:(?!</tr>).)*?>" + Regex.Escape(text) + "<", RegexOptions.Singleline);
            return new[] { match.Groups[1].Value, match.Groups[2].Value };
        }

        /// <summary>Clicks the node of the host page's list with the given text.</summary>
        public void ClickNode(string name)
        {
            // The node's numeric argument is found by the link text. First throws when no node has
            // that text.
            PostBack("ListNodes", Regex.Matches(Html, "__doPostBack\\(&#39;ListNodes&#39;,&#39;(\\d+)&#39;\\)\">([^<]*)<").Cast<Match>().First(match => match.Groups[2].Value == name).Groups[1].Value);
        }

        private void Send(string page, string body)
        {
            string[] response = SiteHost.Instance.Process(page, body, cookie);
            // Keeps the previous cookie when a response sets none.
            cookie = response[2] ?? cookie;
            Location = response[1];
            Html = response[3];
            // 200 and 302 are accepted. Any other status throws, with the page body in the message
            // to aid diagnosis.
            if (response[0] != "200" && response[0] != "302")
            {
                throw new WebException("HTTP " + response[0] + ": " + Html);
            }
        }
    }
}
