/*
 * Returns a prefix of ../ segments that leads from the current request's folder back to the top of
 * the URL path, ignoring any query string.
 */
using System;
using System.Linq;
using System.Web;

namespace WebUI
{
    internal class CommonHelper
    {
        public static string GetPrePath()
        {
            string url;

            if (!string.IsNullOrEmpty(HttpContext.Current.Request.RawUrl))
            {
                url = HttpContext.Current.Request.RawUrl;

                if (url.IndexOf("?") != -1)
                    url = url.Substring(0, url.IndexOf("?"));
            }
            else
            {
                url = HttpContext.Current.Request.Url.AbsolutePath;
            }

            var path = url.Split('/');
            var sepCounts = path.Length - 1;

            if (sepCounts < 1)
                return "";

            // Example: /a/b/page.aspx splits into four parts, so three empty entries join to
            // ../../, while /page.aspx gives an empty prefix.
            string[] paths = new string[sepCounts];
            return string.Join("../", paths);
        }
    }
}
