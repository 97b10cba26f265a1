/*
 * Checks the screen after a fresh start, that a relaunch on the same data folder resumes the grid
 * it left, and that a damaged stock grid is skipped for the next one.
 */
using System.Text;
using Host;
using Xamarin.Forms;
using xwords04;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartShowsGridOneOfTheDefaultGameWithItsWordsAndTheClockRunning()
    {
        using var phone = Phones.Start();

        Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
        string screen = phone.Screen();
        // Screen renders the grid as text; row 1 shows its number, five blank cells and a '#'.
        Assert.Contains(" 1   _   _   _   _   _   #", screen);
        Assert.Contains("APPLE", screen);
        Assert.Contains("HOUSE", screen);
        // Every column of the word list, length headers counted, has its width.
        var wordList = phone.Get<Grid>("casedGamesTapableWordsList_Grid");
        // The highest column index used by a label, plus one, must equal the number of column
        // definitions.
        Assert.Equal(phone.Loop.Invoke(() => wordList.Children.Max(Grid.GetColumn) + 1), phone.Loop.Invoke(() => wordList.ColumnDefinitions.Count));
        phone.WaitForClock();
        Assert.Empty(phone.Errors);
    }

    [Fact]
    public void ARelaunchOnTheSameDataResumesTheSameGrid()
    {
        // One data folder is shared, so the relaunch reads what the first launch wrote.
        string data = Phones.NewDataFolder();
        using (var phone = Phones.Start(data))
        {
            phone.Tap("button4");
            Assert.Equal("EN_10x10_2.mat", phone.Get<string>("entryNameNum"));
        }

        using (var relaunched = Phones.Start(data))
        {
            Assert.Equal("EN_10x10_2.mat", relaunched.Get<string>("entryNameNum"));
            // The relaunch shows grid 2 with its words, not grid 1.
            Assert.Contains("BREAD", relaunched.Screen());
        }
    }

    [Fact]
    public void ATruncatedStockGridIsRejectedAndTheNextGridLoads()
    {
        // Encrypts a grid as the game stores it: AES with "tester-id", which is written as the
        // gamer id, as salt, then Base64.
        string Stored(string grid) => Convert.ToBase64String(Crypto.EncryptAes(grid, "PASSWORD_PLACEHOLDER", Encoding.UTF8.GetBytes("tester-id")));
        string grid502 = ServerTests.ServerGrid("EN_10x10", 502);

        // Grid 501 holds only the first 50 characters of grid 502, and grid 502 the whole of it.
        using var phone = Phones.Start(files: Phones.AtGrid501.Concat(new[] { ("gamer_ID.txt", "tester-id"), ("Stock/EN_10x10_501.mat", Stored(grid502.Substring(0, 50))), ("Stock/EN_10x10_502.mat", Stored(grid502)) }).ToArray());

        phone.WaitForToast("Sorry A corrupted file has been passed");
        // After the corrupted-file toast, grid 502 is the one loaded.
        Assert.Equal("EN_10x10_502.mat", phone.Get<string>("entryNameNum"));
        Assert.Empty(phone.Errors);
    }
}
