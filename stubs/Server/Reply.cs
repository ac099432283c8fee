// Stand-in for the app's REST backend: the reply envelope {code, message, data} the app reads, and
// reading a request body (the app sends the JSON literal null where it has no body).
using System.Text.Json.Nodes;

namespace BELVEVAN.Server;

public static class Reply
{
    public static IResult Ok(JsonNode data, string message = "Success") => Envelope(200, message, data);

    public static IResult Fail(int code, string message) => Envelope(code, message, null);

    public static IResult Unauthorized() => Fail(401, "Unauthorized");

    static IResult Envelope(int code, string message, JsonNode data) =>
        Results.Json(new JsonObject { ["code"] = code, ["message"] = message, ["data"] = data });

    public static async Task<JsonNode> Body(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
    }

    /// <summary>A field of a JSON object, whatever the case of its name.</summary>
    public static JsonNode Get(this JsonNode node, string name) =>
        node is JsonObject o ? o.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value : null;

    public static string Str(this JsonNode node, string name) => node.Get(name)?.ToString();
}
