using Host;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStartShowsGridOneOfTheDefaultGameWithItsWordsAndTheClockRunning()
    {
        using var phone = Phones.Start();

        Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
        string screen = phone.Screen();
        Assert.Contains(" 1   _   _   _   _   _   #", screen);
        Assert.Contains("APPLE", screen);
        Assert.Contains("HOUSE", screen);
        phone.WaitForClock();
        Assert.Empty(phone.Errors);
    }

    [Fact]
    public void ARelaunchOnTheSameDataResumesTheSameGrid()
    {
        string data = Phones.NewDataFolder();
        using (var phone = Phones.Start(data))
        {
            phone.Tap("button4");
            Assert.Equal("EN_10x10_2.mat", phone.Get<string>("entryNameNum"));
        }

        using (var relaunched = Phones.Start(data))
        {
            Assert.Equal("EN_10x10_2.mat", relaunched.Get<string>("entryNameNum"));
            Assert.Contains("BREAD", relaunched.Screen());
        }
    }
}
