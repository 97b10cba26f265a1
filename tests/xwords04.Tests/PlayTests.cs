/*
 * Drives a started phone host through the play screen and checks what its views show afterwards.
 * Taps go through phone.Execute with a cell as "column,row", a word or a view name, or straight to
 * a view through TapView on the host's loop. Results are read back by field name with Get, Field
 * and Text, and the helpers below read views inside Loop.Invoke. Cells, words and keys are picked
 * out of their grids by ClassId and colour: a cell counts as showing its letter only when its text
 * is black, and each word and key also has a second label whose ClassId carries "_strike". Each
 * test starts its own phone, some with the coded game written into game_active.txt first.
 */
using Host;
using Xamarin.Forms;
using Xunit;

/// <summary>Playing the cased and coded games from the host: taps on cells, words, keys and buttons.</summary>
public class PlayTests
{
    /// <summary>
    /// A (file name, content) pair for Phones.Start's files: argument; it writes game_active.txt
    /// with the coded game kind, English and 10x10, so the phone starts on a coded grid.
    /// </summary>
    static readonly (string, string) Coded = ("game_active.txt", "CodediXWords\nEnglish\n10x10");

    static List<string> Cells(params string[] cells) => cells.ToList();

    /// <summary>
    /// Single throws when no label or more than one label has the ClassId, so a cell id such as
    /// "3,1" must name exactly one label in grid1.
    /// </summary>
    static Label Cell(Phone phone, string cell) => phone.Field<Grid>("grid1").Children.OfType<Label>().Single(c => c.ClassId == cell);

    /// <summary>
    /// Every word has two labels, a plain one and one whose ClassId is "label_word_strike"; struck
    /// picks which one, and the visibility of the pair tells whether the word is placed.
    /// </summary>
    static Label Word(Phone phone, string word, bool struck) => phone.Field<Grid>("casedGamesTapableWordsList_Grid").Children.OfType<Label>()
        .First(w => w.Text == word && (w.ClassId == "label_word_strike") == struck);

    /// <summary>
    /// Key ClassIds start with a kind and a comma, such as "label_letter," or
    /// "label_letter_strike,"; the comma stops the default "label_letter" from matching the strike
    /// keys as well.
    /// </summary>
    static Label Key(Phone phone, string letter, string kind = "label_letter") =>
        phone.Field<Grid>("grid9").Children.OfType<Label>().First(k => k.Text == letter && k.ClassId.StartsWith(kind + ","));

    /// <summary>
    /// A cell's text counts only when it is black; any other colour reads as "_", so a run of five
    /// unplaced cells joins to "_____".
    /// </summary>
    static string Shown(Phone phone, string cell) => phone.Loop.Invoke(() => Cell(phone, cell).TextColor == Color.Black ? Cell(phone, cell).Text : "_");

    /// <summary>
    /// Finds the view and taps it within one call on the host's loop, so the view that is found is
    /// the one that gets tapped.
    /// </summary>
    static void TapView(Phone phone, Func<View> view) => phone.Loop.Invoke(() => { Phone.Tap(view()); return 0; });

    [Fact]
    public void ATapHighlightsTheCellsRunAndASecondTapTurnsIt()
    {
        using var phone = Phones.Start();

        // The first tap on 1,1 highlights the across run, the five cells of row 1.
        phone.Execute("tap 1,1");
        Assert.Equal(Cells("1,1", "2,1", "3,1", "4,1", "5,1"), Play.Highlighted(phone));

        // A second tap on the same cell switches to the down run, 1,1 to 1,3.
        phone.Execute("tap 1,1");
        Assert.Equal(Cells("1,1", "1,2", "1,3"), Play.Highlighted(phone));

        // At 8,1 the first tap highlights only that cell, and the second gives the across run 7,1
        // to 10,1, so the first direction depends on the cell.
        phone.Execute("tap 8,1");
        Assert.Equal(Cells("8,1"), Play.Highlighted(phone));

        phone.Execute("tap 8,1");
        Assert.Equal(Cells("7,1", "8,1", "9,1", "10,1"), Play.Highlighted(phone));
    }

