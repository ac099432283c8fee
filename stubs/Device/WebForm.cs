// Stands in for the browser inside a WebView: what it shows (its URL, or the text of its HTML) and
// the "submit" command, which posts the page's first form as its submit button would, follows
// redirects, and raises the WebView's Navigating/Navigated events for each URL.
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace PhoneStandIn;

static class WebForm
{
    /// <summary>Where a WebView is after a submit, as long as its Source stays the same.</summary>
    sealed class Visit
    {
        public WebViewSource Source;
        public string Url, Html;
    }

    static readonly ConditionalWeakTable<WebView, Visit> Visits = new();

    public static string Shows(WebView view)
    {
        if (Visits.TryGetValue(view, out var visit) && visit.Source == view.Source) return visit.Url;
        return view.Source switch
        {
            UrlWebViewSource u => u.Url ?? "",
            HtmlWebViewSource h => "\"" + TextOf(h.Html) + "\"",
            null => "(blank)",
            var s => s.GetType().Name,
        };
    }

    public static void Submit(WebView view, HttpClient http, Action<string> print)
    {
        string url, html;
        if (Visits.TryGetValue(view, out var visit) && visit.Source == view.Source) (url, html) = (visit.Url, visit.Html);
        else if (view.Source is UrlWebViewSource u) (url, html) = (u.Url, Send(http, new HttpRequestMessage(HttpMethod.Get, u.Url)).Content.ReadAsStringAsync().Result);
        else if (view.Source is HtmlWebViewSource h) (url, html) = (h.BaseUrl, h.Html);
        else throw new PhoneError("the WebView shows nothing");

        var form = Regex.Match(html ?? "", @"<form\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        if (!form.Success) throw new PhoneError("the WebView's page has no form");
        var attrs = Attributes(form.Groups[1].Value);
        var target = Resolve(url, attrs.GetValueOrDefault("action"));
        var fields = Fields(form.Groups[2].Value);
        var request = attrs.GetValueOrDefault("method", "get").Equals("post", StringComparison.OrdinalIgnoreCase)
            ? new HttpRequestMessage(HttpMethod.Post, target) { Content = new FormUrlEncodedContent(fields) }
            : new HttpRequestMessage(HttpMethod.Get, target = target.Split('?')[0] + "?" + new FormUrlEncodedContent(fields).ReadAsStringAsync().Result);

        for (int hop = 0; hop < 10; hop++)
        {
            if (((IWebView)view).Navigating(WebNavigationEvent.NewPage, target))
            {
                print("webview: the app cancelled " + target);
                return;
            }
            var response = Send(http, request);
            print($"webview: {request.Method} {target} -> {(int)response.StatusCode}");
            ((IWebView)view).Navigated(WebNavigationEvent.NewPage, target,
                (int)response.StatusCode < 400 ? WebNavigationResult.Success : WebNavigationResult.Failure);
            // A redirect is always followed with a GET to the Location URL, even for 307 or 308. A
            // browser would resend the same method and form body for those two status codes.
            if ((int)response.StatusCode is >= 300 and < 400 && response.Headers.Location != null)
            {
                target = new Uri(new Uri(target), response.Headers.Location).AbsoluteUri;
                request = new HttpRequestMessage(HttpMethod.Get, target);
                continue;
            }
            Visits.AddOrUpdate(view, new Visit { Source = view.Source, Url = target, Html = response.Content.ReadAsStringAsync().Result });
            return;
        }
        throw new PhoneError("too many redirects");
    }

    static HttpResponseMessage Send(HttpClient http, HttpRequestMessage request) =>
        Task.Run(() => http.SendAsync(request)).GetAwaiter().GetResult();

    static string Resolve(string page, string action) =>
        string.IsNullOrEmpty(action) ? page ?? throw new PhoneError("the form has no action and the page no URL")
        : page == null ? action : new Uri(new Uri(page), WebUtility.HtmlDecode(action)).AbsoluteUri;

    /// <summary>The fields a browser sends: named inputs with their values (checked boxes only), textareas, selects, and the first submit button.</summary>
    static List<KeyValuePair<string, string>> Fields(string form)
    {
        var fields = new List<KeyValuePair<string, string>>();
        bool submitted = false;
        foreach (Match m in Regex.Matches(form, @"<(input|textarea|select|button)\b([^>]*)>(?:(.*?)</\1>)?", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            var tag = m.Groups[1].Value.ToLowerInvariant();
            var a = Attributes(m.Groups[2].Value);
            // Only the element's own disabled attribute is checked here. A browser also leaves out
            // every field inside a disabled fieldset.
            if (!a.TryGetValue("name", out var name) || a.ContainsKey("disabled")) continue;
            var type = a.GetValueOrDefault("type", tag == "button" ? "submit" : "text").ToLowerInvariant();
            string value;
            // The textarea text is sent exactly as written. A browser drops a single newline that
            // comes right after the start tag, and it sends line breaks as CRLF.
            if (tag == "textarea") value = WebUtility.HtmlDecode(m.Groups[3].Value);
            else if (tag == "select")
            {
                var options = Regex.Matches(m.Groups[3].Value, @"<option\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase).Cast<Match>().ToList();
                // Only one option is sent, even for a select marked multiple. A browser sends each
                // selected option of such a select as its own name and value pair.
                var option = options.FirstOrDefault(o => Attributes(o.Groups[1].Value).ContainsKey("selected")) ?? options.FirstOrDefault();
                if (option == null) continue;
                value = Attributes(option.Groups[1].Value).GetValueOrDefault("value", WebUtility.HtmlDecode(option.Groups[2].Value.Trim()));
            }
            else if (type is "submit" or "image")
            {
                if (submitted) continue;
                submitted = true;
                value = a.GetValueOrDefault("value", "");
            }
            else if (type is "checkbox" or "radio")
            {
                if (!a.ContainsKey("checked")) continue;
                value = a.GetValueOrDefault("value", "on");
            }
            else if (type is "reset" or "button" or "file") continue;
            else value = a.GetValueOrDefault("value", "");
            fields.Add(new(name, value));
        }
        return fields;
    }

    static Dictionary<string, string> Attributes(string text)
    {
        var attrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (Match m in Regex.Matches(text, @"([\w:-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?"))
            attrs.TryAdd(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value));
        return attrs;
    }

    static string TextOf(string html)
    {
        var text = Regex.Replace(html ?? "", @"<(script|style)\b.*?</\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", " "));
        return Regex.Replace(text, @"\s+", " ").Trim();
    }
}
