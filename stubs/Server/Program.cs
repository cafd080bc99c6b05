// Stands in for the app's content server: serves data.json's sections, videos (by tag) and
// ringtones, and the snapshot images under img/.
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var dir = AppContext.BaseDirectory;
var data = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "data.json")))!;

app.MapGet("/secciones", () => data["secciones"]);
app.MapGet("/ringtones", () => data["ringtones"]);
app.MapGet("/contenido", (string tag, HttpRequest request) =>
    data["videos"]!.AsArray()
        .Where(v => v!["tags"]!.AsArray().Any(t => (string?)t == tag))
        .Select(v => new
        {
            name = (string?)v!["name"],
            description = (string?)v["description"],
            plays = (int)v["plays"]!,
            duration = (string?)v["duration"],
            snapshotUrl = $"{request.Scheme}://{request.Host}/{v["snapshotUrl"]}",
            embed = (string?)v["embed"]
        }));
app.MapGet("/img/{name}", (string name) =>
    Results.File(Path.Combine(dir, "img", Path.GetFileName(name)), "image/png"));

app.Run(app.Configuration["urls"] ?? "http://localhost:5080");
