/*
 * Runs the paths of the game that reach its server and the store: the Games screen's inventory,
 * downloads of further grid sets, purchases and restores, and score upload. Phones.AtGrid501 and
 * Phones.AtGridTwo start the game at a grid past the built-ins, so startup or New reaches for a
 * set. CrossInAppBilling.Current.RecordPayment marks a product as paid before the store is asked;
 * without it a purchase ends with an error toast. Connectivity is switched through
 * CrossConnectivity.Current.IsConnected, and server failure comes from a local web app answering
 * 500 or from a closed port set into the page's static server address by reflection. Stored grids
 * are checked by decrypting them with the gamer's id as salt.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using xwords04;
using Xunit;

/// <summary>The jobs that reach the game's server (its stand-in) and the store (unpaid).</summary>
public class ServerTests
{
    /// <summary>A grid of the server's stand-in as it stores it, plain.</summary>
    public static string ServerGrid(string set, int grid) => File.ReadAllText(Path.Combine(Phones.ServerData, set, grid + ".txt"));

    [Fact]
    public void TheGamesScreenShowsTheServersCountsAndWritesThePurchasableInventory()
    {
        using var phone = Phones.Start();

        // image1 then button1 opens the Games screen.
        phone.Execute("tap image1");
        phone.Execute("tap button1");

        // The server holds EN sets 10x10 2 and 6x6 2 and PT set 10x10 1; games_stock.txt lists no PT set.
        phone.WaitFor(() => phone.Field<Xamarin.Forms.Label>("creditNumLabel_Portuguese").Text == "1");
        // The local English count comes from the built-in stock and not from the server.
        Assert.Equal("1000", phone.Text("localNumLabel_English"));
        // Only the sixth line, index 5, of purchasable_inventory.txt is checked.
        Assert.Equal("0", phone.GameFile("Preferences/purchasable_inventory.txt").Split('\n')[5]);
        // The daily inventory file holds only the day it was written, as dd-MM-yyyy.
        Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"), phone.GameFile("Preferences/daily_inventory.txt"));
    }

    [Fact]
    public void PastTheBuiltInGridsTheUnpaidPurchaseFallsBackToGridOne()
    {
        // At grid 501 the start shows the dialog that offers the next set, EN_10x10_2.zip.
        using var phone = Phones.Start(files: Phones.AtGrid501);

        Assert.True(phone.Get<Xamarin.Forms.Button>("dialogBox_GetMoreGames_OK_Button").IsVisible);
        Assert.Equal("EN_10x10_2.zip", phone.Get<string>("serieToDownload"));

        // OK with nothing paid: the store answers unpaid, the toasts follow, and play falls back
        // to grid 1.
        phone.Tap("dialogBox_GetMoreGames_OK_Button");

        phone.WaitForToast("Continue to play without disruption");
        phone.WaitForToast("No set available for this sort");
        // newGameBusy must also be false, so the new game has finished loading before the files
        // are read.
        phone.WaitFor(() => phone.Field<string>("entryNameNum") == "EN_10x10_1.mat" && !phone.Field<bool>("newGameBusy"));
        // casedxwords_inapp.txt ends up holding "1".
        Assert.Equal("1", phone.GameFile("casedxwords_inapp.txt"));
    }

    [Fact]
    public void NoToALaterSetGoesOnAtGridOne()
    {
        using var phone = Phones.Start(files: Phones.AtGrid501);

        phone.Tap("dialogBox_GetMoreGames_Cancel_Button");

        // Waiting for grid1 to have children makes sure grid 1 is built, not only named.
        phone.WaitFor(() => phone.Field<string>("entryNameNum") == "EN_10x10_1.mat" && phone.Field<Xamarin.Forms.Grid>("grid1").Children.Count > 0);
        Assert.Equal("1", phone.GameFile("casedxwords_inapp.txt"));
    }

    [Fact]
    public void NoToTheFirstSetOfTheCategoryTakesTheCancellation()
    {
        // A Portuguese cased game; New asks for PT_10x10_1.zip, the first set of that category.
        using var phone = Phones.Start(files: ("game_active.txt", "CasediXWords\nPortuguese\n10x10"));
        phone.Tap("button4");
        Assert.Equal("PT_10x10_1.zip", phone.Get<string>("serieToDownload"));

        phone.Execute("tap dialogBox_GetMoreGames_Cancel_Button");

        // Cancelling the first set of a category gives this toast and sets the language back to
        // English.
        phone.WaitForToast("Select at least one language, please.");
        Assert.Equal("English", phone.Get<string>("gameLanguageSelected"));
    }

    [Fact]
    public void PastTheBuiltInGridsOfAShippedSetTheServerHasNoSetAndPlayGoesBackToGridOne()
    {
        // At grid two of the shipped set, New goes past the built-ins, the server has no set for
        // this sort, and play goes back to grid 1.
        using var phone = Phones.Start(files: Phones.AtGridTwo);

        phone.Execute("tap button4");

        phone.WaitForToast("No set available for this sort");
        phone.WaitForNewGame();
        Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
    }

    [Fact]
    public void ThePurchasesRowOffersTheSetsOnSaleAndTheStoreAnswersUnpaid()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button1");

        // Option 250 opens the picker of sets on sale.
        phone.Execute("tap 250");
        phone.WaitFor(() => phone.Field<Xamarin.Forms.Picker>("dialogBox_Picker").IsVisible);
        // The picker lists each set as "LANG::size::number" with its price, written with a decimal
        // comma.
        Assert.Equal(new[] { "EN::10x10::2 (2,39 €)", "EN::6x6::2 (2,39 €)", "PT::10x10::1 (2,39 €)" }, phone.Get<Xamarin.Forms.Picker>("dialogBox_Picker").Items);

        // Item 0 is the first set listed, EN::10x10::2.
        phone.Execute("pick 0");
        phone.Execute("tap dialogBox_ChooseSet_OK_Button");

        phone.WaitForToast("An error has been thrown during the purchase:");
        // An unpaid purchase writes no stock grid.
        Assert.False(phone.GameFileExists("Stock/EN_10x10_501.mat"));
    }

    [Fact]
    public void APaidSetIsDownloadedEncryptedWithTheGamersSaltAndItsGridLoads()
    {
        using var phone = Phones.Start(files: Phones.AtGrid501);
        // The payment is recorded before OK, so this purchase goes through.
        CrossInAppBilling.Current.RecordPayment("en_10x10_2");

        phone.Execute("tap dialogBox_GetMoreGames_OK_Button");

        // The download gets 30 seconds.
        phone.WaitForToast("Thank you for your purchase !", 30);
        // The loaded grid equals the server's grid 501 with its newlines removed, since gridNew is
        // one string and the server file is in lines.
        phone.WaitFor(() => phone.Field<string>("gridNew") == ServerGrid("EN_10x10", 501).Replace("\n", ""), 30);
        Assert.Equal("EN_10x10_501.mat", phone.Get<string>("entryNameNum"));
        // The salt is the UTF-8 bytes of gamer_ID.txt as it stands.
        byte[] salt2 = Encoding.UTF8.GetBytes(phone.GameFile("gamer_ID.txt"));
        string stored = phone.GameFile("Stock/EN_10x10_502.mat");
        // The next grid is stored as Base64 AES ciphertext; decrypted with the password and the
        // gamer's salt it must give the server file exactly, newlines included.
        Assert.Equal(ServerGrid("EN_10x10", 502), Crypto.DecryptAes(Convert.FromBase64String(stored), "PASSWORD_PLACEHOLDER", salt2));
        // Lines from index 16 on of games_stock.txt list the downloaded sets; blank lines are
        // skipped and only the bought set appears.
        Assert.Equal(new[] { "EN_10x10_2.zip" }, phone.GameFile("games_stock.txt").Split('\n').Skip(16).Where(set => set != ""));
    }

    [Fact]
    public void RestoreWithNothingOwnedSaysSo()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button1");

        // Option 251 restores; with nothing paid there is nothing to restore.
        phone.Execute("tap 251");

        phone.WaitForToast("No past purchases or subscriptions to restore.");
    }

    [Fact]
    public async Task RestoreDownloadsAnOwnedSetThatIsNotYetDownloaded()
    {
        using var phone = Phones.Start();
        // Recording the payment and then buying leaves the store holding the set as owned but not
        // downloaded.
        CrossInAppBilling.Current.RecordPayment("en_6x6_2");
        await CrossInAppBilling.Current.PurchaseAsync("en_6x6_2", ItemType.InAppPurchase, "test", new InAppBillingVerifyPurchase());
        phone.Execute("tap image1");
        phone.Execute("tap button1");

        phone.Execute("tap 251");

        // The restore finds one set of one and downloads it, ending with its grid 501 in Stock.
        phone.WaitForToast("Restore purchases and/or subscriptions (1 / 1 : Set EN::6x6::2)");
        phone.WaitForToast("Your previously purchased or subscribed sets had been successfully restored.", 30);
        Assert.True(phone.GameFileExists("Stock/EN_6x6_501.mat"));
    }

    [Fact]
    public async Task AWonGridSendsItsScoreToTheServer()
    {
        using var phone = Phones.Start();
        // Placing every word wins the grid and brings up the nickname entry.
        Play.Solve(phone);
        phone.WaitFor(() => phone.Field<Xamarin.Forms.Entry>("dialogBox_Entry").IsVisible, 30);

        phone.Execute("type tester");
        phone.Execute("tap dialogBox_OK_Button");

        string gamerId = phone.GameFile("gamer_ID.txt");
        string line = null;
        // Polls up to 100 times, 100 ms apart, for a score row holding this gamer's id; the delay
        // runs in the loop's increment, after each try.
        for (int tries = 0; line == null && tries < 100; tries++, await Task.Delay(100))
            line = (await Scores()).Split('\n').SingleOrDefault(l => l.Contains(gamerId));
        // The row is pipe-separated: game kind, language, signed score, m:ss time, the nickname
        // capitalised, the gamer id, the grid, two date-time fields and the platform.
        Assert.Matches(@"^CasediXWords\|EN\|-?\d+\|\d+:\d\d\|Tester\|" + gamerId + @"\|EN\|EN_10x10_1\|[-0-9: ]+\|[-0-9: ]+\|XWords/Android/Phone$", line);
    }

    static async Task<string> Scores()
    {
        // Posts the form Query=NetScoresDisplay to the address in XWORDS_SERVER_URI and returns
        // the body as it comes, one row per line.
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "Query", "NetScoresDisplay" } });
        var answer = await new HttpClient().PostAsync(Environment.GetEnvironmentVariable("XWORDS_SERVER_URI"), form);
        return await answer.Content.ReadAsStringAsync();
    }

    [Fact]
    public void OfflineTheNextGridPastTheBuiltInsAsksForInternet()
    {
        using var phone = Phones.Start(files: Phones.AtGridTwo);
        // Goes offline before the Games screen is opened, so nothing on it comes from the server.
        CrossConnectivity.Current.IsConnected = false;

        phone.Execute("tap image1");
        phone.Execute("tap button1");
        phone.WaitFor(() => phone.Field<Xamarin.Forms.RelativeLayout>("relativeLayout3").IsVisible);
        phone.Execute("tap button5");
        phone.Execute("tap button4");

        // Past the built-ins, New asks for internet access and play goes back to grid 1.
        phone.WaitForToast("Internet access is required to get the games available for provisionning.");
        phone.WaitForNewGame();
        Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
        // Offline the Games screen keeps its built-in counts; online the server's PT set makes this 1.
        Assert.Equal("0", phone.Text("creditNumLabel_Portuguese"));
    }

    [Fact]
    public async Task AnErrorStatusFromTheServerIsNoAnswerAndNoSet()
    {
        // Port 0 lets the system pick a free port, which is read back from Urls.
        await using var failing = WebApplication.CreateSlimBuilder(new[] { "--urls", "http://127.0.0.1:0" }).Build();
        // Every POST to any path answers 500.
        failing.MapPost("/{**path}", () => Results.Text("Server error", statusCode: 500));
        await failing.StartAsync();
        using var phone = Phones.Start();
        string address = failing.Urls.First() + "/";

        // A set download that meets the error status gives "KO".
        Assert.Equal("KO", await RestfulService.RemoteStockLoad(address, "EN_10x10_2.zip", "PASSWORD_PLACEHOLDER", Encoding.UTF8.GetBytes("salt"), "Stock"));
        // An inventory request that meets the error status gives null.
        Assert.Null(await RestfulService.StockInventory(address, "Android", "9.0", "Phone", "id", ""));
    }

    [Fact]
    public void WithTheServerOutOfReachTheNextGridPastTheBuiltInsFallsBackToGridOne()
    {
        using var phone = Phones.Start(files: Phones.AtGridTwo);
        // A listener opened on port 0 and stopped at once leaves a free port that nothing listens
        // on, so connections to it are refused.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The page's server address is a private static field, set here by reflection for this
        // test.
        var serverUri = typeof(xwords04Page).GetField("iXWordsServerUri", BindingFlags.Static | BindingFlags.NonPublic);
        serverUri.SetValue(null, "http://127.0.0.1:" + closedPort + "/");
        try
        {
            phone.Tap("button4");
        }
        finally
        {
            // Put back from XWORDS_SERVER_URI in finally, so the tests that follow reach the
            // server even when the tap throws.
            serverUri.SetValue(null, Environment.GetEnvironmentVariable("XWORDS_SERVER_URI"));
        }

        Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
        // The refused connection must end in grid 1 without any error recorded.
        Assert.Empty(phone.Errors);
    }

    /// <summary>Pays set EN_10x10_2 from the Purchases row, the phone going offline before OK.</summary>
    static Host.Phone PaidDownloadOffline()
    {
        // The caller gets this phone and must dispose of it.
        var phone = Phones.Start();
        CrossInAppBilling.Current.RecordPayment("en_10x10_2");
        phone.Execute("tap image1");
        phone.Execute("tap button1");
        phone.Execute("tap 250");
        phone.WaitFor(() => phone.Field<Xamarin.Forms.Picker>("dialogBox_Picker").IsVisible);
        // Connectivity goes off after the picker shows and before OK, so the paid download is the
        // step that finds no internet.
        CrossConnectivity.Current.IsConnected = false;
        phone.Execute("pick 0");
        phone.Execute("tap dialogBox_ChooseSet_OK_Button");
        phone.WaitForAlert();
        return phone;
    }

    [Fact]
    public void OfflineAPaidDownloadAsksToRetryUntilOnline()
    {
        using var phone = PaidDownloadOffline();
        Assert.Equal("Internet access is required to provide and load purchased or subscribed games.", phone.AlertMessages[0]);

        // Retrying while still offline brings a second alert; WaitForAlert(2) waits for it.
        phone.Answer(true);
        phone.WaitForAlert(2);
        // Back online, the next retry downloads the paid set.
        CrossConnectivity.Current.IsConnected = true;
        phone.Answer(true);

        phone.WaitForToast("Thank you for your purchase !", 30);
        Assert.True(phone.GameFileExists("Stock/EN_10x10_501.mat"));
    }

    [Fact]
    public void OfflineQuitClosesTheApp()
    {
        using var phone = PaidDownloadOffline();

        // Answering no to the retry closes the app.
        phone.Answer(false);

        Assert.True(phone.Closed);
    }
}
