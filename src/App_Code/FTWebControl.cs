/*
 * Classifies the current request's user agent as phone or tablet, and builds stylesheet link tags
 * that point into the site's CSS folder.
 */
using System.Web;

namespace FTWebControl
{
    public class BasePage : System.Web.UI.Page
    {
    }

    public static class Utility
    {
        static string UserAgent { get { return HttpContext.Current.Request.UserAgent ?? ""; } }

        public static bool IsMobileDevice() { return UserAgent.Contains("Mobile"); }

        /// <summary>
        /// Because &amp;&amp; binds before ||, any agent containing iPad counts as a tablet, while
        /// Android counts only when the agent lacks Mobile.
        /// </summary>
        public static bool IsTabletDevice() { return UserAgent.Contains("iPad") || UserAgent.Contains("Android") && !IsMobileDevice(); }

        public static string IncludeCSS(string name) { return "<link rel=\"stylesheet\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + name + ".css") + "\" />"; }
    }
}
