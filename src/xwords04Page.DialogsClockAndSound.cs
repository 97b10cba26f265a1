/*
 * Runs the page's shared dialog frame, a game clock with a falling score, a pulse animation,
 * per-game-type sound volumes and the loading of in-app stock. ScDialogs is where the frame's
 * controls are switched for each dialog key. InAppInitialization shows its progress toast through
 * ScDialogs, awaits RestfulService.RemoteStockLoad and then hides the frame; the internet prompt
 * leads back into it on Retry. TimeRequest and ScoreRequest both tick through AsyncRequestsRouter
 * and share the page field timeCounter. SoundChannelsStart applies the effects volume before the
 * background volume, and both read gameTypeSelected together with that type's enable flag and
 * slider.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Plugin.DeviceInfo;
using Plugin.InAppBilling;
using PCLCrypto;
using PCLStorage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.StyleSheets;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
	{

        /// <summary>
        /// Reconfigures the one shared dialog frame for the given key. Each button dialog sets the
        /// message text and shows only its own button pair, hiding every other control in the
        /// frame, then shows dialogBox_Frame. A key matched by no branch changes nothing, and
        /// neither does "GetMoreGames" when getMoreGamesDialog is neither 3 nor 6. message is read
        /// only by "ToastMessage", and tempo only there too. Only that branch can await, so every
        /// other branch returns an already completed task.
        /// </summary>
        private async Task ScDialogs(string dialog, string message, int tempo)
        {

            // Each button dialog sets every control in the frame, so no visibility left over from
            // an earlier dialog carries into this one.
            if (dialog == "RateThisiOSApp")
            {

                // The leading newline puts a blank line above the text. The bottom margin is 0
                // here, while the nickname and set-picker dialogs use 20 on every side.
                dialogBox_Message.Text = "\n" + Resx.AppResources.RateThisiOSApp;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Picker.IsVisible = false;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = true;
                dialogBox_RateThisApp_OK_Button.IsVisible = true;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_Frame.IsVisible = true;

            }

            else if (dialog == "RateThisAndroidApp")
            {

                // Same layout as the iOS prompt; only the resource string differs.
                dialogBox_Message.Text = "\n" + Resx.AppResources.RateThisAndroidApp;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Picker.IsVisible = false;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = true;
                dialogBox_RateThisApp_OK_Button.IsVisible = true;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_Frame.IsVisible = true;

            }

            else if (dialog == "InAppUpdater")
            {

                // Unlike the rating prompts, this text has no leading newline.
                dialogBox_Message.Text = Resx.AppResources.InAppUpdate;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Picker.IsVisible = false;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = true;
                dialogBox_InAppUpdate_OK_Button.IsVisible = true;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_Frame.IsVisible = true;
            }

            else if (dialog == "SetYourNickname")
            {

                // This is the only dialog that shows dialogBox_Entry, and it pairs it with the
                // generic Cancel and OK buttons.
                dialogBox_Message.Text = Resx.AppResources.SetYourNickname;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 20);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Picker.IsVisible = false;
                dialogBox_Entry.IsVisible = true;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = true;
                dialogBox_OK_Button.IsVisible = true;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_Frame.IsVisible = true;
            }

            else if (dialog == "SetToPurchase")
            {

                // This is the only dialog that shows dialogBox_Picker, and it uses the ChooseSet
                // button pair.
                dialogBox_Message.Text = "\n" + Resx.AppResources.SetToPurchase;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 20);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Picker.IsVisible = true;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = true;
                dialogBox_ChooseSet_OK_Button.IsVisible = true;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_Frame.IsVisible = true;
            }

            else if ((dialog == "GetMoreGames" && getMoreGamesDialog == 3) || (dialog == "GetMoreGames" && getMoreGamesDialog == 6))
            {

                // In state 6 the message depends on serieToDownload: a name containing "_1.zip"
                // gets the first-games text, and any other name gets the more-games text.
                if (getMoreGamesDialog == 6)
                {

                    if (serieToDownload.Contains("_1.zip"))
                    {
                        dialogBox_Message.Text = "\n" + Resx.AppResources.GetFirstGamesInCurrentCategory;
                    }

                    else
                    {
                        dialogBox_Message.Text = "\n" + Resx.AppResources.GetMoreGamesInCurrentCategory;
                    }
                }

                else if (getMoreGamesDialog == 3)
                {

                    // In state 3 the subscription flag decides between the subscribe and
                    // unsubscribe wording.
                    if (activeSubscription == false)
                    {
                        dialogBox_Message.Text = "\n" + Resx.AppResources.GamesSubscribe2;
                    }

                    else
                    {
                        // The state moves from 3 to 4 before the unsubscribe text is shown, so
                        // code that later reads getMoreGamesDialog sees 4, not 3.
                        getMoreGamesDialog = 4;
                        dialogBox_Message.Text = "\n" + Resx.AppResources.GamesUnsubscribe2;
                    }
                }

                // States 3, 4 and 6 all end with the same GetMoreGames button pair.
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Picker.IsVisible = false;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = true;
                dialogBox_GetMoreGames_OK_Button.IsVisible = true;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_Frame.IsVisible = true;

            }

            else if (dialog == "PurchaseOrSubscription")
            {
                // Builds the text from the prices returned by SetPurchasePrice and
                // SubscriptionPrice. PurchaseOrSubscription3 follows the subscription price
                // directly, with no space added between them.
                dialogBox_Message.Text = Resx.AppResources.PurchaseOrSubscription0 + "\n\n" + Resx.AppResources.PurchaseOrSubscription1 + " " + SetPurchasePrice() + "\n\n" + Resx.AppResources.PurchaseOrSubscription2 + " " + SubscriptionPrice() + Resx.AppResources.PurchaseOrSubscription3 + "\n";
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Picker.IsVisible = false;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = false;
                dialogBox_ResetScores_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = true;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = true;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_Frame.IsVisible = true;
            }

            else if (dialog == "ResetScoresAndWinStacks")
            {

                dialogBox_Message.Text = Resx.AppResources.ResetScoresAndWinStacks;
                dialogBox_Message.Margin = new Thickness(20, 20, 20, 0);
                dialogBox_Toast.IsVisible = false;
                dialogBox_Entry.IsVisible = false;
                dialogBox_Message.IsVisible = true;
                dialogBox_Picker.IsVisible = false;
                dialogBox_InAppUpdate_Cancel_Button.IsVisible = false;
                dialogBox_InAppUpdate_OK_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Purchase_Button.IsVisible = false;
                dialogBox_PurchaseOrSubscription_Subscription_Button.IsVisible = false;
                dialogBox_GetMoreGames_Cancel_Button.IsVisible = false;
                dialogBox_GetMoreGames_OK_Button.IsVisible = false;
                dialogBox_Cancel_Button.IsVisible = false;
                dialogBox_OK_Button.IsVisible = false;
                dialogBox_ChooseSet_Cancel_Button.IsVisible = false;
                dialogBox_ChooseSet_OK_Button.IsVisible = false;
                dialogBox_ResetScores_Cancel_Button.IsVisible = true;
                dialogBox_ResetScores_OK_Button.IsVisible = true;
                dialogBox_StackLayout2.IsVisible = true;
                dialogBox_RateThisApp_Cancel_Button.IsVisible = false;
                dialogBox_RateThisApp_OK_Button.IsVisible = false;
                dialogBox_Frame.IsVisible = true;

            }

            else if (dialog == "ToastMessage")
            {

                // The newline on each side adds vertical padding around the toast text.
                dialogBox_Toast.Text = "\n" + message + "\n";

                // Tablets get the Medium named label size, and every other idiom gets Small.
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    dialogBox_Toast.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                }

                else
                {
                    dialogBox_Toast.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }

                dialogBox_Message.IsVisible = false;
                dialogBox_Entry.IsVisible = false;
                // A toast hides dialogBox_StackLayout2 instead of each button, leaving the button
                // visibilities as the previous dialog set them.
                dialogBox_StackLayout2.IsVisible = false;
                dialogBox_Toast.IsVisible = true;
                dialogBox_Picker.IsVisible = false;
                dialogBox_Frame.IsVisible = true;

                // A positive tempo is a delay in milliseconds before the frame is hidden, so 2000
                // keeps the toast up for two seconds. Zero or less leaves it on screen until other
                // code hides it.
                if (tempo > 0)
                {
                    await Task.Delay(tempo);
                    dialogBox_Frame.IsVisible = false;
                }
            }

            else if (dialog == "InAppInitialization")
            {

                // Rewrites the setToInstall field in place for display. Because "::" contains no
                // underscore, running this again leaves the value unchanged.
                setToInstall = setToInstall.Replace("_", "::");

                if (purchaseVsRestore == "Restore")
                {

                    // When restoredSet is still 0, both the counter and the total become 1. The
                    // toast then reads "(1 / 1 : Set ...)" rather than showing a zero count.
                    if (restoredSet == 0)
                    {
                        restoredSet = 1;
                        restorableSetsLength = 1;
                    }

                    dialogBox_Toast.Text = Resx.AppResources.InAppRestoreSet
                                           + " (" + restoredSet + " / " + restorableSetsLength
                                           + " : Set " + setToInstall + ")" + "\n";

                }

                else
                {
                    dialogBox_Toast.Text = Resx.AppResources.InAppInstallation
                                          + " (Set " + setToInstall + ")" + "\n";

                }

                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    dialogBox_Toast.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                }

                else
                {
                    dialogBox_Toast.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }

                dialogBox_Message.IsVisible = false;
                dialogBox_Entry.IsVisible = false;
                dialogBox_StackLayout2.IsVisible = false;
                dialogBox_Toast.IsVisible = true;
                dialogBox_Picker.IsVisible = false;
                // Unlike a timed toast, this one stays up; InAppInitialization hides the frame
                // once the stock load returns.
                dialogBox_Frame.IsVisible = true;

            }
        }




        /// <summary>
        /// Waits milisec milliseconds and then returns newTime as text. The clock and score loops
        /// use it as their tick and pass in a value computed before the wait starts.
        /// </summary>
        static async Task<string> AsyncRequestsRouter(int milisec, int newTime)
        {
            await Task.Delay(milisec);
            return newTime.ToString();
        }





        async Task TimeRequest(int milisec)
        {
            // The conditions are checked only before each wait, so a change made during a wait
            // still lets one more label update through. The stop text joins Time and TimeDisabled
            // with "  :  ", which this loop never writes, since its own labels join Time and the
            // clock with two spaces.
            while (keepTimerOn && relativeLayout1.IsVisible && timePlayed.Text != Resx.AppResources.Time + "  :  " + Resx.AppResources.TimeDisabled)
            {
                // timeCounter++ passes the current count and increments the field before the wait,
                // and the string is parsed back to seconds for formatting. The format is chosen
                // from that count: 125 gives m:ss "2:05", 754 gives mm:ss "12:34", 3725 gives
                // h:mm:ss "1:02:05", and from 32400 (nine hours) hh:mm:ss is used.
                if (timeCounter < 600)
                    timePlayed.Text = Resx.AppResources.Time + "  " + TimeSpan.FromSeconds(Double.Parse(await AsyncRequestsRouter(milisec, timeCounter++))).ToString("m\\:ss");
                else if (timeCounter < 3600)
                    timePlayed.Text = Resx.AppResources.Time + "  " + TimeSpan.FromSeconds(Double.Parse(await AsyncRequestsRouter(milisec, timeCounter++))).ToString("mm\\:ss");
                else if (timeCounter < 32400)
                    timePlayed.Text = Resx.AppResources.Time + "  " + TimeSpan.FromSeconds(Double.Parse(await AsyncRequestsRouter(milisec, timeCounter++))).ToString("h\\:mm\\:ss");
                else
                    timePlayed.Text = Resx.AppResources.Time + "  " + TimeSpan.FromSeconds(Double.Parse(await AsyncRequestsRouter(milisec, timeCounter++))).ToString("hh\\:mm\\:ss");
            }
        }





        /// <summary>
        /// Runs under the same stop conditions as TimeRequest, so both loops end together.
        /// </summary>
        async Task ScoreRequest(int milisec)
        {
            while (keepTimerOn && relativeLayout1.IsVisible && timePlayed.Text != Resx.AppResources.Time + "  :  " + Resx.AppResources.TimeDisabled)
            {
                // scoreCounter -= 1 decrements the field before the wait and passes the new value,
                // so a score of 100 shows "Score  99" after the first tick. The two spaces come
                // from the concatenation.
                playScore.Text = "Score " + " " + await AsyncRequestsRouter(milisec, scoreCounter -= 1);
                // Recomputed after every tick from the shared clock count, so a timeCounter of 45
                // gives a scoreBonus of 450.
                scoreBonus = timeCounter * 10;
            }
        }




        /// <summary>
        /// Pulses the element between double and normal scale for about two seconds. Each cycle
        /// takes 166 ms going up (500 / 3 in integer division) and 334 ms coming down, about 500 ms
        /// in all, so roughly four cycles run.
        /// </summary>
        async Task ShakeElement(VisualElement element)
        {

            // timeStart is a page field, so a second call started during the pulse moves the end
            // time for both running loops.
            timeStart = DateTime.Now + TimeSpan.FromMilliseconds(2000);


            // The time is checked only before each cycle, so the last cycle can finish up to about
            // 500 ms after the two-second mark.
            while (timeStart > DateTime.Now)
            {
                await element.ScaleTo(2, 500 / 3, Easing.SinOut);
                await element.ScaleTo(1, 334, Easing.SinIn);
            }

            await element.ScaleTo(1, 1);
        }




        /// <summary>
        /// Sets the effects volume from the slider of the selected game type, but only when that
        /// type's sound-effects flag is on.
        /// </summary>
        void SoundEffectsVolumeUpdate()
        {

            // Starting from 0 means an unrecognized gameTypeSelected, or a type whose effects flag
            // is off, leaves effects at zero volume.
            Audio.Manager.EffectsVolume = 0;

            if (gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects)
            {
                // Slider.Value is a double, so it is cast to float before being assigned to the
                // volume property.
                Audio.Manager.EffectsVolume = (float)casediXWordsSoundEffectsVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects)
            {
                Audio.Manager.EffectsVolume = (float)codediXWordsSoundEffectsVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects)
            {
                Audio.Manager.EffectsVolume = (float)casedPerfectsSoundEffectsVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)
            {
                Audio.Manager.EffectsVolume = (float)codedPerfectsSoundEffectsVolume_Slider.Value;
            }
        }




        void BgAudioVolumeUpdate()
        {
            // As with effects, starting from 0 means an unknown game type or a disabled background
            // flag leaves the volume at zero.
            Audio.Manager.BackgroundMusicVolume = 0;

            if (gameTypeSelected == "CasediXWords" && casediXWordsBgAudio)
            {
                Audio.Manager.BackgroundMusicVolume = (float)casediXWordsBgAudioVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CodediXWords" && codediXWordsBgAudio)
            {
                Audio.Manager.BackgroundMusicVolume = (float)codediXWordsBgAudioVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CasedPerfects" && casedPerfectsBgAudio)
            {
                Audio.Manager.BackgroundMusicVolume = (float)casedPerfectsBgAudioVolume_Slider.Value;
            }

            else if (gameTypeSelected == "CodedPerfects" && codedPerfectsBgAudio)
            {
                Audio.Manager.BackgroundMusicVolume = (float)codedPerfectsBgAudioVolume_Slider.Value;
            }

            // Playback of bgMusic.mp3 is requested only when a nonzero volume was set; at 0, no
            // play call is made.
            if (Audio.Manager.BackgroundMusicVolume > 0)
            {
                Audio.Manager.PlayBackgroundMusic("bgMusic.mp3");
            }
        }




        /// <summary>
        /// Applies the effects volume first, then the background volume, and the second call may
        /// start the music.
        /// </summary>
        protected void SoundChannelsStart()
        {
            SoundEffectsVolumeUpdate();
            BgAudioVolumeUpdate();
        }




        async Task Gamer_Games_Update()
        {

            // Stores the current selection as three newline-separated lines in the order type,
            // language, size, so anything reading the file must take them in that order.
            await SaveFile("game_active.txt", gameTypeSelected + "\n" + gameLanguageSelected + "\n" + gameSizeSelected);

        }




        /// <summary>
        /// Shows a Retry/Quit alert. DisplayAlert returns true for the accept button, which is
        /// Retry here.
        /// </summary>
        async Task InAppLoadNeedsInternet_PromptButtonClicked()
        {
            if (!await DisplayAlert("", Resx.AppResources.InAppLoadNeedsInternet, Resx.AppResources.Retry, Resx.AppResources.QuitButton))
            {

                // Quit closes the app through the ICloseApplication dependency service. If none is
                // registered, the method simply returns and the app stays open.
                ICloseApplication closer = DependencyService.Get<ICloseApplication>();
                if (closer != null)
                    closer.closeApplication();

            }

            else
            {

                // Retry starts the stock load with the StockID and DirID fields only when a
                // connection is reported. Otherwise the same prompt is shown again from a nested
                // call, which goes one level deeper for each failed retry.
                if (CrossConnectivity.Current.IsConnected)
                {
                    await InAppInitialization(StockID, DirID);
                }
                else
                {
                    await InAppLoadNeedsInternet_PromptButtonClicked();
                }

            }
        }




        async Task InAppInitialization(string stockID, string dirID)
        {

            // The InAppInitialization branch of ScDialogs never awaits, so the progress toast is
            // already visible when the load begins. The using statement only disposes the returned
            // Task.
            using (ScDialogs("InAppInitialization", "", 0))
            {
                // IsBusy stays true for the whole of RemoteStockLoad. If the load throws, the
                // exception leaves the method before IsBusy is reset and before the frame is
                // hidden.
                IsBusy = true;
                await RestfulService.RemoteStockLoad(iXWordsServerUri, stockID, pass0, salt2, dirID);
                IsBusy = false;
            }

            // Hides the progress toast, which that ScDialogs branch leaves open.
            dialogBox_Frame.IsVisible = false;
        }




        static string Generate_xwords_gamer_ID()
        {

            // Builds the ID through Plugin.DeviceInfo's GenerateAppId, passing true and "xwords_".
            // The method is static and reads no page state.
            return CrossDeviceInfo.Current.GenerateAppId(true, "xwords_");

        }
    }
}
