using System.Text;
using Host;
using Xamarin.Forms;
using xwords04;
using Xunit;

/// <summary>The menu and its screens, the settings, the bottom bar, orientation and language.</summary>
public class MenuTests
{
    static string ButtonText(Phone phone, string button) => phone.Loop.Invoke(() => phone.Field<Button>(button).Text);

    /// <summary>
    /// A row counts as marked when its image source is the file checked.png; the cast throws if the
    /// source is not a FileImageSource.
    /// </summary>
    static bool Checked(Phone phone, string image) => phone.Loop.Invoke(() => ((FileImageSource)phone.Field<Image>(image).Source).File == "checked.png");

    /// <summary>Waits for the clock to move, then for it to stand still for two seconds; returns its time.</summary>
    static string StoppedClock(Phone phone)
    {
        Thread.Sleep(1200);
        string time = phone.Text("timePlayed");
        // Two seconds is long enough for a running clock shown to the second to change its text,
        // so an equal reading means it stands still.
        Thread.Sleep(2000);
        Assert.Equal(time, phone.Text("timePlayed"));
        return time;
    }

    [Fact]
    public void TheMenuStopsTheClockAndGoResumesItOnlyIfItRan()
    {
        using var phone = Phones.Start();
        phone.WaitForClock();

        // image1 opens the menu, which relabels the five bottom buttons with its own entries.
        phone.Execute("tap image1");

        Assert.Equal(new[] { "Games", "Rules", "Best scores", "Settings", "Go!" }, new[] { "button1", "button2", "button3", "button4", "button5" }.Select(b => ButtonText(phone, b)));
        string stopped = StoppedClock(phone);

        // Go! gives button1 back its game label, placeholder included, and since the clock ran
        // when the menu opened it must start moving again.
        phone.Execute("tap button5");
        Assert.Equal("Letter {0}", ButtonText(phone, "button1"));
        phone.WaitFor(() => phone.Field<Label>("timePlayed").Text != stopped);

        // button3 on the game screen stops the clock, so after the menu and Go! it reads Resume
        // and the clock stays stopped.
        phone.Execute("tap button3");
        phone.Execute("tap image1");
        phone.Execute("tap button5");
        Assert.Equal("Resume", ButtonText(phone, "button3"));
        StoppedClock(phone);
    }

    [Fact]
    public void TheGamesScreenChoosesTypeLanguageAndSize()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button1");

        // Tap waits until the new grid has started, so the file and the words list read next
        // belong to the game just chosen.
        phone.Tap("5");
        Assert.True(Checked(phone, "games_types_row1"));
        // game_active.txt holds the type, the language and the size, one per line.
        Assert.Equal("CodediXWords\nEnglish\n10x10", phone.GameFile("game_active.txt"));
        Assert.Same(phone.Get<Grid>("grid9"), phone.Get<ScrollView>("casedGamesTapableWordsList_ScrollView").Content);

        phone.Tap("108");
        Assert.True(Checked(phone, "games_languages_row0"));
        Assert.Equal("CodediXWords\nDeutsch\n10x10", phone.GameFile("game_active.txt"));
        Assert.Equal("DE_10x10_1.mat", phone.Get<string>("entryNameNum"));

        // Choosing the 6x6 size also moves the type mark to row 3, CodedPerfects, so both marks
        // are checked.
        phone.Tap("203");
        Assert.True(Checked(phone, "games_sizes_row1") && Checked(phone, "games_types_row3"));
        Assert.Equal("CodedPerfects\nDeutsch\n6x6", phone.GameFile("game_active.txt"));
        Assert.Equal("DE_6x6_1.mat", phone.Get<string>("entryNameNum"));

