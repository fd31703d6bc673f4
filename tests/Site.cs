/*
 * Serves tests/site with serve.sh (fastcgi-mono-server4 behind nginx on 127.0.0.1) for the whole
 * run, and requests its pages the way a browser does: a GET, then a post of the form with the
 * hidden fields the page wrote. Pages come back HTML-decoded, so attributes read as written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace WebUI.WebControls.Tests
{
    public sealed class Site : IDisposable
    {
        private readonly Process _host;
        private readonly HttpClient _client;

        public Site()
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "serve.sh")))
                root = Path.GetDirectoryName(root);
            string port = Environment.GetEnvironmentVariable("WEBUI_TEST_PORT") ?? "18080";
            _host = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(root, "serve.sh"), Path.Combine(root, "tests", "site"), port }));
            _client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromMinutes(2) };
            for (int i = 0; i < 300 && !_host.HasExited; i++)
            {
                try { if (_client.GetAsync("web.config").Result.StatusCode != HttpStatusCode.BadGateway) return; }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
            _host.Kill(true);
            throw new InvalidOperationException("serve.sh did not start the site");
        }

        public string Raw(string page)
        {
            return _client.GetStringAsync(page).Result;
        }

        public string Get(string page)
        {
            return WebUtility.HtmlDecode(Raw(page));
        }

        /// <summary>
        /// Posts the form of html back to page with its hidden fields, then the given name and value
        /// pairs, and returns the answer decoded.
        /// </summary>
        public string Post(string page, string html, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
                form.Add(new KeyValuePair<string, string>(Attr(input.Value, "name"), Attr(input.Value, "value") ?? ""));
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.RemoveAll(f => f.Key == fields[i]);
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            HttpResponseMessage answer = _client.PostAsync(page, new FormUrlEncodedContent(form)).Result;
            string text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.IsSuccessStatusCode, text);
            return WebUtility.HtmlDecode(text);
        }

        /// <summary>The value of an attribute in one tag, or null.</summary>
        public static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>The first tag of the html whose id is id.</summary>
        public static string Tag(string html, string id)
        {
            return Regex.Match(html, "<[^<>]*\\sid=\"" + id + "\"[^<>]*>").Value;
        }

        /// <summary>The head of the html, where the controls add their links.</summary>
        public static string Head(string html)
        {
            return Regex.Match(html, "<head>.*</head>", RegexOptions.Singleline).Value;
        }

        /// <summary>The text of the page's result label.</summary>
        public static string Result(string html)
        {
            return Regex.Match(html, "<span id=\"result\">(.*?)</span>").Groups[1].Value;
        }

        public static int Count(string html, string text)
        {
            return Regex.Matches(html, Regex.Escape(text)).Count;
        }

        public void Dispose()
        {
            _client.Dispose();
            // serve.sh stops nginx and the mono server when it is told to end.
            Process.Start("kill", _host.Id.ToString()).WaitForExit();
            _host.WaitForExit();
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
