using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using xwords04.Resx;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// The page preparation the constructor starts; the first NewGame waits for it, because
        /// Gamer_ID_Load sets the salts LoadGame decrypts with.
        /// </summary>
        Task pagePrepare;

        /// <summary>
        /// Starts the next grid of the chosen type, language and size. On the launch the setup
        /// that nothing else starts runs first, so a relaunch resumes the saved game and
        /// preferences. The clock then starts as the Go button starts it, unless the type's timer
        /// is off. A NewGame asked for while one runs is dropped; a grid that LoadGame rejects
        /// starts its own NewGame, which then does the rest.
        /// </summary>
        private async Task NewGame()
        {
            if (newGameBusy) { return; }
            newGameBusy = true;

            if (launchApp)
            {
                await pagePrepare;
                await EnsureGameSetup(this, EventArgs.Empty);
                await Gamer_Games_Prefs_Load();
                await Gamer_Prefs_Load();
                // The Games and Settings screens mark what was loaded, through the mark-only codes.
                if (gameLanguageSelected == "Deutsch") { await GamesConfSetter(70); }
                else if (gameLanguageSelected == "English") { await GamesConfSetter(71); }
                else if (gameLanguageSelected == "French") { await GamesConfSetter(72); }
                else if (gameLanguageSelected == "Italian") { await GamesConfSetter(73); }
                else if (gameLanguageSelected == "Spanish") { await GamesConfSetter(74); }
                else if (gameLanguageSelected == "Dutch") { await GamesConfSetter(75); }
                else if (gameLanguageSelected == "Latin") { await GamesConfSetter(76); }
                else if (gameLanguageSelected == "Portuguese") { await GamesConfSetter(77); }
                if (casediXWordsTimer) { await GamesConfSetter(34); }
                if (casediXWordsMatchingWordsHelper) { await GamesConfSetter(31); }
                if (casediXWordsRulesHelper) { await GamesConfSetter(32); }
                if (casediXWordsSoundEffects) { await GamesConfSetter(33); }
                if (casediXWordsBgAudio) { await GamesConfSetter(3044); }
                if (codediXWordsTimer) { await GamesConfSetter(44); }
                if (codediXWordsMatchingWordsHelper) { await GamesConfSetter(41); }
                if (codediXWordsRulesHelper) { await GamesConfSetter(42); }
                if (codediXWordsSoundEffects) { await GamesConfSetter(43); }
                if (codediXWordsBgAudio) { await GamesConfSetter(4044); }
                if (codedxwordsrandkeyboard) { await GamesConfSetter(45); }
                if (codedxwordsletterweightkeyboard) { await GamesConfSetter(46); }
                if (codedxwordsalphakeyboard) { await GamesConfSetter(47); }
                if (codedxwordsqwertykeyboard) { await GamesConfSetter(48); }
                if (codedxwordsazertykeyboard) { await GamesConfSetter(49); }
                if (casedPerfectsTimer) { await GamesConfSetter(54); }
                if (casedPerfectsMatchingWordsHelper) { await GamesConfSetter(51); }
                if (casedPerfectsRulesHelper) { await GamesConfSetter(52); }
                if (casedPerfectsSoundEffects) { await GamesConfSetter(53); }
                if (casedPerfectsBgAudio) { await GamesConfSetter(5044); }
                if (codedPerfectsTimer) { await GamesConfSetter(64); }
                if (codedPerfectsMatchingWordsHelper) { await GamesConfSetter(61); }
                if (codedPerfectsRulesHelper) { await GamesConfSetter(62); }
                if (codedPerfectsSoundEffects) { await GamesConfSetter(63); }
                if (codedPerfectsBgAudio) { await GamesConfSetter(6044); }
                if (codedperfectsrandkeyboard) { await GamesConfSetter(65); }
                if (codedperfectsletterweightkeyboard) { await GamesConfSetter(66); }
                if (codedperfectsalphakeyboard) { await GamesConfSetter(67); }
                if (codedperfectsqwertykeyboard) { await GamesConfSetter(68); }
                if (codedperfectsazertykeyboard) { await GamesConfSetter(69); }
            }

            // Scoring starts with each game: a placed cell is worth 10 (40 when right), a letter
            // decoded by the Letter help costs 100.
            score10 = 10;
            score40 = 40;
            score100 = 100;
            getMoreGamesDialog = 0;

            await FontsSizesSetter();

            // LoadGame only adds cells and rows.
            grid1.Children.Clear();
            grid1.RowDefinitions.Clear();

            await LoadGame();

            if (!newGameBusy) { return; }
            if (getMoreGamesDialog == 6)
            {
                // The grid the dialog offers was not played: the next NewGame loads it again.
                decreaseGridNum = true;
                newGameBusy = false;
                return;
            }

            SoundChannelsStart();

            // With the menu open the clock starts when Go closes it.
            if (!button5.IsVisible)
            {
                relativeLayout5.IsVisible = false;
                relativeLayout1.IsVisible = true;
                button3.Text = AppResources.Pause;
            }

            if ((gameTypeSelected == "CasediXWords" && casediXWordsTimer) || (gameTypeSelected == "CodediXWords" && codediXWordsTimer)
                || (gameTypeSelected == "CasedPerfects" && casedPerfectsTimer) || (gameTypeSelected == "CodedPerfects" && codedPerfectsTimer))
            {
                timePlayed.Text = AppResources.Time + "  0:00";
                playScore.Text = "Score  0";

                timeStop = DateTime.Now;
                if (timeStop < timeStart)
                    await Task.Delay(timeStart - timeStop);

                keepTimerOn = true;
                TimeRequest(1000);
                ScoreRequest(1000);
            }
            else
            {
                timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
            }

            launchApp = false;
            newGameBusy = false;
        }

        /// <summary>
        /// Shows the current type's scores table with its rules heading.
        /// </summary>
        private async Task ScoresDisplay()
        {
            scores2_Label.Text = await Scores2_Label_activeRulesSet();
            await scoresSetupForAChosenGametype();
        }

        /// <summary>
        /// With a set name ("EN_10x10_2.zip") this buys that set. With none it offers, in the
        /// ChooseSet dialog, the sets the server sells that games_stock.txt does not list; the
        /// dialog's OK buys the one picked.
        /// </summary>
        private async Task PurchaseNewSet(string gameSet)
        {
            if (gameSet != string.Empty)
            {
                await PurchaseNewSet2(gameSet);
                return;
            }

            if (!CrossConnectivity.Current.IsConnected)
            {
                inAppPurchasesDone_row0.Source = "unchecked.png";
                await ScDialogs("ToastMessage", AppResources.InAppLoadNeedsInternet3 + "\n", 3000);
                return;
            }

            string[] ownedSets = (await fileService.LoadTextAsync("games_stock.txt")).Split('\n');
            string[] serverSets = (await RestfulService.PurchasedSets(iXWordsServerUri) ?? string.Empty).Split('\n');

            dialogBox_Picker.Items.Clear();
            foreach (string set in serverSets.Select(s => s.Trim()))
            {
                if (set.EndsWith(".zip") && !ownedSets.Contains(set))
                {
                    dialogBox_Picker.Items.Add(set.Substring(0, set.IndexOf('.')).Replace("_", "::") + " " + SetPurchasePrice());
                }
            }

            if (dialogBox_Picker.Items.Count == 0)
            {
                inAppPurchasesDone_row0.Source = "unchecked.png";
                await ScDialogs("ToastMessage", AppResources.NoSetAvailable + "\n", 3000);
                return;
            }

            await ScDialogs("SetToPurchase", string.Empty, 0);
        }

        /// <summary>
        /// Downloads a bought set ("EN_10x10_1.zip") into the Stock folder. Offline, the player
        /// is asked to retry or quit.
        /// </summary>
        private async Task PurchasesAndSubscriptionsDownloads(string zipName)
        {
            StockID = zipName;
            DirID = "Stock";

            if (CrossConnectivity.Current.IsConnected)
            {
                await InAppInitialization(StockID, DirID);
            }
            else
            {
                await InAppLoadNeedsInternet_PromptButtonClicked();
            }
        }

        /// <summary>
        /// Downloads again every set the store says the player owns and the Stock folder lacks.
        /// With silent set, only the downloads show, not the outcome toasts.
        /// </summary>
        private async Task RefundsAndRestore(bool silent)
        {
            if (paymentAPIBusy) { return; }

            string message = string.Empty;
            if (!CrossConnectivity.Current.IsConnected)
            {
                message = AppResources.InAppLoadNeedsInternet3;
            }
            else
            {
                paymentAPIBusy = true;
                productsIds = string.Empty;
                refundedsIds = string.Empty;

                try
                {
                    var purchases = Enumerable.Empty<InAppBillingPurchase>();
                    if (await CrossInAppBilling.Current.ConnectAsync(ItemType.InAppPurchase))
                    {
                        purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase, new InAppBillingVerifyPurchase()) ?? purchases;
                    }
                    await CrossInAppBilling.Current.DisconnectAsync();
                    CrossInAppBilling.Dispose();

                    IFolder stock = await libraryDirectory.CreateFolderAsync("Stock", CreationCollisionOption.OpenIfExists);
                    var setsToRestore = new System.Collections.Generic.List<string>();
                    foreach (var purchase in purchases)
                    {
                        productsIds += purchase.ProductId + "\n";
                        if (purchase.State == PurchaseState.Refunded)
                        {
                            refundedsIds += purchase.ProductId + "\n";
                            continue;
                        }

                        // Product "en_10x10_2" is set "EN_10x10_2", whose first grid is 501.
                        string set = purchase.ProductId.ToUpper().Replace("_6X6_", "_6x6_").Replace("_10X10_", "_10x10_");
                        string[] setParts = set.Split('_');
                        string firstGrid = setParts[0] + "_" + setParts[1] + "_" + (500 * (int.Parse(setParts[2]) - 1) + 1) + ".mat";
                        if (await stock.CheckExistsAsync(firstGrid) != ExistenceCheckResult.FileExists)
                        {
                            setsToRestore.Add(set);
                        }
                    }

                    if (setsToRestore.Count == 0)
                    {
                        message = AppResources.NoPurchasesToRestore;
                    }
                    else
                    {
                        purchaseVsRestore = "Restore";
                        restorableSetsLength = setsToRestore.Count;
                        restoredSet = 0;
                        foreach (string set in setsToRestore)
                        {
                            restoredSet++;
                            setToInstall = set;
                            serieToDownload = set + ".zip";
                            await PurchasesAndSubscriptionsDownloads(serieToDownload);

                            fileLoad = await fileService.LoadTextAsync("games_stock.txt");
                            await SaveFile("games_stock.txt", fileLoad + serieToDownload + "\n");
                        }
                        purchaseVsRestore = string.Empty;
                        restorableSetsLength = 0;
                        restoredSet = 0;

                        await InAppInventoryMAJ();
                        await HideShowAdsBanner();
                        message = AppResources.PurchasesSuccessfulyRestored;
                    }
                }
                catch (InAppBillingPurchaseException)
                {
                    message = AppResources.PurchaseOrSubscriptionGeneralError;
                }
                paymentAPIBusy = false;
            }

            inAppPurchasesDone_row1.Source = "unchecked.png";
            if (!silent)
            {
                await ScDialogs("ToastMessage", message + "\n", 3000);
            }
        }
    }
}
