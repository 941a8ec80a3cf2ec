using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// The tool window's wrapper of its WebView2 control and of the DevTools context (the driver) on it.
    /// </summary>
    public class WebView2Helper
    {
        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; set; }
        public WebView2DevToolsContext Driver { get; set; }

        public WebView2Helper(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            WebView = webView;
        }

        public async Task InitBrowser()
        {
            await WebView.EnsureCoreWebView2Async();
            await InitDriver("");
        }

        public async Task InitDriver(string url)
        {
            Driver = await WebView.CoreWebView2.CreateDevToolsContextAsync();
            if (!string.IsNullOrEmpty(url))
            {
                await NavigateAndWaitAsync(url, 30_000);
            }
        }

        /// <summary>
        /// Goes to url and waits until the page has loaded or timeoutMs has passed.
        /// </summary>
        public async Task NavigateAndWaitAsync(string url, int timeoutMs)
        {
            var completed = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> handler = (sender, e) => completed.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += handler;
            WebView.CoreWebView2.Navigate(url);
            await Task.WhenAny(completed.Task, Task.Delay(timeoutMs));
            WebView.CoreWebView2.NavigationCompleted -= handler;
        }

        public void DisposeBrowser()
        {
            WebView.Dispose();
        }

        /// <summary>
        /// Blocks every request whose address matches one of the patterns (* is a wildcard).
        /// </summary>
        public void InitFilterUrl(string[] patterns, CoreWebView2WebResourceContext context)
        {
            foreach (var pattern in patterns)
            {
                WebView.CoreWebView2.AddWebResourceRequestedFilter(pattern, context);
            }
            WebView.CoreWebView2.WebResourceRequested += (sender, e) =>
            {
                e.Response = WebView.CoreWebView2.Environment.CreateWebResourceResponse(null, 403, "Blocked", "");
            };
        }

        /// <summary>
        /// The first element that the selector finds on the page, or null when there is none, no context,
        /// or the query fails (unless throwOnError).
        /// </summary>
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext context, string selector, bool throwOnError)
        {
            if (context == null)
            {
                return null;
            }
            try
            {
                return await context.QuerySelectorAsync(selector);
            }
            catch (Exception) when (!throwOnError)
            {
                return null;
            }
        }
    }
}
