/*
 * Attaches click handlers to the buttons of one shared dialog frame (nickname, rate this app,
 * choose a set to buy, reset scores) and offers a direct jump to the preferences screen. Each
 * activator only subscribes lambdas with +=; it never shows the dialog, so it has to run before
 * the dialog is used, and running it twice subscribes a second copy that repeats the work on every
 * click. Every handler hides dialogBox_Frame first and then works on fields shared across the
 * page, such as playScoreTxtSave, timePlayedTxtSave, nickName, setToPurchaseName, gameTypeSelected
 * and data_populate. PreferencesScreenDirectAccess reads the loadable set count from
 * preferences.txt, then shows relativeLayout6 with only the selected game type's section expanded.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;
using PCLStorage;
using System.Net.Http;
using System.IO.Compression;
using Plugin.DeviceInfo;
using Plugin.InAppBilling;
namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {

        // SCREEN NAVIGATION ROUTINES - BEGIN #############################

        // Either asks user for new nickname (first time) or else confirms/allows for changing current one
        private async Task SetYourNickNameDialogsActivator()
        {
            // Cancel keeps the current nickname but records the saved score and time through the
            // same four calls as OK, so both handlers need to stay in step or dismissing the
            // dialog would skip the score.
            dialogBox_Cancel_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                // Order matters here: the two update calls are awaited before ScoresDisplay, so
                // the display runs only after both have finished.
                IXWordsGameCenterScoreStore(playScoreTxtSave, timePlayedTxtSave);

                await Gamer_Scores_Update(playScoreTxtSave, timePlayedTxtSave);
                await Gamer_WinAndLosingStack_Update("CurrentWinStack", 1, playScoreTxtSave);
                await ScoresDisplay();
            };

            dialogBox_OK_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                // A null Entry text becomes empty, and Trim makes an all-space entry empty too, so
                // in both cases the existing nickname is left unchanged.
                string nickNameTemp = (dialogBox_Entry.Text ?? string.Empty).Trim();

                if (nickNameTemp != string.Empty)
                {
                    // Only the first character is upper-cased and the rest is kept as typed, e.g.
                    // "  ann smith " trims to "ann smith" and becomes "Ann smith"; a one-letter
                    // name such as "a" gives "A" because Substring(1) returns an empty string. The
                    // empty check above keeps Substring(0,1) from running on an empty string.
                    nickName = nickNameTemp.Substring(0,1).ToUpper() + nickNameTemp.Substring(1);
                    // Preferences are written only when a non-empty nickname was entered.
                    await Gamer_Prefs_Update();
                }

                IXWordsGameCenterScoreStore(playScoreTxtSave, timePlayedTxtSave);

                await Gamer_Scores_Update(playScoreTxtSave, timePlayedTxtSave);
                await Gamer_WinAndLosingStack_Update("CurrentWinStack", 1, playScoreTxtSave);
                await ScoresDisplay();
            };


            // Awaiting an already completed Task.Delay(0) returns right after the handlers are
            // attached.
            await Task.Delay(0);
        }

        // Lets the user open the store page to rate the app, or dismiss the request
        private async Task RateThisAppActivator()
        {
            // Dismissing the rating request only closes the dialog.
            dialogBox_RateThisApp_Cancel_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                await Task.Delay(0);
            };

            dialogBox_RateThisApp_OK_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                // activePlatform is compared as an exact string; any other value closes the dialog
                // without opening a store page.
                if (activePlatform == "iOS")
                {
                    // Device.OpenUri is called from a thread-pool task started with Task.Run, and
                    // the handler awaits that task.
                    await Task.Run(() => {

                        Device.OpenUri(new Uri("itms-apps://itunes.apple.com/app/idAPP_STORE_ID?action=write-review"));

                    });
                }
                else if (activePlatform == "Android")
                {

                    // Android opens the Play Store web details page for the package id given in
                    // the URI.
                    await Task.Run(() => {

                        Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID"));

                    });


                }
            };


            await Task.Delay(0);
        }

        private async Task ChooseSetToPurchaseActivator()
        {

            // Cancel clears the chosen set name and puts the row 0 purchase image back to
            // unchecked.
            dialogBox_ChooseSet_Cancel_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                setToPurchaseName = string.Empty;

                inAppPurchasesDone_row0.Source = "unchecked.png";

                await Task.Delay(0);
            };

            dialogBox_ChooseSet_OK_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                // The name is cleared before the picker is checked, so an OK with nothing selected
                // leaves it empty and makes no purchase.
                setToPurchaseName = string.Empty;

                // SelectedIndex is -1 when no picker item is selected.
                if (dialogBox_Picker.SelectedIndex > -1)
                {
                    setToPurchaseName = dialogBox_Picker.SelectedItem.ToString();

                    if (setToPurchaseName != string.Empty)
                    {
                        // The set file name is the item text before the first space, with "::"
                        // changed to "_" and ".zip" added, e.g. "Sports::Vol2 (50 puzzles)" gives
                        // "Sports_Vol2.zip". The item text has to contain a space for the
                        // Substring length to be valid.
                        setToPurchaseName = setToPurchaseName.Substring(0, setToPurchaseName.IndexOf(' ')).Replace("::","_") + ".zip";

                        await PurchaseNewSet2(setToPurchaseName);
                    }

                }
            };


            await Task.Delay(0);
        }

        private async Task ResetScoresButtons()
        {
            // Cancel leaves the score files as they are and only redraws the scores.
            dialogBox_ResetScores_Cancel_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                await ScoresDisplay();
            };

            dialogBox_ResetScores_OK_Button.Clicked += async (sender, e) =>
            {
                dialogBox_Frame.IsVisible = false;

                // All four game types get the same 15-row default table, one row per line as
                // rank,name,score,m:ss. If gameTypeSelected matches none of them, data_populate
                // keeps its previous value and that value is what gets saved.
                if (gameTypeSelected == "CasediXWords")
                {
                    data_populate = "1,Mary,8243,4:43\n" +
                                    "2,Pete,8064,4:51\n" +
                                    "3,Joan,7782,4:57\n" +
                                    "4,Vincent,7364,5:03\n" +
                                    "5,Morgane,6364,5:43\n" +
                                    "6,Ronald,6132,5:55\n" +
                                    "7,Esteban,6003,5:59\n" +
                                    "8,Marc,5962,6:03\n" +
                                    "9,Ivan,5471,6:26\n" +
                                    "10,Gene,5159,6:36\n" +
                                    "11,Valtery,4632,6:47\n" +
                                    "12,Pablo,3592,6:51\n" +
                                    "13,Anna,3324,7:03\n" +
                                    "14,Joe,2669,7:12\n" +
                                    "15,Maryse,1361,7:27";
                }
                else if (gameTypeSelected == "CodediXWords")
                {
                    data_populate = "1,Mary,8243,4:43\n" +
                                    "2,Pete,8064,4:51\n" +
                                    "3,Joan,7782,4:57\n" +
                                    "4,Vincent,7364,5:03\n" +
                                    "5,Morgane,6364,5:43\n" +
                                    "6,Ronald,6132,5:55\n" +
                                    "7,Esteban,6003,5:59\n" +
                                    "8,Marc,5962,6:03\n" +
                                    "9,Ivan,5471,6:26\n" +
                                    "10,Gene,5159,6:36\n" +
                                    "11,Valtery,4632,6:47\n" +
                                    "12,Pablo,3592,6:51\n" +
                                    "13,Anna,3324,7:03\n" +
                                    "14,Joe,2669,7:12\n" +
                                    "15,Maryse,1361,7:27";
                }
                else if (gameTypeSelected == "CasedPerfects")
                {
                    data_populate = "1,Mary,8243,4:43\n" +
                                    "2,Pete,8064,4:51\n" +
                                    "3,Joan,7782,4:57\n" +
                                    "4,Vincent,7364,5:03\n" +
                                    "5,Morgane,6364,5:43\n" +
                                    "6,Ronald,6132,5:55\n" +
                                    "7,Esteban,6003,5:59\n" +
                                    "8,Marc,5962,6:03\n" +
                                    "9,Ivan,5471,6:26\n" +
                                    "10,Gene,5159,6:36\n" +
                                    "11,Valtery,4632,6:47\n" +
                                    "12,Pablo,3592,6:51\n" +
                                    "13,Anna,3324,7:03\n" +
                                    "14,Joe,2669,7:12\n" +
                                    "15,Maryse,1361,7:27";
                }
                else if (gameTypeSelected == "CodedPerfects")
                {
                    data_populate = "1,Mary,8243,4:43\n" +
                                    "2,Pete,8064,4:51\n" +
                                    "3,Joan,7782,4:57\n" +
                                    "4,Vincent,7364,5:03\n" +
                                    "5,Morgane,6364,5:43\n" +
                                    "6,Ronald,6132,5:55\n" +
                                    "7,Esteban,6003,5:59\n" +
                                    "8,Marc,5962,6:03\n" +
                                    "9,Ivan,5471,6:26\n" +
                                    "10,Gene,5159,6:36\n" +
                                    "11,Valtery,4632,6:47\n" +
                                    "12,Pablo,3592,6:51\n" +
                                    "13,Anna,3324,7:03\n" +
                                    "14,Joe,2669,7:12\n" +
                                    "15,Maryse,1361,7:27";
                }

                // The file name is built from the lower-cased game type, e.g. "CasedPerfects"
                // gives "casedperfects_scores.txt".
                await SaveFile(gameTypeSelected.ToLower() + "_scores.txt", data_populate);

                // The win and losing stack resets to seven lines, each holding "0" followed by a
                // newline.
                data_populate = "0\n" + "0\n" + "0\n" + "0\n" + "0\n" + "0\n" + "0\n";

                // The name "winnandlosingstack" is used exactly as spelled, with the same
                // lower-cased game type prefix as the scores file.
                await SaveFile(gameTypeSelected.ToLower() + "_winnandlosingstack.txt", data_populate);


                // Scores are redrawn only after both files have been saved.
                await ScoresDisplay();
            };
            await Task.Delay(0);
        }

        private async Task<int> LoadableSetsGet()
        {
            // The whole preferences file is loaded as one string through fileService.
            string readText = await fileService.LoadTextAsync("preferences.txt");

            // Index 38 is the 39th newline-separated line, so preferences.txt needs at least 39
            // lines. int.Parse below tolerates surrounding whitespace such as a trailing '\r', but
            // throws if the line is not an integer.
            readText = readText.Split('\n')[38];

            return int.Parse(readText);
        }

        private async Task PreferencesScreenDirectAccess()  // From Options/Prefs Loop button
        {

            // This screen can be opened while the dialog is still up, so it is closed first.
            if (dialogBox_Frame.IsVisible)
            {
                dialogBox_Frame.IsVisible = false;
            }

            // The loadable set count is re-read from preferences.txt each time this screen is
            // opened.
            loadableSets = await LoadableSetsGet();

            // The preferences scroll view jumps to the top without animation before the screen is
            // shown.
            await grids_11_14_scrollView.ScrollToAsync(0, 0, false);

            // Only relativeLayout6 stays visible; the other four layouts are hidden.
            relativeLayout2.IsVisible = false;
            relativeLayout3.IsVisible = false;
            relativeLayout4.IsVisible = false;
            relativeLayout5.IsVisible = false;
            relativeLayout6.IsVisible = true;

            // Each branch expands exactly one section: its grid and toggle arrow are shown and its
            // untoggle arrow is hidden, while the other three sections collapse. All four "more
            // prefs" stack layouts stay hidden. An unknown game type leaves every section as it
            // was.
            if (gameTypeSelected == "CasediXWords")
            {
                casedxwordsprefs_untoogle_arrow_image.IsVisible = false;
                casedxwordsprefs_toogle_arrow_image.IsVisible = true;
                grid11.IsVisible = true;
                casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                codedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid12.IsVisible = false;
                codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                codedxwordskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid2.IsVisible = false;
                codedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                casedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid13.IsVisible = false;
                casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                casedperfectsprefs_untoogle_arrow_image.IsVisible = true;
                codedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid14.IsVisible = false;
                codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                codedperfectskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid4.IsVisible = false;
                codedperfectsprefs_untoogle_arrow_image.IsVisible = true;
            }
            else if (gameTypeSelected == "CodediXWords")
            {
                // For the coded crossword type, the keyboard prefs grid and topMenu_Grid2 are
                // shown together with grid12.
                casedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid11.IsVisible = false;
                casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                casedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                codedxwordsprefs_untoogle_arrow_image.IsVisible = false;
                codedxwordsprefs_toogle_arrow_image.IsVisible = true;
                grid12.IsVisible = true;
                codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                codedxwordskeyboardprefs_Label_Grid.IsVisible = true;
                topMenu_Grid2.IsVisible = true;
                casedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid13.IsVisible = false;
                casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                casedperfectsprefs_untoogle_arrow_image.IsVisible = true;
                codedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid14.IsVisible = false;
                codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                codedperfectskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid4.IsVisible = false;
                codedperfectsprefs_untoogle_arrow_image.IsVisible = true;
            }
            else if (gameTypeSelected == "CasedPerfects")
            {
                // The cased perfects section has no keyboard grid, so both keyboard grids and both
                // top menu grids are hidden.
                casedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid11.IsVisible = false;
                casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                casedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                codedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid12.IsVisible = false;
                codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                codedxwordskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid2.IsVisible = false;
                codedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                casedperfectsprefs_untoogle_arrow_image.IsVisible = false;
                casedperfectsprefs_toogle_arrow_image.IsVisible = true;
                grid13.IsVisible = true;
                casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                codedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid14.IsVisible = false;
                codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                codedperfectskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid4.IsVisible = false;
                codedperfectsprefs_untoogle_arrow_image.IsVisible = true;
            }
            else if (gameTypeSelected == "CodedPerfects")
            {
                // For the coded perfects type, the keyboard prefs grid and topMenu_Grid4 are shown
                // together with grid14.
                casedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid11.IsVisible = false;
                casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                casedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                codedxwordsprefs_toogle_arrow_image.IsVisible = false;
                grid12.IsVisible = false;
                codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                codedxwordskeyboardprefs_Label_Grid.IsVisible = false;
                topMenu_Grid2.IsVisible = false;
                codedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                casedperfectsprefs_toogle_arrow_image.IsVisible = false;
                grid13.IsVisible = false;
                casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                casedperfectsprefs_untoogle_arrow_image.IsVisible = true;
                codedperfectsprefs_untoogle_arrow_image.IsVisible = false;
                codedperfectsprefs_toogle_arrow_image.IsVisible = true;
                grid14.IsVisible = true;
                codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                codedperfectskeyboardprefs_Label_Grid.IsVisible = true;
                topMenu_Grid4.IsVisible = true;
            }
        }
    }
}
