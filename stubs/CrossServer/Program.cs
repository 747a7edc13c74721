// Stands in for the game maker's cross-promotion server: answers the banner info and serves a blank banner image.
var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
var app = builder.Build();
var dir = AppContext.BaseDirectory;
var games = File.ReadAllLines(Path.Combine(dir, "games.txt")).Where(l => l.Contains('|')).Select(l => l.Split('|')).ToArray();
var png = File.ReadAllBytes(Path.Combine(dir, "blank.png"));

app.MapGet("/cross/", (HttpRequest req, string title, string platform) =>
{
    var g = games.First(g => g[0] != title);
    var answer = "http://" + req.Host + "/images/" + g[1] + "|" + (platform == "ios" ? g[3] : g[2]);
    Console.WriteLine("[cross] GET " + req.Path + req.QueryString + " -> " + answer);
    return Results.Text(answer);
});

app.MapGet("/images/{file}", (string file) =>
{
    Console.WriteLine("[cross] GET /images/" + file);
    return Results.Bytes(png, "image/png");
});

app.Run();
