/*
 * Plays a grid to the end and checks what a win writes: the scores table casedixwords_scores.txt,
 * the win stack casedixwords_winnandlosingstack.txt and the nickname in preferences.txt. Win
 * places all but the last word, waits for the shown score to catch up, then places that word. Call
 * runs the page's private Gamer_Scores_Update and Gamer_WinAndLosingStack_Update by reflection on
 * the loop, and each caller waits on the returned task. DefaultScores is the fifteen-row table
 * found before any win and written back by reset.
 */
using System.Reflection;
using Host;
using Xamarin.Forms;
using Xunit;

/// <summary>A full grid, the nickname, the scores table and the win stack file.</summary>
public class WinTests
{
    /// <summary>
    /// Fifteen rows of "rank,name,score,time", in falling score.
    /// </summary>
    const string DefaultScores = "1,Mary,8243,4:43\n2,Pete,8064,4:51\n3,Joan,7782,4:57\n4,Vincent,7364,5:03\n5,Morgane,6364,5:43\n6,Ronald,6132,5:55\n7,Esteban,6003,5:59\n8,Marc,5962,6:03\n9,Ivan,5471,6:26\n10,Gene,5159,6:36\n11,Valtery,4632,6:47\n12,Pablo,3592,6:51\n13,Anna,3324,7:03\n14,Joe,2669,7:12\n15,Maryse,1361,7:27";

    /// <summary>Fills the grid right, the last word once the clock has shown the score of the others.</summary>
    static void Win(Phone phone)
    {
        Play.Solve(phone, wordsLeft: 1);
        // The score once every word but the last is placed.
        int placed = phone.Get<int>("scoreCounter");
        // The label text from its seventh character on is the score; once it is within 10 of
        // scoreCounter, the placed words' score has been shown.
        phone.WaitFor(() => int.Parse(phone.Field<Label>("playScore").Text.Substring(6)) > placed - 10);
        // Words lists across runs first, so the last word is a down run.
        var last = Play.Words(phone).Last();
        Play.Place(phone, last.Word, last.Cells);
        phone.WaitForToast("Well done The grid is complete and all words are valid !");
    }

    /// <summary>
    /// Looks up a non-public instance method of the page by name, runs it on the loop and returns
    /// its Task.
    /// </summary>
    static Task Call(Phone phone, string method, params object[] arguments) => phone.Loop.Invoke(() =>
        (Task)typeof(xwords04.xwords04Page).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(phone.Page, arguments));

    [Fact]
    public void ARightGridStopsTheClockAndAfterTheNicknameSavesTheScoreAndShowsTheTable()
    {
        using var phone = Phones.Start();

        Win(phone);

        // The win stops the clock.
        Assert.False(phone.Get<bool>("keepTimerOn"));
        phone.WaitFor(() => phone.Field<Entry>("dialogBox_Entry").IsVisible);
        phone.Execute("type tester");
        phone.Execute("tap dialogBox_OK_Button");

        string score = phone.Get<string>("playScoreTxtSave"), time = phone.Get<string>("timePlayedTxtSave");
        phone.WaitFor(() => phone.GameFile("casedixwords_scores.txt").Contains("Tester"));
        var rows = phone.GameFile("casedixwords_scores.txt").Split('\n');
        // The rank is one more than the number of default rows with a higher score; a score of
        // 7000 is beaten by four rows and takes rank 5.
        int rank = DefaultScores.Split('\n').Count(r => int.Parse(r.Split(',')[2]) > int.Parse(score)) + 1;
        Assert.Equal(rank + ",Tester," + score + "," + time, rows[rank - 1]);
        // The table keeps fifteen rows, so one drops off.
        Assert.Equal(15, rows.Length);
        // One win from empty files gives these seven lines, the saved score last.
        Assert.Equal("1\n1\n0\n0\n1\n0\n" + score, phone.GameFile("casedixwords_winnandlosingstack.txt"));
        // The nickname is written to line index 39 of preferences.txt.
        Assert.Equal("Tester", phone.GameFile("preferences.txt").Split('\n')[39]);
        // The scores screen, relativeLayout5, shows the new row while relativeLayout1 is hidden.
        phone.WaitFor(() => phone.Field<RelativeLayout>("relativeLayout5").IsVisible && phone.Field<Grid>("grid15").Children.OfType<Label>().Any(l => l.Text == "Tester"));
        Assert.False(phone.Get<RelativeLayout>("relativeLayout1").IsVisible);
    }

