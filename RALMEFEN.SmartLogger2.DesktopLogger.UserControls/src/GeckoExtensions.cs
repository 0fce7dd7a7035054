/*
 * Runs a named JavaScript function in the page shown by a Gecko browser, passing one string
 * argument.
 */
using System;
using Gecko;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
    public static class GeckoExtensions
    {
        public static void ExecuteScript(this GeckoWebBrowser geckoWebBrowser, string functionName, string functionParams)
        {
            if (geckoWebBrowser == null)
                throw new ArgumentNullException("geckoWebBrowser");

            // Backslashes are doubled before quotes are escaped, otherwise the backslashes added
            // for the quotes would be doubled as well. For example, a'b becomes a\'b inside the
            // single-quoted literal.
            var escapedParams = (functionParams ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            var scriptToExecute = string.Format("javascript:void({0}('{1}'))", functionName, escapedParams);
            geckoWebBrowser.Navigate(scriptToExecute);
        }
    }
}