    [Fact]
    public void AWordDropsIntoTheRunAndTheStruckWordTapsItBackOut()
    {
        using var phone = Phones.Start();
        // A run must be highlighted first; without one the word has nowhere to go, as the next
        // test shows.
        phone.Execute("tap 1,1");

        phone.Execute("tap APPLE");

        // Shown is read cell by cell and joined, so "APPLE" means all five cells of row 1 are
        // black and hold those letters in order.
        Assert.Equal("APPLE", string.Concat(Enumerable.Range(1, 5).Select(c => Shown(phone, c + ",1"))));
        // Placing swaps the pair of labels: the struck label shows and the plain one hides.
        Assert.True(phone.Loop.Invoke(() => Word(phone, "APPLE", true).IsVisible && !Word(phone, "APPLE", false).IsVisible));

        phone.Execute("tap APPLE");

        // Taking the word out blanks all five cells again and brings the plain label back.
        Assert.Equal("_____", string.Concat(Enumerable.Range(1, 5).Select(c => Shown(phone, c + ",1"))));
        Assert.True(phone.Loop.Invoke(() => !Word(phone, "APPLE", true).IsVisible && Word(phone, "APPLE", false).IsVisible));

        // Dropped again into another run, the word takes those cells back out.
        Play.Place(phone, "APPLE", Cells("1,3", "2,3", "3,3", "4,3", "5,3"));
        Assert.Equal("APPLE", string.Concat(Enumerable.Range(1, 5).Select(c => Shown(phone, c + ",3"))));
        // The word comes out of row 3, where it was placed last, and not out of row 1.
        phone.Execute("tap APPLE");
        Assert.Equal("_____", string.Concat(Enumerable.Range(1, 5).Select(c => Shown(phone, c + ",3"))));
    }

    [Fact]
    public void WordsThatDoNotFitTheRunAreRefused()
    {
        using var phone = Phones.Start();

        // No cell has been tapped yet, so there is no run and the word is refused.
        phone.Execute("tap APPLE");
        phone.WaitForToast("Sorry Undisplayable target");

        phone.Execute("tap 1,1");
        // The across run from 1,1 has five cells, so the three-letter ASH is too short.
        phone.Execute("tap ASH");
        phone.WaitForToast("Sorry '{0}' is too short");

        // A second tap on 1,1 flips to the three-cell down run, so the five-letter APPLE is now
        // too long.
        phone.Execute("tap 1,1");
        phone.Execute("tap APPLE");
        phone.WaitForToast("Sorry '{0}' is too long");
        // A refused word leaves the cell unfilled.
        Assert.Equal("_", Shown(phone, "1,1"));
    }

    [Fact]
    public void TheHelpersColourTheWordsThatFitTheRun()
    {
        using var phone = Phones.Start();
        // Collects the plain (not struck) word labels coloured Highlight, sorted so the comparison
        // does not depend on their order in the grid.
        List<string> Coloured() => phone.Loop.Invoke(() => phone.Field<Grid>("casedGamesTapableWordsList_Grid").Children.OfType<Label>()
            .Where(w => w.TextColor == Play.Highlight && w.ClassId != "label_word_strike").Select(w => w.Text).OrderBy(w => w).ToList());

        phone.Execute("tap 1,1");
        // With the five-cell across run selected, every five-letter word is coloured.
        Assert.Equal(new[] { "APPLE", "GREEN", "HOUSE", "STONE", "WATER" }, Coloured());

        // These taps go through image1, button4, option 302 and button5 before the cell is tapped
        // again.
        phone.Execute("tap image1");
        phone.Execute("tap button4");
        phone.Execute("tap 302");
        phone.Execute("tap button5");
        phone.Execute("tap 1,1");

        // The run is now the down one, 1,1 to 1,3, as after a repeated tap in the first test, and
        // only the three-letter ASH fits its cells.
        Assert.Equal(Cells("1,1", "1,2", "1,3"), Play.Highlighted(phone));
        Assert.Equal(new[] { "ASH" }, Coloured());
    }

    [Fact]
    public void CodedCellsShowTheirCodesAndAKeyFillsEveryCellOfItsCodeTheOrangeOneFirst()
    {
        using var phone = Phones.Start(files: Coded);
        // gridNew holds the solution row by row, n letters per row, so grid[1] is the letter of
        // cell 2,1.
        string grid = phone.Get<string>("gridNew");
        string code = phone.Loop.Invoke(() => Cell(phone, "2,1").Text);
        // A coded cell shows the index of its letter in the "letters" string; if letters began
        // "ABC" and grid[1] were 'c', cell 2,1 would show "2".
        Assert.Equal(phone.Get<string>("letters").IndexOf(char.ToUpper(grid[1])).ToString(), code);
        // Every cell that shows the same code; all of them should fill together when the key is
        // tapped.
        var sameCode = phone.Loop.Invoke(() => phone.Field<Grid>("grid1").Children.OfType<Label>().Where(c => c.Text == code).Select(c => c.ClassId).ToList());

        phone.Execute("tap 1,1");
        phone.Execute("tap 2,1");
        // After the run is chosen, the tapped cell takes the orange colour 255,205,0, which is not
        // the run's Highlight.
        Assert.Equal(Color.FromRgba(255, 205, 0, 255), phone.Loop.Invoke(() => Cell(phone, "2,1").BackgroundColor));
        string letter = char.ToUpper(grid[1]).ToString();
        TapView(phone, () => Key(phone, letter));

        // A single key fills every cell with the same code, each shown in black.
        Assert.All(sameCode, cell => Assert.Equal(letter, Shown(phone, cell)));
        // The key swaps to its strike label, as placed words do.
        Assert.True(phone.Loop.Invoke(() => Key(phone, letter, "label_letter_strike").IsVisible && !Key(phone, letter).IsVisible));

        TapView(phone, () => Key(phone, letter, "label_letter_strike"));

        // Tapping the struck key takes the letter back out; Text is read directly because the
        // cells must show their code again.
        Assert.All(sameCode, cell => Assert.Equal(code, phone.Loop.Invoke(() => Cell(phone, cell).Text)));
        Assert.True(phone.Loop.Invoke(() => Key(phone, letter).IsVisible));
    }