        // Control 8 raises the Installed games toast; Go! then returns to the game and the clock
        // runs.
        phone.Execute("tap 8");
        phone.WaitForToast("Installed games");
        phone.Execute("tap button5");
        phone.WaitForClock();
    }

    [Fact]
    public void SettingsChangeTheGameAreSavedAndHoldAfterARelaunch()
    {
        // Both launches share this folder, so the second reads what the first saved.
        string data = Phones.NewDataFolder();
        using (var phone = Phones.Start(data))
        {
            phone.Execute("tap image1");
            phone.Execute("tap button4");

            // Control 300 turns the timer off and the clock label shows it at once.
            phone.Execute("tap 300");
            Assert.Equal("Time  :  Your game will not be timed", phone.Text("timePlayed"));
            phone.Execute("tap 303");
            phone.Execute("tap 304");
            Assert.Equal("bgMusic.mp3", Audio.Manager.BackgroundMusic);
            phone.Execute("slide casediXWordsBgAudioVolume_Slider 0.5");
            Assert.Equal(0.5f, Audio.Manager.BackgroundMusicVolume);

            // Read in the mark order checked in AStartMarksTheSettingsItLoaded (timer, scroller,
            // rules helper, sound effects, background audio), this saves the timer and the sound
            // effects off and the background music on.
            Assert.Equal(new[] { "False", "True", "False", "False", "True" }, phone.GameFile("preferences.txt").Split('\n').Take(5));
        }

        using (var relaunched = Phones.Start(data))
        {
            Assert.Equal("Time  :  Your game will not be timed", relaunched.Text("timePlayed"));
            Assert.Equal(0.5, relaunched.Get<Slider>("casediXWordsBgAudioVolume_Slider").Value);
            // Setting LastSound to none first means any effect the tap played would replace it, so
            // an unchanged value shows the effects stay off after the relaunch.
            Audio.Manager.PlaySound("none");
            relaunched.Execute("tap 1,1");
            Assert.Equal("none", Audio.Manager.LastSound);

            relaunched.Execute("tap image1");
            relaunched.Execute("tap button3");
            // With the timer off, Best scores answers with this toast.
            relaunched.WaitForToast("Sorry This game will not be timed and will not save its score");
        }
    }

    [Fact]
    public void AStartMarksTheLanguageItPlays()
    {
        using var phone = Phones.Start(files: ("game_active.txt", "CasediXWords\nPortuguese\n10x10"));

        Assert.Equal(new[] { 7 }, Enumerable.Range(0, 8).Where(row => Checked(phone, "games_languages_row" + row)));
    }

    [Fact]
    public void AStartMarksTheSettingsItLoaded()
    {
        using var phone = Phones.Start(files: Phones.Preferences("Tester", "False\nFalse\nTrue\nTrue\nFalse\nTrue\nTrue\nFalse\nFalse\nTrue\nFalse\nFalse\nTrue\nFalse\nFalse\n"
            + string.Concat(Enumerable.Repeat("True\nTrue\nFalse\nTrue\nFalse\n", 3))));

        var marks = new[] { "casedxwordstimeron_row0", "casedxwordsscrolleron_row1", "casedxwordsruleshelper_row2", "casedxwordssoundeffects_row6", "casedxwordsbgaudio_row7",
            "codedxwordstimeron_row0", "codedxwordsscrolleron_row1", "codedxwordsruleshelper_row2", "codedxwordssoundeffects_row6", "codedxwordsbgaudio_row7",
            "codedxwordsrandkeyboard_row7", "codedxwordsletterweightkeyboard_row8", "codedxwordsalphakeyboard_row9", "codedxwordsqwertykeyboard_row10", "codedxwordsazertykeyboard_row11" };
        // The first fifteen flags map one to one onto these marks in order, so the expected string
        // is the flags written as 0 and 1: False False True True False gives 00110.
        Assert.Equal("001101100100100", string.Concat(marks.Select(image => Checked(phone, image) ? "1" : "0")));
    }

    [Fact]
    public void SoundEffectsPlayAtTheirSlidersVolume()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button4");

        // The slider sets the effects volume kept by Audio.Manager, and a tap on a cell of the
        // game screen then plays Drop.mp3.
        phone.Execute("slide casediXWordsSoundEffectsVolume_Slider 0.25");
        phone.Execute("tap button5");
        phone.Execute("tap 1,1");

        Assert.Equal(0.25f, Audio.Manager.EffectsVolume);
        Assert.Equal("Drop.mp3", Audio.Manager.LastSound);
    }

    [Fact]
    public void EachRulesSectionOpensAndClosesWithItsArrow()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button2");
        // A section counts as open when its label's parent is visible.
        bool Open(string label) => phone.Loop.Invoke(() => ((VisualElement)phone.Field<Label>(label).Parent).IsVisible);
        var sections = new[] { "casedxwordsrules0_Label", "codedxwordsrules0_Label", "casedperfectsrules0_Label", "codedperfectsrules0_Label", "howtogetmoregamestoplay0_Label", "confidentialityrules0_Label", "copyrightrules0_Label" };
        Assert.Equal(new[] { true, false, false, false, false, false, false }, sections.Select(Open));

        for (int s = 0; s < sections.Length; s++)
        {
            bool open = Open(sections[s]);
            // Section s has two arrows, image 20+2s and 21+2s: the first closes an open section
            // and the second opens a closed one. The loop taps the arrow that flips the state,
            // then the other to restore it; for section 2, closed, image25 opens it and image24
            // closes it again.
            phone.Execute("tap image" + (20 + 2 * s + (open ? 0 : 1)));
            Assert.Equal(!open, Open(sections[s]));
            phone.Execute("tap image" + (20 + 2 * s + (open ? 1 : 0)));
            Assert.Equal(open, Open(sections[s]));
        }
    }

    [Fact]
    public void ARulesLabelOpensTheSettingsWithItsHelperToastAndThePortalLinkItsAddress()
    {
        using var phone = Phones.Start();
        phone.Execute("tap image1");
        phone.Execute("tap button2");

        // Label 1102 opens the settings, whose layout is relativeLayout6, and shows the rules
        // helper toast.
        phone.Execute("tap 1102");

        phone.WaitForToast("iXWordsCased active rules: colorized letters must be used only once");
        Assert.True(phone.Get<RelativeLayout>("relativeLayout6").IsVisible);

        phone.Execute("tap button2");
        // image33 is the opening arrow of the last section, 21+2×6, which holds the portal link.
        phone.Execute("tap image33");
        phone.Execute("tap ixwords_portal_url_Label");
        phone.WaitFor(() => phone.OpenedUris.Contains(new Uri("https://portal.example/#post-1")));
    }

    [Fact]
    public void WinningThe99thGridOffersToRateTheAppAndGoOpensTheStore()
    {
        // Ten rows of ten characters: two rows of words with a blank row between them, then seven
        // blank rows.
        string grid = "apple tree\n" + new string(' ', 10) + "\nhouse bird" + string.Concat(Enumerable.Repeat("\n" + new string(' ', 10), 7));
        // The salt is the same text as gamer_ID.txt written below, and the stored grid is the
        // Base64 of the encrypted text.
        string stored = Convert.ToBase64String(Crypto.EncryptAes(grid, "PASSWORD_PLACEHOLDER", Encoding.UTF8.GetBytes("xwords_test")));
        // casedxwords_inapp.txt at 99 and games_played.txt naming grid 99 make the start load
        // EN_10x10_99.mat from the Stock folder.
        using var phone = Phones.Start(files: new[] { ("gamer_ID.txt", "xwords_test"), ("casedxwords_inapp.txt", "99"), ("games_played.txt", "EN_10x10_99.mat\n"),
            Phones.Preferences("Tester"), ("Stock/EN_10x10_99.mat", stored) });
        Assert.Equal("EN_10x10_99.mat", phone.Get<string>("entryNameNum"));

        Play.Solve(phone);

        // Allows 30 seconds instead of the default 20 for solving and the rating dialog.
        phone.WaitFor(() => phone.Field<Label>("dialogBox_Message").Text?.Contains("play.google.com") == true, 30);
        phone.Execute("tap dialogBox_RateThisApp_OK_Button");
        phone.WaitFor(() => phone.OpenedUris.Any(u => u.Host == "play.google.com"));
    }

    [Fact]
    public void TheBottomBarShowsThePurchasesLabelWhenSetsAreInstalledElseTheAdBanner()
    {
        using (var phone = Phones.Start())
        {
            // With no games_stock.txt, the text banner shows the current model and the ad view is
            // hidden.
            Assert.True(phone.Get<Label>("adMobView_xwords_banner").IsVisible);
            Assert.False(phone.Get<AdMobView>("adMobView_bottom_banner").IsVisible);
            Assert.Equal("Cased model EN::10x10::1", phone.Text("adMobView_xwords_banner"));

            phone.Execute("tap adMobView_xwords_banner");
            phone.WaitForToast("Bannière Pub désactivée...");
        }

        // A games_stock.txt listing one zip counts as an installed set and swaps which banner
        // shows.
        using (var phone = Phones.Start(files: ("games_stock.txt", "EN_10x10_1.zip\n")))
        {
            Assert.False(phone.Get<Label>("adMobView_xwords_banner").IsVisible);
            Assert.True(phone.Get<AdMobView>("adMobView_bottom_banner").IsVisible);
        }
    }

    [Fact]
    public void RotatingReLaysTheScreensOut()
    {
        using var phone = Phones.Start();

        phone.Execute("rotate");

        // In landscape the page is 640 wide, and grid1's ten rows share the height above the
        // advertisements grid less 260: a banner top of 360 would give rows of 10.
        double bannerTop = phone.Loop.Invoke(() => phone.Field<Grid>("advertisements").Bounds.Top);
        Assert.Equal(640, phone.Loop.Invoke(() => phone.Page.Width));
        Assert.All(phone.Loop.Invoke(() => phone.Field<Grid>("grid1").RowDefinitions.Select(r => r.Height.Value).ToList()), h => Assert.Equal((bannerTop - 260) / 10, h));
        Assert.Equal(64, phone.Loop.Invoke(() => phone.Field<Grid>("casedxwordsrules_Grid0").ColumnDefinitions[1].Width.Value));

        phone.Execute("rotate");

        // Rotating back restores the portrait arrow column width of 36 from the landscape 64, and
        // no layout pass may have logged an error.
        Assert.Equal(36, phone.Loop.Invoke(() => phone.Field<Grid>("casedxwordsrules_Grid0").ColumnDefinitions[1].Width.Value));
        Assert.Empty(phone.Errors);
    }

    [Fact]
    public void AGermanPhoneShowsGermanAndPlaysDeutschAnyOtherUnknownLanguageEnglish()
    {
        using (var phone = Phones.Start(culture: "de-DE"))
        {
            Assert.Equal("Fehler", ButtonText(phone, "button2"));
            Assert.Equal("DE_10x10_1.mat", phone.Get<string>("entryNameNum"));
        }

        // ja-JP has no translation of its own, so it falls back to the English labels and the EN
        // grid.
        using (var phone = Phones.Start(culture: "ja-JP"))
        {
            Assert.Equal("Errors", ButtonText(phone, "button2"));
            Assert.Equal("EN_10x10_1.mat", phone.Get<string>("entryNameNum"));
        }
    }
}
