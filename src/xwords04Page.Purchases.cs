/*
 * Runs the in-app purchase of a game set on iOS or Android, handles the dialog that offers more
 * games, and sets the ad banner from what is owned. PurchaseNewSet2 connects to the store, checks
 * existing purchases and buys the set if it is not owned. It reduces each outcome to a store error
 * message or a status string, and these drive one shared result block that downloads and records
 * the set or falls back. Page fields such as paymentAPIBusy, getMoreGamesDialog, serieToDownload
 * and activeSubscription are shared with the rest of the page, and launchApp and newGameBusy are
 * cleared before every NewGame call here. GetMoreGames wires the dialog buttons to the purchase
 * and cancellation paths, and HideShowAdsBanner reads the stock file that a purchase appends to.
 */
using PCLStorage;
using Plugin.Connectivity;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using xwords04.Resx;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        #region InAppPurchase Scenario
        /// <summary>
        /// Buys or restores the set named by gameSet, whose text before its first '.' becomes the
        /// store product id. paymentAPIBusy is a re-entrancy guard: a call made while it is true
        /// returns at once, and each return after it is set clears it. When getMoreGamesDialog is
        /// 6, every failure ends by setting unavailable_Set and starting a new game instead of just
        /// showing an error toast.
        /// </summary>
        private async Task PurchaseNewSet2(string gameSet)
        {
            if (paymentAPIBusy) { return; }
            paymentAPIBusy = true;

            // purchaseOrSubscriptionDone holds a status string and message holds a store error
            // text; after the platform branches a non-empty message is handled first, and only
            // otherwise does the status pick the result branch.
            string purchaseOrSubscriptionDone = string.Empty;
            // Set when the store reports the product as already owned or restored; the result
            // block treats it like a successful payment but shows a different toast and passes
            // "Restore" to the download.
            bool preownedSet = false;
            string message = string.Empty;
            // activePlatform is compared as an exact string; any value other than "iOS" or
            // "Android" skips both branches, leaves the status empty and no message, and so ends
            // in the general-error branch.
            if (activePlatform == "iOS")
            {
                #region Purchase For iOS
                await ScDialogs("ToastMessage", AppResources.iTunesStoreGatewayAwaiting, 0);
                // ConnectAsync runs before the try block, so only the steps after it are covered
                // by the catch handlers below.
                var connected = await CrossInAppBilling.Current.ConnectAsync(ItemType.InAppPurchase);

                try
                {
                    // With no store connection the session is closed, the purchase checkbox image
                    // reset and the guard cleared; mode 6 falls back to a new game, other modes
                    // get an internet-needed toast.
                    if (!connected)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                        CrossInAppBilling.Dispose();
                        inAppPurchasesDone_row0.Source = "unchecked.png";
                        paymentAPIBusy = false;
                        if (getMoreGamesDialog == 6)
                        {
                            await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                            unavailable_Set = true;
                            launchApp = false;
                            newGameBusy = false;
                            await NewGame();
                        }
                        else
                        {
                            await ScDialogs("ToastMessage", AppResources.InAppLoadNeedsInternet3 + "\n", 3000);
                        }
                        return;
                    }

                    // IsSupported is checked only after a successful connect; the recovery matches
                    // the no-connection case except for the toast text.
                    if (!CrossInAppBilling.IsSupported)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                        CrossInAppBilling.Dispose();
                        inAppPurchasesDone_row0.Source = "unchecked.png";
                        paymentAPIBusy = false;
                        if (getMoreGamesDialog == 6)
                        {
                            await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                            unavailable_Set = true;
                            launchApp = false;
                            newGameBusy = false;
                            await NewGame();
                        }
                        else
                        {
                            await ScDialogs("ToastMessage", AppResources.CrossInAppBillingLocked + "\n", 3000);
                        }
                        return;
                    }

                    else
                    {
                        // Reverse-domain name convention & single quote usage for inAppPurchase product definition...
                        string productId = gameSet.Substring(0, gameSet.IndexOf('.'));

                        // productId above keeps the case of gameSet, so "EN_6x6_2.zip" gives
                        // "EN_6x6_2"; a gameSet with no '.' makes Substring throw inside the try,
                        // and the general catch turns that into the no-internet message. Existing
                        // purchases are fetched first so an owned set is restored without calling
                        // PurchaseAsync.
                        var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase, new InAppBillingVerifyPurchase());
                        // A null purchase list is treated like a user abort; a list holding
                        // productId, compared with case-sensitive string equality, marks the set
                        // as pre-owned.
                        if (purchases == null) { purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser"; }
                        else if(purchases != null && purchases.Any(p => p.ProductId == productId)) { preownedSet = true; }
                        else
                        {
                            // "apppayload" is passed as the payload argument of PurchaseAsync; a
                            // null result is treated as a cancellation.
                            var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload", new InAppBillingVerifyPurchase());
                            if (purchase == null) // User cancel...
                            {
                                purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser";
                            }
                            else
                            {
                                var id = purchase.Id;
                                var token = purchase.PurchaseToken;
                                var state = purchase.State;
                                var PurchaseProductId = purchase.ProductId;

                                // The checks run in order: a Restored or Purchased result for the
                                // requested product wins first, then any product-id mismatch, then
                                // Canceled, Failed and Unknown; any other state becomes
                                // purchaseOrSubscriptionDelayed, which the result block shows as a
                                // general error.
                                if (state == PurchaseState.Restored && PurchaseProductId == productId){ preownedSet = true; }
                                else if (state == PurchaseState.Purchased && PurchaseProductId == productId) { purchaseOrSubscriptionDone = "PaymentDoneWithSuccess"; }
                                else if (PurchaseProductId != productId) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionUnknownProductID"; }
                                else if (state == PurchaseState.Canceled) { purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser"; }
                                else if (state == PurchaseState.Failed) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionError"; }
                                else if (state == PurchaseState.Unknown) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionError"; }
                                else { purchaseOrSubscriptionDone = "purchaseOrSubscriptionDelayed"; }
                            }
                        }
                    }

                    // On normal completion the billing session is closed and disposed here; the
                    // catch paths leave that to the message block after both branches.
                    await CrossInAppBilling.Current.DisconnectAsync();
                    CrossInAppBilling.Dispose();
                }
                catch (InAppBillingPurchaseException iape_)
                {
                    // Each listed PurchaseError maps to a localized text, and several codes share
                    // one: BillingUnavailable and PaymentNotAllowed both give
                    // CrossInAppBillingLocked, and ItemUnavailable, InvalidProduct and
                    // ProductRequestFailed all give the set-unavailable text.
                    switch (iape_.PurchaseError)
                    {
                        case PurchaseError.AppStoreUnavailable:
                            { message = AppResources.AppStoreUnavailable; break; }
                        case PurchaseError.BillingUnavailable:
                            { message = AppResources.CrossInAppBillingLocked; break; }
                        case PurchaseError.PaymentNotAllowed:
                            { message = AppResources.CrossInAppBillingLocked; break; }
                        case PurchaseError.PaymentInvalid:
                            { message = AppResources.PaymentAttemptFailed; break; }
                        case PurchaseError.UserCancelled:
                            { message = AppResources.PurchaseOrSubscriptionAbortedByUser; break; }
                        case PurchaseError.ItemUnavailable:
                            { message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.InvalidProduct:
                            { message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.ProductRequestFailed:
                            { message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.GeneralError:
                            { message = AppResources.PurchaseOrSubscriptionGeneralError; break; }
                        default:
                            // An unlisted error code leaves message empty, so with an empty status
                            // the flow ends in the general-error branch.
                            break;
                    }
                }
                catch (Exception exc) { message = exc.ToString(); message = AppResources.NoInternetAccess; }

                #endregion
            }
            else if (activePlatform == "Android")
            {
                #region Purchase For Android
                await ScDialogs("ToastMessage", AppResources.GooglePlayGatewayAwaiting, 0);
                // The Android branch repeats the iOS steps one for one; only the toast text and
                // the product id rule differ.
                var connected = await CrossInAppBilling.Current.ConnectAsync(ItemType.InAppPurchase);

                try
                {
                    if (!connected)
                    {                      
                        await CrossInAppBilling.Current.DisconnectAsync();
                        CrossInAppBilling.Dispose();
                        inAppPurchasesDone_row0.Source = "unchecked.png";
                        paymentAPIBusy = false;
                        if (getMoreGamesDialog == 6)
                        {
                            await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                            unavailable_Set = true;
                            launchApp = false;
                            newGameBusy = false;
                            await NewGame();
                        }
                        else
                        {
                            await ScDialogs("ToastMessage", AppResources.InAppLoadNeedsInternet3 + "\n", 3000);
                        }
                        return;
                    }

                    if (!CrossInAppBilling.IsSupported)
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                        CrossInAppBilling.Dispose();
                        inAppPurchasesDone_row0.Source = "unchecked.png";
                        paymentAPIBusy = false;
                        if (getMoreGamesDialog == 6)
                        {
                            await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                            unavailable_Set = true;
                            launchApp = false;
                            newGameBusy = false;
                            await NewGame();
                        }
                        else
                        {
                            await ScDialogs("ToastMessage", AppResources.CrossInAppBillingLocked + "\n", 3000);
                        }
                        return;
                    }

                    else
                    {
                        // Underline convention & lowercase combination for inAppPurchase product definition...
                        string productId = gameSet.Substring(0, gameSet.IndexOf('.')).ToLower();

                        // Android ids are the gameSet prefix in lower case, so "EN_6x6_2.zip"
                        // gives "en_6x6_2", and both the owned-product match and the
                        // PurchaseProductId checks compare against that lower-case form.
                        var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase, new InAppBillingVerifyPurchase());
                        if (purchases == null) { purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser"; }
                        else if(purchases != null && purchases.Any(p => p.ProductId == productId)) { preownedSet = true; }
                        else
                        {
                            var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload", new InAppBillingVerifyPurchase());
                            if (purchase == null) // User cancel...
                            {
                                purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser";
                            }
                            else
                            {
                                var id = purchase.Id;
                                var token = purchase.PurchaseToken;
                                var state = purchase.State;
                                var PurchaseProductId = purchase.ProductId;

                                if (state == PurchaseState.Restored && PurchaseProductId == productId){ preownedSet = true; }
                                else if (state == PurchaseState.Purchased && PurchaseProductId == productId) { purchaseOrSubscriptionDone = "PaymentDoneWithSuccess"; }
                                else if (PurchaseProductId != productId) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionUnknownProductID"; }
                                else if (state == PurchaseState.Canceled) { purchaseOrSubscriptionDone = "PurchaseOrSubscriptionAbortedByUser"; }
                                else if (state == PurchaseState.Failed) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionError"; }
                                else if (state == PurchaseState.Unknown) { purchaseOrSubscriptionDone = "purchaseOrSubscriptionError"; }
                                else { purchaseOrSubscriptionDone = "purchaseOrSubscriptionDelayed"; }
                            }
                        }
                    }

                    await CrossInAppBilling.Current.DisconnectAsync();
                    CrossInAppBilling.Dispose();
                }
                catch (InAppBillingPurchaseException iape_)
                {
                    // Same error-to-message table as the iOS branch, so both platforms show
                    // identical texts for the same PurchaseError.
                    switch (iape_.PurchaseError)
                    {
                        case PurchaseError.AppStoreUnavailable:
                            { message = AppResources.AppStoreUnavailable; break; }
                        case PurchaseError.BillingUnavailable:
                            {message = AppResources.CrossInAppBillingLocked; break; }
                        case PurchaseError.PaymentNotAllowed:
                            {message = AppResources.CrossInAppBillingLocked; break; }
                        case PurchaseError.PaymentInvalid:
                            {message = AppResources.PaymentAttemptFailed; break; }
                        case PurchaseError.UserCancelled:
                            {message = AppResources.PurchaseOrSubscriptionAbortedByUser; break; }
                        case PurchaseError.ItemUnavailable:
                            {message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.InvalidProduct:
                            {message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.ProductRequestFailed:
                            {message = AppResources.PurchaseOrSubscriptionSetIDUnavailable; break; }
                        case PurchaseError.GeneralError:
                            {message = AppResources.PurchaseOrSubscriptionGeneralError; break; }
                        default:
                            break;
                    }
                }
                catch (Exception exc) { message = exc.ToString(); message = AppResources.NoInternetAccess; }

                #endregion
            }

            // Any store error from either platform's catch takes this path: the session is closed
            // again, the checkbox image reset and the guard cleared before the toast or the mode-6
            // fallback.
            if (message != string.Empty)
            {
                await CrossInAppBilling.Current.DisconnectAsync();
                CrossInAppBilling.Dispose();
                inAppPurchasesDone_row0.Source = "unchecked.png";
                paymentAPIBusy = false;
                if (getMoreGamesDialog == 6)
                {
                    await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                    unavailable_Set = true;
                    launchApp = false;
                    newGameBusy = false;
                    await NewGame();
                }
                else
                {
                    // Outside mode 6 the store's own message text is shown rather than a fixed
                    // resource string.
                    await ScDialogs("ToastMessage", message + "\n", 30000);
                }
                return;
            }

            // Manage purchaseOrSubscriptionDone with success...
            if (purchaseOrSubscriptionDone == "PaymentDoneWithSuccess" || preownedSet)
            {
                // purchaseVsRestore holds "Restore" only while the download call below runs and is
                // cleared right after it.
                if (preownedSet) { purchaseVsRestore = "Restore"; }

                // Example: gameSet "en_6x6_2.zip" is cut to "en_6x6_2", upper-cased to "EN_6X6_2",
                // given ".zip", and the size marker is lowered back, giving "EN_6x6_2.zip"; only
                // the "_6X6_" and "_10X10_" markers are restored this way.
                serieToDownload = gameSet.Substring(0, gameSet.IndexOf('.')).ToUpper() + ".zip";
                serieToDownload = serieToDownload.Replace("_6X6_", "_6x6_");
                serieToDownload = serieToDownload.Replace("_10X10_", "_10x10_");
                // setToInstall is the same name without ".zip", e.g. "EN_6x6_2", and appears in
                // the thank-you toast.
                setToInstall = gameSet.Substring(0, gameSet.IndexOf('.')).ToUpper();
                setToInstall = setToInstall.Replace("_6X6_", "_6x6_");
                setToInstall = setToInstall.Replace("_10X10_", "_10x10_");

                // The set is downloaded before it is recorded, so a download that throws leaves
                // games_stock.txt unchanged.
                await PurchasesAndSubscriptionsDownloads(serieToDownload);
                
                purchaseVsRestore = string.Empty;

                // Appends one newline-terminated entry to games_stock.txt; HideShowAdsBanner
                // counts these lines, so the save has to come before the banner refresh.
                fileLoad = await fileService.LoadTextAsync("games_stock.txt");
                await SaveFile("games_stock.txt", fileLoad + serieToDownload + "\n");
                await InAppInventoryMAJ();
                await HideShowAdsBanner();
                inAppPurchasesDone_row0.Source = "unchecked.png";
                if (preownedSet)
                {
                    await ScDialogs("ToastMessage", AppResources.SetPreviouslyOwned + ".\n", 3000);
                }
                else
                {
                    await ScDialogs("ToastMessage", AppResources.ThankYouForYourPurchase + " " + AppResources.PaymentSuccessfullyEnded + " (" + setToInstall + ")", 4000);
                }

                // In mode 6 a successful purchase starts a new game with the guard already
                // cleared; in other modes the guard is cleared at the end of the method.
                if (getMoreGamesDialog == 6)
                {
                    paymentAPIBusy = false;
                    launchApp = false;
                    newGameBusy = false;
                    await NewGame();
                }
            }
            else if (purchaseOrSubscriptionDone == "purchaseOrSubscriptionUnknownProductID")
            {
                // Reached when the store returned a different product than requested; outside mode
                // 6 this is reported as the set being unavailable.
                inAppPurchasesDone_row0.Source = "unchecked.png";
                if (getMoreGamesDialog == 6)
                {
                    await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                    paymentAPIBusy = false;
                    unavailable_Set = true;
                    launchApp = false;
                    newGameBusy = false;
                    await NewGame();
                }
                else
                {
                    await ScDialogs("ToastMessage", AppResources.PurchaseOrSubscriptionSetIDUnavailable + "\n", 3000);
                }
            }
            else if (purchaseOrSubscriptionDone == "PurchaseOrSubscriptionAbortedByUser")
            {
                // Reached for a user cancel, a null purchase result, a null purchase list or a
                // Canceled state.
                inAppPurchasesDone_row0.Source = "unchecked.png";
                if (getMoreGamesDialog == 6)
                {
                    await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                    paymentAPIBusy = false;
                    unavailable_Set = true;
                    launchApp = false;
                    newGameBusy = false;
                    await NewGame();
                }
                else
                {
                    await ScDialogs("ToastMessage", AppResources.PurchaseOrSubscriptionAbortedByUser + "\n", 3000);
                }
            }
            else
            {
                // Reached for purchaseOrSubscriptionError, purchaseOrSubscriptionDelayed and an
                // empty status, such as an unrecognized platform.
                inAppPurchasesDone_row0.Source = "unchecked.png";
                if (getMoreGamesDialog == 6)
                {
                    await ScDialogs("ToastMessage", AppResources.ContinueToPlayWithoutDisruption2 + "\n", 3000);
                    paymentAPIBusy = false;
                    unavailable_Set = true;
                    launchApp = false;
                    newGameBusy = false;
                    await NewGame();
                }
                else
                {
                    await ScDialogs("ToastMessage", AppResources.PurchaseOrSubscriptionGeneralError + "\n", 3000);
                }
            }
            
            // Final clear for the paths that did not return early.
            paymentAPIBusy = false;
        }

        #endregion

        #region Dialog for Getting More Games

        /// <summary>
        /// Undoes a purchase or subscription attempt in one of three ways, chosen first by
        /// serieToDownload and then by getMoreGamesDialog: reset to the device language and replay,
        /// purge the played list and restart, or only hide the dialog.
        /// </summary>
        private async Task PurchaseOrSubscriptionAttempt_Cancellation()
        {
            // Applies when the pending set name contains "_1.zip", whatever the dialog mode is.
            if(serieToDownload.Contains("_1.zip"))
            {
                dialogBox_Frame.IsVisible = false;

                // Update gameLanguageSelected for checkbox current default display...
                if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "en")
                { gameLanguageSelected = "English"; }
                else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "it")
                { gameLanguageSelected = "Italian"; }
                else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "de")
                { gameLanguageSelected = "Deutsch"; }
                else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "fr")
                { gameLanguageSelected = "French"; }
                else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "es")
                { gameLanguageSelected = "Spanish"; }
                else
                { gameLanguageSelected = "English"; }

                // Gamer_Games_Update runs between setting gameLanguageSelected and testing it, so
                // the row checked below reflects the field's value after that call.
                await Gamer_Games_Update();

                // All eight language rows are unchecked first, so at most one ends up checked; a
                // language outside the eight leaves none checked and skips GamesConfSetter.
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";

                if (gameLanguageSelected == "Deutsch")
                {
                    // Each language passes its own code from 70 to 77 to GamesConfSetter and
                    // checks its matching row.
                    await GamesConfSetter(70);
                    games_languages_row0.Source = "checked.png";
                }
                else if (gameLanguageSelected == "English")
                {
                    await GamesConfSetter(71);
                    games_languages_row1.Source = "checked.png";
                }
                else if (gameLanguageSelected == "French")
                {
                    await GamesConfSetter(72);
                    games_languages_row2.Source = "checked.png";
                }
                else if (gameLanguageSelected == "Italian")
                {
                    await GamesConfSetter(73);
                    games_languages_row3.Source = "checked.png";
                }
                else if (gameLanguageSelected == "Spanish")
                {
                    await GamesConfSetter(74);
                    games_languages_row4.Source = "checked.png";
                }
                else if (gameLanguageSelected == "Dutch")
                {
                    await GamesConfSetter(75);
                    games_languages_row5.Source = "checked.png";
                }
                else if (gameLanguageSelected == "Latin")
                {
                    await GamesConfSetter(76);
                    games_languages_row6.Source = "checked.png";
                }
                else if (gameLanguageSelected == "Portuguese")
                {
                    await GamesConfSetter(77);
                    games_languages_row7.Source = "checked.png";
                }

                grid7.RowDefinitions[0].Height = 70;
                grid7.RowDefinitions[1].Height = 70;
                grid7.RowDefinitions[2].Height = 70;
                grid7.RowDefinitions[3].Height = 70;
                grid7.RowDefinitions[4].Height = 70;
                grid7.RowDefinitions[5].Height = 70;
                grid7.RowDefinitions[6].Height = 70;
                grid7.RowDefinitions[7].Height = 70;

                grid7.RowSpacing = 2;

                // The scroll view moves 290 below its own Y only when grid6 is taller than 100,
                // after all eight grid7 rows are set to height 70 with spacing 2.
                if(grid6.Height > 100) { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }

                await ScDialogs("ToastMessage", AppResources.DefaultLanguageSelection, 2000);
                // The game clock start is placed one second after now; after the new game and the
                // letter-help reset the game is left paused.
                timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                launchApp = false;
                newGameBusy = false;
                await NewGame();
                await LetterHelpReset();
                gameIsPaused = true;
            }
            else if (getMoreGamesDialog < 2 || getMoreGamesDialog == 6)
            {
                // Serie purchase cancelled so clean ressources for request games...
                gamesPlayed = await fileService.LoadTextAsync("games_played.txt");
                // games_played.txt is rebuilt keeping only lines that contain ".mat" and lack
                // gameLanguageFilter + "_" + gameSizeSelected; with "EN" and "6x6", "EN_6x6_3.mat"
                // is dropped, "IT_6x6_1.mat" kept, and the empty piece after the last newline
                // dropped. This branch runs for modes below 2 and mode 6.
                string[] filesPlayed = gamesPlayed.Split('\n');
                string filesPlayedNew = string.Empty;
                foreach (string f in filesPlayed)
                {
                    if (!f.Contains(gameLanguageFilter + "_" + gameSizeSelected) && f.Contains(".mat"))
                    { filesPlayedNew = filesPlayedNew + f + "\n"; }
                }
                await SaveFile("games_played.txt", filesPlayedNew);

                // Only the in-app file of the current game type is emptied; any other
                // gameTypeSelected value leaves all four files as they are.
                if (gameTypeSelected == "CasediXWords") { await SaveFile("casedxwords_inapp.txt", string.Empty); }
                else if (gameTypeSelected == "CodediXWords") { await SaveFile("codedxwords_inapp.txt", string.Empty); }
                else if (gameTypeSelected == "CasedPerfects") { await SaveFile("casedperfects_inapp.txt", string.Empty); }
                else if (gameTypeSelected == "CodedPerfects") { await SaveFile("codedperfects_inapp.txt", string.Empty); }

                // playedGrids is emptied and decreaseGridNum cleared before NewGame, and the
                // dialog is hidden first so the new game is not drawn behind it.
                playedGrids = string.Empty;
                decreaseGridNum = false;
                launchApp = false;
                newGameBusy = false;
                dialogBox_Frame.IsVisible = false;
                await NewGame();
                // The toast text is the literal method name, not a localized resource.
                await ScDialogs("ToastMessage", "PurchaseOrSubscriptionAttempt_Cancellation", 3000);
            }
            else
            {
                // Any other mode, such as the 5 set by the unsubscribe failure path, only hides
                // the dialog.
                dialogBox_Frame.IsVisible = false;
            }
        }
        /// <summary>
        /// Attaches handlers to the dialog's Cancel and OK buttons; the purchase and cancellation
        /// work happens only when a button is clicked.
        /// </summary>
        private async Task GetMoreGames()
        {
            // Cancel always runs the cancellation routine, whose branch depends on serieToDownload
            // and getMoreGamesDialog at click time.
            dialogBox_GetMoreGames_Cancel_Button.Clicked += async (sender, e) =>
            {
                await PurchaseOrSubscriptionAttempt_Cancellation();
            };
            

            dialogBox_GetMoreGames_OK_Button.Clicked += async (sender, e) =>
            {
                // Connectivity is checked at click time; with no connection OK behaves like
                // Cancel.
                if(CrossConnectivity.Current.IsConnected)
                {
                    // Modes below 2 do nothing on OK; mode 6 starts the purchase of
                    // serieToDownload, mode 3 without an active subscription does nothing, and
                    // mode 4 runs the unsubscribe result handling.
                    if (getMoreGamesDialog >= 2)
                    {
                        if (getMoreGamesDialog == 6)
                        {
                            await PurchaseNewSet(serieToDownload);
                        }
                        else if (getMoreGamesDialog == 3 && !activeSubscription)
                        { }
                        else if (getMoreGamesDialog == 4)
                        {
                            string subscriptionDone = string.Empty;
                            if (subscriptionDone == "unSubscriptionDoneWithSuccess")
                            {
                                activeSubscription = false;
                                await ScDialogs("ToastMessage", "Unsubscription done dialog confirmation...", 5000);
                                await HideShowAdsBanner();
                            }
                            else
                            {
                                await ScDialogs("ToastMessage", AppResources.PaymentAttemptFailed + "\n\n" + AppResources.PaymentAttemptFailed2 + "\n\n" + AppResources.ContinueToPlayWithoutDisruption, 5000);
                                // The mode is set to 5 before the cancellation call, so unless
                                // serieToDownload contains "_1.zip" that call only hides the
                                // dialog; the mode is then reset to 0.
                                getMoreGamesDialog = 5;
                                await PurchaseOrSubscriptionAttempt_Cancellation();
                            }
                            getMoreGamesDialog = 0;
                        }

                        // In any cases
                        if (!activeSubscription)
                        {
                            // For every mode of 2 and above the four subscription labels are
                            // refreshed from activeSubscription, which mode 4 may have just
                            // changed.
                            games_label_casedxwords_subscription.Text = AppResources.GamesSubscribe;
                            games_label_codedxwords_subscription.Text = AppResources.GamesSubscribe;
                            games_label_casedperfects_subscription.Text = AppResources.GamesSubscribe;
                            games_label_codedperfects_subscription.Text = AppResources.GamesSubscribe;
                        }
                        else
                        {
                            games_label_casedxwords_subscription.Text = AppResources.GamesUnsubscribe + " " + AppResources.AdsBannerOff;
                            games_label_codedxwords_subscription.Text = AppResources.GamesUnsubscribe + " " + AppResources.AdsBannerOff;
                            games_label_casedperfects_subscription.Text = AppResources.GamesUnsubscribe + " " + AppResources.AdsBannerOff;
                            games_label_codedperfects_subscription.Text = AppResources.GamesUnsubscribe + " " + AppResources.AdsBannerOff;
                        }
                    }
                }
                else { await PurchaseOrSubscriptionAttempt_Cancellation(); }
            };

            // Task.Delay(0) returns an already completed task, so the method finishes as soon as
            // both handlers are attached.
            await Task.Delay(0);
        }

        /// <summary>
        /// Picks between the ad banner and the game-name label from the owned-set count and the
        /// subscription state.
        /// </summary>
        private async Task HideShowAdsBanner()
        {
            
            fileLoad = await fileService.LoadTextAsync("games_stock.txt");
            // Each stored entry ends with a newline, so 11 entries split into 12 pieces and hide
            // the ads, while 10 entries give 11 pieces and keep them; an active subscription hides
            // them regardless.
            if (fileLoad.Split('\n').Length > 11 || activeSubscription)
            {
                // remove ads...
                adMobView_bottom_banner.IsVisible = false;
                adMobView_xwords_banner.IsVisible = true;
                // entryNameNum must contain a '.', or Substring(0, -1) throws; "EN_6x6_2.mat"
                // shows as "EN::6x6::2" after gameTypeLocale.
                adMobView_xwords_banner.Text = gameTypeLocale + " " + entryNameNum.Substring(0, entryNameNum.IndexOf('.')).Replace("_", "::");
            }
            else
            {
                // Display ads again...
                adMobView_xwords_banner.IsVisible = false;
                // The game-name label is hidden before the bottom banner is shown again, so the
                // two never show together.
                adMobView_bottom_banner.IsVisible = true;
            }
        }
        #endregion
    }
}