    [Fact]
    public void TheCodedRulesHelperMarksTheKeysOfTheRun()
    {
        using var phone = Phones.Start(files: Coded);
        // These taps go through image1, button4, option 402 and button5 before the run is chosen.
        phone.Execute("tap image1");
        phone.Execute("tap button4");
        phone.Execute("tap 402");
        phone.Execute("tap button5");

        phone.Execute("tap 1,1");

        // The test takes the first five solution letters as the run tapped at 1,1.
        string run = phone.Get<string>("gridNew").Substring(0, 5).ToUpper();
        var marked = phone.Loop.Invoke(() => phone.Field<Grid>("grid9").Children.OfType<Label>()
            .Where(k => k.ClassId.StartsWith("label_letter,") && k.TextColor == Play.Highlight).Select(k => k.Text).OrderBy(k => k).ToList());
        // Distinct because a letter that occurs twice in the run marks only one key.
        Assert.Equal(run.Distinct().Select(c => c.ToString()).OrderBy(k => k), marked);
    }

    /// <summary>The keys of the grid's letters, in keyboard order (row, then column).</summary>
    static string Keyboard(Phone phone) => phone.Loop.Invoke(() => string.Concat(phone.Field<Grid>("grid9").Children.OfType<Label>()
        .Where(k => k.ClassId.StartsWith("label_letter,") && k.TextColor != Color.Transparent)
        .OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn).Select(k => k.Text)));

    [Fact]
    public void TheKeyboardFollowsTheChosenOrderAfterARelaunch()
    {
        // One data folder serves every launch, so the chosen keyboard and the game stay between
        // them.
        string data = Phones.NewDataFolder();
        // Starts the coded game, picks a keyboard order, closes the phone, then starts again on
        // the same data and reads the keyboard there.
        string Relaunch(int keyboard)
        {
            using (var phone = Phones.Start(data, files: Coded))
            {
                phone.Execute("tap image1");
                phone.Execute("tap button4");
                phone.Execute("tap " + keyboard);
            }
            // No files are passed this time, so the coded game and the chosen order must come from
            // the saved data.
            using (var relaunched = Phones.Start(data))
                return Keyboard(relaunched);
        }
        string grid = null;
        // Spaces, which break runs in the grid, are dropped, leaving only the letters that get
        // keys.
        using (var phone = Phones.Start(data, files: Coded))
            grid = phone.Get<string>("gridNew").ToUpper().Replace(" ", "");

        // Keyboard skips transparent keys, so the expected string is the order filtered to the
        // grid's letters; with only A, Q and Z in the grid, 452 expects "AQZ", 453 "QAZ" and 454
        // "AZQ".
        foreach (var (code, order) in new[] { (452, "ABCDEFGHIJKLMNOPQRSTUVWXYZ"), (453, "QWERTYUIOPASDFGHJKLZXCVBNM"), (454, "AZERTYUIOPQSDFGHJKLMWXCVBN") })
            Assert.Equal(string.Concat(order.Where(grid.Contains)), Relaunch(code));

        // Option 451 has no fixed order, so each key's number of occurrences in the grid is
        // checked to never rise along the keyboard; counts 5,3,3,1 pass, while 3,5 fail.
        var counts = Relaunch(451).Select(k => grid.Count(c => c == k)).ToList();
        Assert.Equal(counts.OrderByDescending(n => n), counts);
    }

    [Fact]
    public void TheClockAndTheScoreTick()
    {
        using var phone = Phones.Start();

        // Waits for the exact label text, with two spaces after "Time", meaning two seconds have
        // been counted.
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text == "Time  0:02");

        // By then the score shown has gone below zero.
        Assert.StartsWith("Score  -", phone.Text("playScore"));
    }

    [Fact]
    public void PauseStopsTheClockAndRefusesTapsAndResumeRestartsIt()
    {
        using var phone = Phones.Start();
        // Waits for the clock to be running before pausing it.
        phone.WaitForClock();

        phone.Execute("tap button3");
        // Waits past one tick so a tick already under way cannot change the paused value compared
        // below.
        Thread.Sleep(1200);
        string paused = phone.Text("timePlayed");
        // Two more seconds, enough for at least one more tick if the clock were still running.
        Thread.Sleep(2000);
        phone.Execute("tap 1,1");

        Assert.Equal(paused, phone.Text("timePlayed"));
        Assert.Equal("Resume", phone.Get<Button>("button3").Text);
        // A cell tapped while paused highlights nothing.
        Assert.Empty(Play.Highlighted(phone));

        phone.Execute("tap button3");
        // After Resume the clock moves again and taps reach the grid again.
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text != paused);
        phone.Execute("tap 1,1");
        Assert.NotEmpty(Play.Highlighted(phone));
    }

    [Fact]
    public void PauseAndResumeWithinASecondKeepTheClockAtOneTickASecond()
    {
        using var phone = Phones.Start();
        phone.WaitForClock();

        // Pause and resume back to back, inside one tick.
        phone.Execute("tap button3");
        phone.Execute("tap button3");
        Thread.Sleep(1500);
        int before = phone.Get<int>("timeCounter");
        Thread.Sleep(3000);

        // Over three seconds the counter must rise by about three; a clock ticking twice a second
        // would give about six.
        Assert.InRange(phone.Get<int>("timeCounter") - before, 2, 4);
    }

    [Fact]
    public void AfterNewAWordTappedBeforeAnyCellHasNoTarget()
    {
        using var phone = Phones.Start();
        // A run is selected on the first grid before New is pressed.
        phone.Execute("tap 1,1");

        // New must clear that selection, so BREAD, a word of the next grid, finds no run and stays
        // unplaced.
        phone.Tap("button4");
        phone.Execute("tap BREAD");

        phone.WaitForToast("Sorry Undisplayable target");
        Assert.True(phone.Loop.Invoke(() => Word(phone, "BREAD", false).IsVisible));
    }

    [Fact]
    public void NewLoadsTheNextGridAndRestartsTheClockFromZero()
    {
        using var phone = Phones.Start();
        // Waits until the clock has counted three seconds, so a restart can be told from a
        // continuation.
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text == "Time  0:03");

        phone.Tap("button4");

        // New moves the grid name from EN_10x10_1.mat to EN_10x10_2.mat.
        Assert.Equal("EN_10x10_2.mat", phone.Get<string>("entryNameNum"));
        // The clock starts again from zero and reaches 0:01 instead of going on from 0:03.
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text == "Time  0:01");
    }

    [Fact]
    public void LetterRevealsAHiddenLetterInCasedGames()
    {
        using var phone = Phones.Start();
        // Counts the cells showing their letter, in black.
        int Revealed() => phone.Loop.Invoke(() => phone.Field<Grid>("grid1").Children.OfType<Label>().Count(c => c.TextColor == Color.Black));

        phone.Execute("tap button1");

        // A single tap on Letter reveals exactly one cell.
        Assert.Equal(1, Revealed());
        var cell = phone.Loop.Invoke(() => phone.Field<Grid>("grid1").Children.OfType<Label>().Single(c => c.TextColor == Color.Black));
        // The text after the first two characters of the cell's StyleId is what the revealed cell
        // must show.
        Assert.Equal(cell.StyleId.Substring(2), cell.Text);
    }

    [Fact]
    public void LetterDecodesALetterInCodedGamesAt100ACell()
    {
        using var phone = Phones.Start(files: Coded);

        // The score before, the tap and the cells after are read in one call on the loop, so no
        // clock tick can change scoreCounter between them.
        var (cost, decoded) = phone.Loop.Invoke(() =>
        {
            int before = phone.Field<int>("scoreCounter");
            Phone.Tap(phone.Field<Button>("button1"));
            var cells = phone.Field<Grid>("grid1").Children.OfType<Label>().Where(c => c.TextColor == Color.Black).ToList();
            // Every decoded cell shows its solution letter.
            Assert.All(cells, c => Assert.Equal(c.StyleId.Substring(2), c.Text));
            return (before - phone.Field<int>("scoreCounter"), cells.Count);
        });

        Assert.True(decoded > 0);
        // The cost is 100 points per decoded cell; a letter found in three cells costs 300.
        Assert.Equal(100 * decoded, cost);
    }

    [Fact]
    public void ErrorsMarksTheWrongLettersWithItsToast()
    {
        using var phone = Phones.Start();
        // Fills the five-cell across run of row 1 with HOUSE.
        phone.Execute("tap 1,1");
        phone.Execute("tap HOUSE");

        phone.Execute("tap button2");

        phone.WaitForToast("Sorry \"{0}\" has errors");
        // After Errors only 1,1 to 4,1 stay highlighted; 5,1 is not among the marked cells.
        Assert.Equal(Cells("1,1", "2,1", "3,1", "4,1"), Play.Highlighted(phone));
    }
}
