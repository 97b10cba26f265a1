using Host;
using Microsoft.AspNetCore.Builder;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xunit;

// One phone at a time: Xamarin.Forms keeps its platform in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts App in the phone stand-in on a data folder of its own, with the game server's stand-in
/// running on a free loopback port (XWORDS_SERVER_URI points the game at it).
/// </summary>
static class Phones
{
    public static readonly string ServerData = Path.Combine(AppContext.BaseDirectory, "data");
    static readonly WebApplication server = GameServer.Build(new[] { "--urls", "http://127.0.0.1:0" }, ServerData);

    static Phones()
    {
        server.StartAsync().GetAwaiter().GetResult();
        Environment.SetEnvironmentVariable("XWORDS_SERVER_URI", server.Urls.First() + "/");
    }

    public static string NewDataFolder() => Directory.CreateTempSubdirectory("xwords04-test-").FullName;

    /// <summary>
    /// Returns once the first game has started (a NewGame asked for before is dropped). The
    /// game's files given are written first, the phone is online and the store owns nothing.
    /// </summary>
    public static Phone Start(string dataFolder = null, string culture = "en-US", params (string Name, string Text)[] files)
    {
        dataFolder ??= NewDataFolder();
        Directory.CreateDirectory(Path.Combine(dataFolder, "xwords04"));
        foreach (var (name, text) in files)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dataFolder, "xwords04", name)));
            File.WriteAllText(Path.Combine(dataFolder, "xwords04", name), text);
        }
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataFolder);
        CrossConnectivity.Current.IsConnected = true;
        CrossInAppBilling.Current.Reset();
        var phone = Phone.Start(culture: culture);
        phone.WaitForNewGame();
        return phone;
    }

    /// <summary>
    /// preferences.txt with the 30 flags given (all on by default), the 8 volumes at 1, no
    /// loadable sets and the nickname.
    /// </summary>
    public static (string, string) Preferences(string nickName, string flags = null) =>
        ("preferences.txt", (flags ?? string.Concat(Enumerable.Repeat("True\n", 30))) + "1\n1\n1\n1\n1\n1\n1\n1\n0\n" + nickName);

    /// <summary>The files that make a start resume grid 2 of the default game.</summary>
    public static readonly (string, string)[] AtGridTwo = { ("casedxwords_inapp.txt", "2"), ("games_played.txt", "EN_10x10_2.mat\n") };

    /// <summary>The files that make a start resume grid 501, the first of set 2, which opens its offer.</summary>
    public static readonly (string, string)[] AtGrid501 = { ("casedxwords_inapp.txt", "501"), ("games_played.txt", "EN_10x10_501.mat\n") };

    public static string GameFile(this Phone phone, string name) =>
        File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "xwords04", name));

    public static bool GameFileExists(this Phone phone, string name) =>
        File.Exists(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "xwords04", name));

    public static T Get<T>(this Phone phone, string field) => phone.Loop.Invoke(() => phone.Field<T>(field));

    public static string Text(this Phone phone, string label) => phone.Loop.Invoke(() => phone.Field<Label>(label).Text);

    public static void WaitFor(this Phone phone, Func<bool> condition, int seconds = 20)
    {
        Assert.True(phone.WaitUntil(condition, TimeSpan.FromSeconds(seconds)), "timed out waiting on this screen:\n" + phone.Screen() + string.Join("\n", phone.Errors));
    }

    public static void WaitForNewGame(this Phone phone) => phone.WaitFor(() => !phone.Field<bool>("newGameBusy"));

    public static void WaitForToast(this Phone phone, string text, int seconds = 20) =>
        phone.WaitFor(() => phone.Toasts.Any(t => t.Contains(text)), seconds);

    public static void WaitForAlert(this Phone phone, int count = 1) => phone.WaitFor(() => phone.AlertMessages.Count >= count && phone.AlertPending);

    /// <summary>Taps, then waits until the game is not starting a new grid.</summary>
    public static void Tap(this Phone phone, string name)
    {
        phone.Execute("tap " + name);
        phone.WaitForNewGame();
    }

    /// <summary>Waits until the clock shows a time later than 0:00.</summary>
    public static void WaitForClock(this Phone phone) =>
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text.EndsWith("0:01") || phone.Field<Label>("timePlayed").Text.EndsWith("0:02"));
}
