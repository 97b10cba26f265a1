// Stand-in for the game's server (not rebuilt here): one address taking form posts whose field
// Query names the request, as RestfulService sends them. Every answer is computed from its own
// small data folder of plain grids, data/<LL>_<size>/<n>.txt, grid n belonging to set
// (n - 1) / 500 + 1. Scores sent to it are kept while it runs.
// Start: dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:5080
using System.IO.Compression;
using System.Text;

var app = GameServer.Build(args, Path.Combine(AppContext.BaseDirectory, "data"));
app.Run();

public static class GameServer
{
    static readonly string[] Languages = { "DE", "EN", "FR", "IT", "ES", "PT", "NL", "LA" };
    static readonly string[] Sizes = { "10x10", "6x6" };

    public static WebApplication Build(string[] args, string dataFolder)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        var scores = new List<string>();
        app.MapPost("/{**path}", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            switch (form["Query"].ToString())
            {
                case "StockInventory": return Results.Text(StockInventory(dataFolder));
                case "SetAvailability": return Results.Text(Grids(dataFolder, form["SetID"]).Any() ? "Ok_Set" : "No_Set");
                case "StockZipNext": return Results.Bytes(StockZip(dataFolder, form["StockID"]), "application/zip");
                case "SaveGameScore":
                    lock (scores) scores.Add(form["GameScore"]);
                    return Results.Text("Ok");
                case "NetScoresDisplay":
                    lock (scores) return Results.Text(string.Join("\n", scores));
                case "PurchasableSets": return Results.Text(string.Concat(Sets(dataFolder).Select(set => set + "\n")));
                default: return Results.BadRequest("Unknown query");
            }
        });
        return app;
    }

    /// <summary>The set a grid belongs to: 1 for grids 1 to 500, 2 from 501.</summary>
    static int SetOf(int grid) => (grid - 1) / 500 + 1;

    /// <summary>The grid numbers held for a language and size ("EN", "10x10").</summary>
    static IEnumerable<int> Grids(string dataFolder, string language, string size)
    {
        string folder = Path.Combine(dataFolder, language + "_" + size);
        if (!Directory.Exists(folder)) return Enumerable.Empty<int>();
        return Directory.GetFiles(folder, "*.txt").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).OrderBy(n => n);
    }

    /// <summary>The grid numbers held of a set named as the game names it, "EN_10x10_1.zip".</summary>
    static IEnumerable<int> Grids(string dataFolder, string set)
    {
        string[] parts = Path.GetFileNameWithoutExtension(set).Split('_');
        if (parts.Length != 3 || !int.TryParse(parts[2], out int number)) return Enumerable.Empty<int>();
        return Grids(dataFolder, parts[0], parts[1]).Where(n => SetOf(n) == number);
    }

    static IEnumerable<string> Sets(string dataFolder) =>
        from language in Languages
        from size in Sizes
        from set in Grids(dataFolder, language, size).Select(SetOf).Distinct()
        select language + "_" + size + "_" + set + ".zip";

    /// <summary>
    /// The lines InAppInventoryMAJ reads: 0 all grids; 1 the 10x10 grids, 2-6 those of DE EN FR IT
    /// ES; 7 the 6x6 grids, 8-12 by language; 13 all sets; 14 the 10x10 sets, 15-19 by language;
    /// 20 the 6x6 sets, 21-25 by language; then for PT, NL and LA each: 10x10 grids, 6x6 grids,
    /// 10x10 sets, 6x6 sets.
    /// </summary>
    static string StockInventory(string dataFolder)
    {
        int GridCount(string language, string size) => Grids(dataFolder, language, size).Count();
        int SetCount(string language, string size) => Grids(dataFolder, language, size).Select(SetOf).Distinct().Count();
        var first = Languages.Take(5).ToArray();
        var lines = new List<int> { Languages.Sum(l => GridCount(l, "10x10") + GridCount(l, "6x6")) };
        foreach (var size in Sizes)
        {
            lines.Add(Languages.Sum(l => GridCount(l, size)));
            lines.AddRange(first.Select(l => GridCount(l, size)));
        }
        lines.Add(Languages.Sum(l => SetCount(l, "10x10") + SetCount(l, "6x6")));
        foreach (var size in Sizes)
        {
            lines.Add(Languages.Sum(l => SetCount(l, size)));
            lines.AddRange(first.Select(l => SetCount(l, size)));
        }
        foreach (var language in Languages.Skip(5))
            lines.AddRange(new[] { GridCount(language, "10x10"), GridCount(language, "6x6"), SetCount(language, "10x10"), SetCount(language, "6x6") });
        return string.Join("\n", lines);
    }

    /// <summary>
    /// A set's zip as RemoteStockLoad reads it: first a list of the set's grids (the game skips
    /// it), then the grids from the set's first on, in order, while they follow on.
    /// </summary>
    static byte[] StockZip(string dataFolder, string set)
    {
        string[] parts = Path.GetFileNameWithoutExtension(set).Split('_');
        var grids = Grids(dataFolder, set).ToList();
        using var bytes = new MemoryStream();
        using (var zip = new ZipArchive(bytes, ZipArchiveMode.Create))
        {
            using (var list = new StreamWriter(zip.CreateEntry("contents.txt").Open(), new UTF8Encoding(false)))
                list.Write(string.Join("\n", grids));
            int next = grids.Count > 0 ? 500 * (SetOf(grids[0]) - 1) + 1 : 0;
            foreach (int grid in grids.TakeWhile(n => n == next++))
            {
                using var entry = zip.CreateEntry(parts[0] + "_" + parts[1] + "_" + grid + ".txt").Open();
                using var file = File.OpenRead(Path.Combine(dataFolder, parts[0] + "_" + parts[1], grid + ".txt"));
                file.CopyTo(entry);
            }
        }
        return bytes.ToArray();
    }
}
