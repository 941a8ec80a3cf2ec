// Stand-in for WebView2.DevTools.Dom, which is not served here: a DevTools context that answers CSS
// queries on the page that the WebView2 stand-in has loaded now, with AngleSharp doing the selection.
using System.Linq;
using System.Threading.Tasks;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            return Task.FromResult(new WebView2DevToolsContext(coreWebView2));
        }
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 coreWebView2;

        internal WebView2DevToolsContext(CoreWebView2 coreWebView2)
        {
            this.coreWebView2 = coreWebView2;
        }

        public async Task<HtmlElement> QuerySelectorAsync(string selector)
        {
            return (await QuerySelectorAllAsync(selector)).FirstOrDefault();
        }

        public Task<HtmlElement[]> QuerySelectorAllAsync(string selector)
        {
            var elements = coreWebView2.Document?.QuerySelectorAll(selector).Select(element => new HtmlElement(coreWebView2, element)).ToArray();
            return Task.FromResult(elements ?? new HtmlElement[0]);
        }

        public Task DisposeAsync()
        {
            return Task.CompletedTask;
        }
    }

    public class HtmlElement
    {
        private readonly CoreWebView2 coreWebView2;
        private readonly IElement element;

        internal HtmlElement(CoreWebView2 coreWebView2, IElement element)
        {
            this.coreWebView2 = coreWebView2;
            this.element = element;
        }

        public Task<T> GetAttributeAsync<T>(string name)
        {
            return Task.FromResult((T)(object)element.GetAttribute(name));
        }

        public Task<string> GetInnerTextAsync()
        {
            // This stub gives textContent, which includes hidden and script text. The real library
            // reads innerText, which follows the rendered layout.
            return Task.FromResult(element.TextContent);
        }

        public Task ClickAsync(object options = null)
        {
            // Here only a link does anything, by navigating to its href. The real library clicks
            // with a simulated mouse at the element.
            if (element is IHtmlAnchorElement link)
            {
                coreWebView2.Navigate(link.Href);
            }
            return Task.CompletedTask;
        }

        // Nothing is drawn, so there is nothing to scroll.
        public Task ScrollIntoViewIfNeededAsync(object rect = null)
        {
            return Task.CompletedTask;
        }
    }
}
