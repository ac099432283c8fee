// Stand-in for the app's REST backend: the document-signing web page that the app's WebView opens
// (URLFile.json's URLForDocumentForLive + the document id + "?ApplicantCode=" + the user's code).
// Posting its form marks the document signed, then redirects to a URL whose query carries
// "Message=Document%20Signed%20Successfully", which the app watches for.
using System.Globalization;
using System.Net;
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class SignRoutes
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/Document/Sign/{documentId:int}", (int documentId, string applicantCode) =>
        {
            var sent = Find(store, documentId, applicantCode);
            if (sent == null)
                return Results.NotFound();
            var action = $"/Document/Sign/{documentId}?ApplicantCode={Uri.EscapeDataString(applicantCode)}";
            return Results.Content($"""
                <html><body>
                <h2>{WebUtility.HtmlEncode(sent["documentName"]?.ToString())}</h2>
                {sent["content"]}
                <form method="post" action="{action}">
                <input type="text" name="signature" value="" placeholder="Type your name to sign" />
                <input type="submit" value="Sign" />
                </form>
                </body></html>
                """, "text/html");
        });

        app.MapPost("/Document/Sign/{documentId:int}", async (int documentId, string applicantCode, HttpRequest req) =>
        {
            var sent = Find(store, documentId, applicantCode);
            if (sent == null)
                return Results.NotFound();
            var form = await req.ReadFormAsync();
            lock (store.Lock)
            {
                sent["signedDate"] = DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                sent["signature"] = form["signature"].ToString();
            }
            return Results.Redirect("/Document/Signed?Message=Document%20Signed%20Successfully");
        });

        app.MapGet("/Document/Signed", () => Results.Content("<html><body><p>Document Signed Successfully</p></body></html>", "text/html"));
    }

    /// <summary>The document sent to the user whose id or applicant code the URL carries, not signed yet.</summary>
    static JsonObject Find(Store store, int documentId, string code)
    {
        var user = store.Rows("users").FirstOrDefault(u => Store.Same(u["id"], code) || Store.Same(u["applicantCode"], code));
        return user == null ? null : store.Rows("sentDocuments").FirstOrDefault(d =>
            (int?)d["documentId"] == documentId && Store.Same(d["userId"], user["id"]) && d["signedDate"] == null);
    }
}
