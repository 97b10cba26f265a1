using Host;
using Xamarin.Forms;
using Xunit;

// One phone at a time: Xamarin.Forms keeps its platform in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts App in the phone stand-in on a data folder of its own.</summary>
static class Phones
{
    public static string NewDataFolder() => Directory.CreateTempSubdirectory("xwords04-test-").FullName;

    /// <summary>Returns once the first game has started (a NewGame asked for before is dropped).</summary>
    public static Phone Start(string dataFolder = null, string culture = "en-US")
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataFolder ?? NewDataFolder());
        var phone = Phone.Start(culture: culture);
        phone.WaitForNewGame();
        return phone;
    }

    public static void WaitForNewGame(this Phone phone) => phone.WaitFor(() => !phone.Field<bool>("newGameBusy"));

    public static T Get<T>(this Phone phone, string field) => phone.Loop.Invoke(() => phone.Field<T>(field));

    public static string Text(this Phone phone, string label) => phone.Loop.Invoke(() => phone.Field<Label>(label).Text);

    public static void WaitFor(this Phone phone, Func<bool> condition, int seconds = 20)
    {
        Assert.True(phone.WaitUntil(condition, TimeSpan.FromSeconds(seconds)), "timed out waiting on this screen:\n" + phone.Screen() + string.Join("\n", phone.Errors));
    }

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
