// Stand-in for the WebView2 control (Microsoft.Web.WebView2.WinForms, Microsoft.Web.WebView2.Core),
// whose Edge runtime needs Windows: it renders nothing but the page's address and title, loads pages
// over HTTP and parses them with AngleSharp, and lets a WebResourceRequested handler block a request
// whose URL matches a filter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        /// <summary>
        /// Creates the core at once and completes synchronously, whereas WebView2 starts its
        /// browser process asynchronously.
        /// </summary>
        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2.NavigationCompleted += (sender, e) => Invalidate();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
            }
            return Task.CompletedTask;
        }

        public void Stop()
        {
            CoreWebView2?.Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, CoreWebView2?.Source + "\n" + CoreWebView2?.DocumentTitle, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext
    {
        All
    }

    public class CoreWebView2
    {
        private readonly IBrowsingContext context = BrowsingContext.New(Configuration.Default.WithDefaultLoader());
        private readonly List<Regex> filters = new List<Regex>();
        private int navigationId;

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();

        public string Source { get; private set; } = "about:blank";

        public string DocumentTitle => Document?.Title ?? "";

        // The page now loaded, read by the WebView2.DevTools.Dom stand-in.
        internal IDocument Document { get; private set; }

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            // The resource context is ignored in this stub, unlike WebView2. Each * matches any
            // run of characters, and the whole address must match.
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$"));
        }

        public async void Navigate(string uri)
        {
            int id = ++navigationId;
            Source = uri;
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            // Only the address given to Navigate is checked. WebView2 raises WebResourceRequested
            // for each matching request, subresources included.
            if (filters.Any(filter => filter.IsMatch(uri)))
            {
                WebResourceRequested?.Invoke(this, request);
            }

            IDocument document = null;
            if (request.Response == null)
            {
                try
                {
                    document = await context.OpenAsync(uri);
                }
                catch (Exception)
                {
                    // A page that can't be had completes as a failed navigation, as in the browser.
                }
            }
            if (id != navigationId)
            {
                return;
            }

            Document = document;
            int status = document != null ? (int)document.StatusCode : request.Response?.StatusCode ?? 0;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = status >= 200 && status < 300 });
        }

        public void Stop()
        {
            navigationId++;
        }
    }

    public class CoreWebView2Environment
    {
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
        {
            // Only the status code is kept here. The content, reason phrase and headers are
            // dropped, unlike WebView2.
            return new CoreWebView2WebResourceResponse { StatusCode = statusCode };
        }
    }

    public class CoreWebView2WebResourceResponse
    {
        public int StatusCode { get; internal set; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
    }
}