    [Fact]
    public void TheTimerBonusShownIsWhatTheWinAddsToTheScore()
    {
        using var phone = Phones.Start();
        Play.Solve(phone, wordsLeft: 1);
        phone.WaitForClock();
        // The clock stops here, so the score moves only by the last word and the win.
        int before = phone.Loop.Invoke(() =>
        {
            // keepTimerOn is set to false on the loop and the score read in the same call, so no
            // tick comes between.
            typeof(xwords04.xwords04Page).GetField("keepTimerOn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(phone.Page, false);
            return phone.Field<int>("scoreCounter");
        });
        var last = Play.Words(phone).Last();

        Play.Place(phone, last.Word, last.Cells);

        phone.WaitForToast("Well done The grid is complete and all words are valid !");
        // Each letter of the last word earns score40.
        int placed = before + last.Word.Length * phone.Get<int>("score40");
        // Whatever the win adds beyond the placed letters must be the bonus the toast states.
        Assert.Contains(" Timer bonus " + (phone.Get<int>("scoreCounter") - placed) + " !", phone.Toasts.Last(t => t.StartsWith("Well done")));
    }

    [Fact]
    public void CancelOnTheNicknameStoresTheScoreUnderMe()
    {
        using var phone = Phones.Start();
        Win(phone);
        phone.WaitFor(() => phone.Field<Entry>("dialogBox_Entry").IsVisible);

        // Cancelling the nickname still saves the win, under the name "Me".
        phone.Execute("tap dialogBox_Cancel_Button");

        // The win stack starting with "1\n" shows the win was written.
        phone.WaitFor(() => phone.GameFile("casedixwords_winnandlosingstack.txt").StartsWith("1\n"));
        Assert.Contains(",Me," + phone.Get<string>("playScoreTxtSave") + ",", phone.GameFile("casedixwords_scores.txt"));
    }

    [Fact]
    public void OkOnTheNicknameWithNothingTypedKeepsMeAndTheWinStackGoesOnFromTheTypesFile()
    {
        // The win stack starts at one win with 500 as the last score.
        using var phone = Phones.Start(files: ("casedixwords_winnandlosingstack.txt", "1\n1\n0\n0\n1\n0\n500"));
        Win(phone);
        phone.WaitFor(() => phone.Field<Entry>("dialogBox_Entry").IsVisible);

        phone.Execute("tap dialogBox_OK_Button");

        phone.WaitFor(() => phone.GameFile("casedixwords_winnandlosingstack.txt").StartsWith("2\n"));
        string score = phone.Get<string>("playScoreTxtSave");
        // The counts go on from the file to 2, and the last score is replaced.
        Assert.Equal("2\n2\n0\n0\n2\n0\n" + score, phone.GameFile("casedixwords_winnandlosingstack.txt"));
        Assert.Contains(",Me," + score + ",", phone.GameFile("casedixwords_scores.txt"));
        Assert.Empty(phone.Errors);
    }

    [Fact]
    public void AFullGridWithWrongWordsIsNotWon()
    {
        using var phone = Phones.Start();
        var words = Play.Words(phone);
        // second is the next word with the same length as the first, so swapping the two fills
        // every cell of both runs.
        var (first, second) = (words[0], words.Skip(1).First(w => w.Word.Length == words[0].Word.Length));

        Play.Place(phone, second.Word, first.Cells);
        Play.Place(phone, first.Word, second.Cells);
        foreach (var (word, cells) in words.Where(w => w != first && w != second))
            Play.Place(phone, word, cells);

        phone.WaitForToast("Sorry Unfortunately, the grid is finished but all word are not valid !");
        // A full grid with wrong words does not stop the clock.
        Assert.True(phone.Get<bool>("keepTimerOn"));
    }

    [Fact]
    public void AWinWithTheTimerOffCountsInTheWinStackOnly()
    {
        // These preferences turn the timer off.
        using var phone = Phones.Start(files: Phones.Preferences("Tester", "False\nTrue\nFalse\nTrue\nFalse\n" + string.Concat(Enumerable.Repeat("True\nTrue\nFalse\nTrue\nFalse\n", 5))));
        Assert.Equal("Time  :  Your game will not be timed", phone.Text("timePlayed"));

        Play.Solve(phone);

        phone.WaitFor(() => phone.GameFile("casedixwords_winnandlosingstack.txt").StartsWith("1\n"), 30);
        // An untimed win counts in the win stack with 0 as its score.
        Assert.Equal("1\n1\n0\n0\n1\n0\n0", phone.GameFile("casedixwords_winnandlosingstack.txt"));
        // The scores table is left as it was.
        Assert.Equal(DefaultScores, phone.GameFile("casedixwords_scores.txt"));
        Assert.Empty(phone.Errors);
    }

    [Fact]
    public void TheScoresScreenShowsTheTypesTableAndResetWritesTheDefaultBack()
    {
        // The top row is changed so the screen can be shown to read the file.
        using var phone = Phones.Start(files: ("casedixwords_scores.txt", DefaultScores.Replace("Mary,8243", "Zoe,9999")));
        phone.Execute("tap image1");
        phone.Execute("tap button3");
        phone.Execute("tap scores0_Label");
        phone.WaitFor(() => phone.Field<Grid>("grid15").Children.OfType<Label>().Any(l => l.Text == "Zoe"));

        // scores3_Label opens the reset dialog.
        phone.Execute("tap scores3_Label");
        phone.Execute("tap dialogBox_ResetScores_OK_Button");

        phone.WaitFor(() => phone.Field<Grid>("grid15").Children.OfType<Label>().Any(l => l.Text == "Mary"));
        Assert.Equal(DefaultScores, phone.GameFile("casedixwords_scores.txt"));
        // Reset writes seven zeros, each followed by a newline.
        Assert.Equal("0\n0\n0\n0\n0\n0\n0\n", phone.GameFile("casedixwords_winnandlosingstack.txt"));
    }

    [Fact]
    public void AScoreTakesItsRankAboveEqualScoresAndTheLastRowDropsOff()
    {
        using var phone = Phones.Start(files: Phones.Preferences("Ada"));
        string Table() => phone.GameFile("casedixwords_scores.txt");

        // 7782 equals the score of the third row; the new row goes above it, both keep rank 3, and
        // the last row drops off.
        Call(phone, "Gamer_Scores_Update", "7782", "3:00").Wait();
        var rows = Table().Split('\n');
        Assert.Equal(new[] { "2,Pete,8064,4:51", "3,Ada,7782,3:00", "3,Joan,7782,4:57" }, rows.Skip(1).Take(3));
        // Index 14 now holds the former fourteenth row.
        Assert.Equal("14,Joe,2669,7:12", rows[14]);

        string before = Table();
        // A score below all fifteen rows changes nothing.
        Call(phone, "Gamer_Scores_Update", "1000", "9:00").Wait();
        // The untimed text in place of a score changes nothing either.
        Call(phone, "Gamer_Scores_Update", ":  Your game will not register any score", ":  timed").Wait();
        Assert.Equal(before, Table());

        Call(phone, "Gamer_Scores_Update", "9000", "1:00").Wait();
        // A score above the top row takes rank 1, and the former top row keeps its "1," since the
        // rows below are not renumbered.
        Assert.StartsWith("1,Ada,9000,1:00\n1,Mary,8243,4:43\n", Table());
    }

    [Fact]
    public void TheWinStackFileCountsStreaksAndTotals()
    {
        using var phone = Phones.Start();
        string Stack() => phone.GameFile("casedixwords_winnandlosingstack.txt");

        // Two wins give 2,2,0,0,2,0 and the last score; the numbers fit current win run, longest
        // win run, current losing run, longest losing run, wins, losses and last score.
        Call(phone, "Gamer_WinAndLosingStack_Update", "CurrentWinStack", 1, "500").Wait();
        Call(phone, "Gamer_WinAndLosingStack_Update", "CurrentWinStack", 1, "600").Wait();
        Assert.Equal("2\n2\n0\n0\n2\n0\n600", Stack());

        // -1 on the win stack followed by a loss leaves the current win run at 0 and the losing
        // runs and losses at 2.
        Call(phone, "Gamer_WinAndLosingStack_Update", "CurrentWinStack", -1, "50").Wait();
        Call(phone, "Gamer_WinAndLosingStack_Update", "CurrentLosingStack", 1, "40").Wait();
        Assert.Equal("0\n2\n2\n2\n2\n2\n40", Stack());

        // A new win starts the win run at 1, clears the current losing run and brings wins to 3.
        Call(phone, "Gamer_WinAndLosingStack_Update", "CurrentWinStack", 1, "700").Wait();
        Assert.Equal("1\n2\n0\n2\n3\n2\n700", Stack());
    }

    [Fact]
    public void AFirstStartOnASpanishPhonePlaysSpanishGrids()
    {
        // The first start takes the Spanish game from the es-ES culture and writes it to
        // game_active.txt.
        using var phone = Phones.Start(culture: "es-ES");

        Assert.Equal("CasediXWords\nSpanish\n10x10", phone.GameFile("game_active.txt"));
        Assert.Equal("ES_10x10_1.mat", phone.Get<string>("entryNameNum"));
        Assert.Contains("PERRO", phone.Screen());
    }
}
