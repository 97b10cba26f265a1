/*
 * Builds the utilities screens of the page and wires the top menu that switches between the game
 * and those screens. UtilitiesScreensConstructor fills the inventory, rules, scores and
 * preferences grids, mostly through InventoryGridCell and PreferencesGridCell. Those two use small
 * helpers that lay an empty tap label over a cell; tapping it parses the label's numeric StyleId
 * and passes it to GamesConfSetter. Each top-menu button reads its own Text to choose between two
 * roles, and the utilities tap and the back button rename them. Pausing and resuming share
 * timeStart, keepTimerOn and gameIsPaused, and the scroll views receive their stacks as the last
 * layout step.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;
using xwords04.Resx;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Lays out every utilities grid and registers every handler. The parallel arrays below
        /// must stay aligned: index k of a row-view array, its name array and its three
        /// counter-label arrays all describe grid row k, because the cell builders index them by
        /// row. The handlers read fields such as gameTypeSelected, button texts and keepTimerOn
        /// when they fire, not when they are registered. Apart from the final zero delay nothing is
        /// awaited outside the handlers, so the whole layout runs before the method's task
        /// completes.
        /// </summary>
        private async Task UtilitiesScreensConstructor()
        {
            // Rows, names and counters of the inventory grids
            View[] gamesTypesRows = { games_types_row0, games_types_row1, games_types_row2, games_types_row3 };
            // The row order here (types 0 to 3) decides which local, credit and remote label each
            // grid row uses. The inventory loader in the button1 handler fills the same labels by
            // name, not by this index, so reordering the rows does not break it.
            string[] gamesTypesNames = { AppResources.Cased, AppResources.Coded, AppResources.CasedPerfect, AppResources.CodedPerfect };
            Label[] gamesTypesLocalNum = { localNumLabel_CasediXWords, localNumLabel_CodediXWords, localNumLabel_CasedPerfect, localNumLabel_CodedPerfect };
            Label[] gamesTypesCreditNum = { creditNumLabel_CasediXWords, creditNumLabel_CodediXWords, creditNumLabel_CasedPerfect, creditNumLabel_CodedPerfect };
            Label[] gamesTypesRemoteNum = { remoteNumLabel_CasediXWords, remoteNumLabel_CodediXWords, remoteNumLabel_CasedPerfect, remoteNumLabel_CodedPerfect };

            // Eight language rows; InventoryGridCell reads names[iny] and the counters at the same
            // index, so Dutch is row 5 and Portuguese row 7 here. The inventory file uses a
            // different order, storing Portuguese, Dutch and Latin after every other count.
            View[] gamesLanguagesRows = { games_languages_row0, games_languages_row1, games_languages_row2, games_languages_row3,
                                          games_languages_row4, games_languages_row5, games_languages_row6, games_languages_row7 };
            string[] gamesLanguagesNames = { AppResources.Deutsch, AppResources.English, AppResources.French, AppResources.Italian,
                                             AppResources.Spanish, AppResources.Dutch, AppResources.Latin, AppResources.Portuguese };
            Label[] gamesLanguagesLocalNum = { localNumLabel_Deutsch, localNumLabel_English, localNumLabel_French, localNumLabel_Italian,
                                               localNumLabel_Spanish, localNumLabel_Dutch, localNumLabel_Latin, localNumLabel_Portuguese };
            Label[] gamesLanguagesCreditNum = { creditNumLabel_Deutsch, creditNumLabel_English, creditNumLabel_French, creditNumLabel_Italian,
                                                creditNumLabel_Spanish, creditNumLabel_Dutch, creditNumLabel_Latin, creditNumLabel_Portuguese };
            Label[] gamesLanguagesRemoteNum = { remoteNumLabel_Deutsch, remoteNumLabel_English, remoteNumLabel_French, remoteNumLabel_Italian,
                                                remoteNumLabel_Spanish, remoteNumLabel_Dutch, remoteNumLabel_Latin, remoteNumLabel_Portuguese };

            View[] gamesSizesRows = { games_sizes_row0, games_sizes_row1 };
            // The size names are plain literals rather than resources, so they read the same in
            // every language.
            string[] gamesSizesNames = { "10x10", "6x6" };
            Label[] gamesSizesLocalNum = { localNumLabel_10x10, localNumLabel_6x6 };
            Label[] gamesSizesCreditNum = { creditNumLabel_10x10, creditNumLabel_6x6 };
            Label[] gamesSizesRemoteNum = { remoteNumLabel_10x10, remoteNumLabel_6x6 };

            // Games types grid
            i = 0;
            // Twenty cells cover a 5-column by 4-row grid: i / 4 gives the column 0 to 4 and i % 4
            // the row 0 to 3, and the tap code is i itself. For i = 9 that is column 2, row 1, so
            // the local counter of the second game type gets code 9.
            while (i < 20)
            {
                // Only this grid gives the names column a width request, the screen width less 20.
                // The other two grids pass -1, the Xamarin.Forms default that leaves the width to
                // the layout.
                InventoryGridCell(grid6, i, i / 4, i % 4, gamesTypesRows, gamesTypesNames,
                                  gamesTypesLocalNum, gamesTypesCreditNum, gamesTypesRemoteNum, App.ScreenWidth - 20);
                i++;
            }

            // Games languages grid
            i = 0;
            // Forty cells span 5 columns by 8 rows, with tap codes 100 to 139. For example, i = 27
            // lands on column 3, row 3: the credit counter of Italian, with code 127.
            while (i < 40)
            {
                InventoryGridCell(grid7, i + 100, i / 8, i % 8, gamesLanguagesRows, gamesLanguagesNames,
                                  gamesLanguagesLocalNum, gamesLanguagesCreditNum, gamesLanguagesRemoteNum, -1);
                i++;
            }

            // Games sizes grid
            i = 0;
            // Ten cells span 5 columns by 2 rows, with codes 200 to 209. For example, i = 7 gives
            // column 3, row 1: the credit counter of 6x6, with code 207.
            while (i < 10)
            {
                InventoryGridCell(grid8, i + 200, i / 2, i % 2, gamesSizesRows, gamesSizesNames,
                                  gamesSizesLocalNum, gamesSizesCreditNum, gamesSizesRemoteNum, -1);
                i++;
            }

            // In App Purchases buttons and labels for sole board games
            i = 0;
            // Four passes fill a 2 by 2 block of grid10. For i = 0 and 1, the two purchase row
            // views go into column 0 under fresh tap labels coded 250 and 251. For i = 2 and 3,
            // the two named purchase labels go into column 1 with codes 252 and 253.
            while (i < 4)
            {
                // iny: index for y Position
                int iny = i % 2; //0 1 0 1
                // inx: index for x Position
                int inx = i / 2; //0 0 1 1

                // Row 0 board games buttons set
                if (inx % 2 == 0)
                {
                    if (iny == 0)
                    {
                        // The row view is added before the tap label below, so that label is laid
                        // over it in the same cell and receives the tap.
                        grid10.Children.Add(inAppPurchasesDone_row0, inx, iny);
                    }
                    else if (iny == 1)
                    {
                        grid10.Children.Add(inAppPurchasesDone_row1, inx, iny);
                    }

                    // This label gets no text; it is the empty tap target for code 250 or 251 over
                    // the row view.
                    Label games_label = new Label
                    {
                        StyleId = (i + 250).ToString(),
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                    };

                    // Important Grid setting
                    grid10.Children.Add(games_label, inx, iny);

                    TapGestureRecognizer tapGestureRecognizer2 = new TapGestureRecognizer();
                    // The handler parses StyleId when tapped, not when built, so a later change to
                    // StyleId changes the code sent. Int32.Parse throws FormatException if StyleId
                    // does not hold an integer.
                    tapGestureRecognizer2.Tapped += async (sender, e) =>
                    {
                        await GamesConfSetter(Int32.Parse(games_label.StyleId));
                    };
                    games_label.GestureRecognizers.Add(tapGestureRecognizer2);

                    // Row 1 board games labels set
                }
                else if (inx % 2 == 1)
                {
                    // Here 1 absolutely in if instances, otherwise inx = 2 => 250 + 2
                    // in App Purchase Label
                    if (iny == 0)
                    {
                        // games_label is just another name for the field
                        // inAppPurchasesDone_label_row0, so the StyleId, text and font set through
                        // either name change the same label.
                        Label games_label = inAppPurchasesDone_label_row0;
                        games_label.StyleId = (i + 250).ToString();
                        inAppPurchasesDone_label_row0.Text = AppResources.Purchases;
                        // Platforms other than iOS and Android keep the label's current font
                        // family.
                        if (activePlatform == "iOS")
                        {
                            inAppPurchasesDone_label_row0.FontFamily = "OpenSans-CondensedBold";
                        }
                        else
                        if (activePlatform == "Android")
                        {
                            inAppPurchasesDone_label_row0.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                        }
                        // Tablets get the Large named size and every other idiom Medium;
                        // AddGamesNameLabel applies the same rule to the grid names.
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            inAppPurchasesDone_label_row0.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                        }
                        else
                        {
                            inAppPurchasesDone_label_row0.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                        }

                        // Important Grid setting
                        grid10.Children.Add(games_label, inx, iny);

                        // Tapping the purchases label sends 252, the code set just above, to
                        // GamesConfSetter.
                        TapGestureRecognizer tapGestureRecognizer2 = new TapGestureRecognizer();
                        tapGestureRecognizer2.Tapped += async (sender, e) =>
                        {
                            await GamesConfSetter(Int32.Parse(games_label.StyleId));
                        };
                        games_label.GestureRecognizers.Add(tapGestureRecognizer2);
                    }
                    else
                    if (iny == 1)
                    {
                        // The second purchase label mirrors the first, with the restorable text
                        // and code 253 in column 1, row 1.
                        Label games_label = inAppPurchasesDone_label_row1;
                        games_label.StyleId = (i + 250).ToString();
                        inAppPurchasesDone_label_row1.Text = AppResources.Restorable;
                        if (activePlatform == "iOS")
                        {
                            inAppPurchasesDone_label_row1.FontFamily = "OpenSans-CondensedBold";
                        }
                        else
                        if (activePlatform == "Android")
                        {
                            inAppPurchasesDone_label_row1.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
                        }
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            inAppPurchasesDone_label_row1.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                        }
                        else
                        {
                            inAppPurchasesDone_label_row1.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                        }

                        // Important Grid setting
                        grid10.Children.Add(games_label, inx, iny);

                        TapGestureRecognizer tapGestureRecognizer2 = new TapGestureRecognizer();
                        tapGestureRecognizer2.Tapped += async (sender, e) =>
                        {
                            await GamesConfSetter(Int32.Parse(games_label.StyleId));
                        };
                        games_label.GestureRecognizers.Add(tapGestureRecognizer2);
                    }
                }
                i++;
            }

            //
            // Grids Stack using Stacklayouts with 2-sided design
            //
            // Example of defining and simple addition of StackLayout to Grids_6_8_StackLayout
            var gamesTypes = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xEB, 0x66, 50),
            };
            // Each section header sits in its own stack with a partly transparent background
            // (alpha 50 of 255), so the headers stand apart from the grids they alternate with
            // below.
            gamesTypes.Children.Add(gamesTypesLabel);

            var gamesLanguages = new StackLayout()
            {

                BackgroundColor = Color.FromRgba(0xFF, 0xEB, 0x66, 50),
            };
            gamesLanguages.Children.Add(gamesLanguagesLabel);

            var gamesSizes = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xEB, 0x66, 50),
            };
            gamesSizes.Children.Add(gamesSizesLabel);

            var inAppPurchasesDone = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xEB, 0x66, 50),
            };
            inAppPurchasesDone.Children.Add(inAppPurchasesDoneLabel);

            // Grids_6_8_StackLayout is the global StackLayout used in grids_6_8_scrollView grids_6_8_ScrollView.Content allowing 
            // grids_6_8_ScrollView to become a grids_6_8_StackLayout containing all the partial initial PickerS and PickerS_LangSizes

            grids_6_8_stackLayout.Children.Add(gamesTypes);
            // The order of these adds is the order on screen: a header stack, then its grid, for
            // types, languages, sizes and purchases.
            grids_6_8_stackLayout.Children.Add(grid6);
            grids_6_8_stackLayout.Children.Add(gamesLanguages);
            grids_6_8_stackLayout.Children.Add(grid7);
            grids_6_8_stackLayout.Children.Add(gamesSizes);
            grids_6_8_stackLayout.Children.Add(grid8);
            grids_6_8_stackLayout.Children.Add(inAppPurchasesDone);
            grids_6_8_stackLayout.Children.Add(grid10);

            // Grid_10 Pickers
            casedxwordsrules_Grid0.Children.Add(casedxwordsrules_Label, 0, 0);
            // image20 and image21 share column 1 of the title row. Their visibility alone decides
            // which arrow the player sees and taps, and the arrow handlers further down swap them.
            casedxwordsrules_Grid0.Children.Add(image20, 1, 0);
            casedxwordsrules_Grid0.Children.Add(image21, 1, 0);
            // The rules text stack is a separate child of grid_10_stackLayout rather than a child
            // of the title grid. Hiding it collapses the section while its title row stays
            // visible.
            var casedxwordsrules_StackLayout1 = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };

            var TapGestureRecognizer3 = new TapGestureRecognizer();
            TapGestureRecognizer3.Tapped += async (sender, e) =>
            {
                // casedxwordsrules2_Label gets no StyleId in this method. The tap parses whatever
                // it holds at that moment, and Int32.Parse throws if that is not an integer.
                await GamesConfSetter(Int32.Parse(casedxwordsrules2_Label.StyleId));
            };
            casedxwordsrules2_Label.GestureRecognizers.Add(TapGestureRecognizer3);
            casedxwordsrules_StackLayout1.Children.Add(casedxwordsrules0_Label);
            casedxwordsrules_StackLayout1.Children.Add(casedxwordsrules1_Label);
            casedxwordsrules_StackLayout1.Children.Add(casedxwordsrules2_Label);

            codedxwordsrules_Grid2.Children.Add(codedxwordsrules_Label, 0, 0);
            codedxwordsrules_Grid2.Children.Add(image22, 1, 0);
            codedxwordsrules_Grid2.Children.Add(image23, 1, 0);
            var codedxwordsrules_StackLayout3 = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };

            var TapGestureRecognizer4 = new TapGestureRecognizer();
            TapGestureRecognizer4.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(Int32.Parse(codedxwordsrules2_Label.StyleId));
            };
            codedxwordsrules2_Label.GestureRecognizers.Add(TapGestureRecognizer4);
            codedxwordsrules_StackLayout3.Children.Add(codedxwordsrules0_Label);
            codedxwordsrules_StackLayout3.Children.Add(codedxwordsrules1_Label);
            codedxwordsrules_StackLayout3.Children.Add(codedxwordsrules2_Label);

            casedperfectsrules_Grid4.Children.Add(casedperfectsrules_Label, 0, 0);
            casedperfectsrules_Grid4.Children.Add(image24, 1, 0);
            casedperfectsrules_Grid4.Children.Add(image25, 1, 0);
            var casedperfectsrules_StackLayout5 = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };

            var TapGestureRecognizer5 = new TapGestureRecognizer();
            TapGestureRecognizer5.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(Int32.Parse(casedperfectsrules2_Label.StyleId));
            };
            casedperfectsrules2_Label.GestureRecognizers.Add(TapGestureRecognizer5);
            casedperfectsrules_StackLayout5.Children.Add(casedperfectsrules0_Label);
            casedperfectsrules_StackLayout5.Children.Add(casedperfectsrules1_Label);
            casedperfectsrules_StackLayout5.Children.Add(casedperfectsrules2_Label);

            codedperfectsrules_Grid6.Children.Add(codedperfectsrules_Label, 0, 0);
            codedperfectsrules_Grid6.Children.Add(image26, 1, 0);
            codedperfectsrules_Grid6.Children.Add(image27, 1, 0);
            var codedperfectsrules_StackLayout7 = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };

            var TapGestureRecognizer6 = new TapGestureRecognizer();
            TapGestureRecognizer6.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(Int32.Parse(codedperfectsrules2_Label.StyleId));
            };
            codedperfectsrules2_Label.GestureRecognizers.Add(TapGestureRecognizer6);
            codedperfectsrules_StackLayout7.Children.Add(codedperfectsrules0_Label);
            codedperfectsrules_StackLayout7.Children.Add(codedperfectsrules1_Label);
            codedperfectsrules_StackLayout7.Children.Add(codedperfectsrules2_Label);

            // This section uses the same title row with two overlapping arrows, but its four text
            // labels get no tap handler here.
            howtogetmoregamestoplay_Grid.Children.Add(howtogetmoregamestoplay_Label, 0, 0);
            howtogetmoregamestoplay_Grid.Children.Add(image28, 1, 0);
            howtogetmoregamestoplay_Grid.Children.Add(image29, 1, 0);
            var howtogetmoregamestoplay_StackLayout = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };

            howtogetmoregamestoplay_StackLayout.Children.Add(howtogetmoregamestoplay0_Label);
            howtogetmoregamestoplay_StackLayout.Children.Add(howtogetmoregamestoplay1_Label);
            howtogetmoregamestoplay_StackLayout.Children.Add(howtogetmoregamestoplay2_Label);
            howtogetmoregamestoplay_StackLayout.Children.Add(howtogetmoregamestoplay3_Label);

            confidentialityrules_Grid.Children.Add(confidentialityrules_Label, 0, 0);
            confidentialityrules_Grid.Children.Add(image30, 1, 0);
            confidentialityrules_Grid.Children.Add(image31, 1, 0);
            var confidentialityrules_StackLayout = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };
            confidentialityrules_StackLayout.Children.Add(confidentialityrules0_Label);
            confidentialityrules_StackLayout.Children.Add(confidentialityrules1_Label);
            confidentialityrules_StackLayout.Children.Add(confidentialityrules2_Label);
            confidentialityrules_StackLayout.Children.Add(confidentialityrules3_Label);

            copyrightrules_Grid.Children.Add(copyrightrules_Label, 0, 0);
            copyrightrules_Grid.Children.Add(image32, 1, 0);
            copyrightrules_Grid.Children.Add(image33, 1, 0);
            var copyrightrules_StackLayout = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };
            copyrightrules_StackLayout.Children.Add(copyrightrules0_Label);
            copyrightrules_StackLayout.Children.Add(copyrightrules1_Label);
            // The portal URL label in this stack gets its tap handler after the menu buttons are
            // wired.
            copyrightrules_StackLayout.Children.Add(ixwords_portal_Label);
            copyrightrules_StackLayout.Children.Add(ixwords_portal_url_Label);
            copyrightrules_StackLayout.Children.Add(copyrightrules2_Label);
            copyrightrules_StackLayout.Children.Add(copyrightrules3_Label);

            // Fourteen children alternate each title grid with its text stack, seven sections in
            // all. The arrow taps and the rules button show or hide the stacks through their
            // variables, so this order affects layout, not behaviour.
            grid_10_stackLayout.Children.Add(casedxwordsrules_Grid0);
            grid_10_stackLayout.Children.Add(casedxwordsrules_StackLayout1);
            grid_10_stackLayout.Children.Add(codedxwordsrules_Grid2);
            grid_10_stackLayout.Children.Add(codedxwordsrules_StackLayout3);
            grid_10_stackLayout.Children.Add(casedperfectsrules_Grid4);
            grid_10_stackLayout.Children.Add(casedperfectsrules_StackLayout5);
            grid_10_stackLayout.Children.Add(codedperfectsrules_Grid6);
            grid_10_stackLayout.Children.Add(codedperfectsrules_StackLayout7);
            grid_10_stackLayout.Children.Add(howtogetmoregamestoplay_Grid);
            grid_10_stackLayout.Children.Add(howtogetmoregamestoplay_StackLayout);
            grid_10_stackLayout.Children.Add(confidentialityrules_Grid);
            grid_10_stackLayout.Children.Add(confidentialityrules_StackLayout);
            grid_10_stackLayout.Children.Add(copyrightrules_Grid);
            grid_10_stackLayout.Children.Add(copyrightrules_StackLayout);

            // Grid_15 Scores

            var TapGestureRecognizer_scores0 = new TapGestureRecognizer();
            // The score labels send fixed codes, 701, 702 and 703, rather than a parsed StyleId,
            // so their StyleIds play no part in these taps.
            TapGestureRecognizer_scores0.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(701);
            };
            scores0_Label.GestureRecognizers.Add(TapGestureRecognizer_scores0);

            var TapGestureRecognizer_scores1 = new TapGestureRecognizer();
            TapGestureRecognizer_scores1.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(702);
            };
            scores1_Label.GestureRecognizers.Add(TapGestureRecognizer_scores1);

            var TapGestureRecognizer_scores3 = new TapGestureRecognizer();
            TapGestureRecognizer_scores3.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(703);
            };
            scores3_Label.GestureRecognizers.Add(TapGestureRecognizer_scores3);

            // scores0 and scores1 share grid16 in columns 0 and 1. scores2 gets grid18 without a
            // tap handler, and scores3, alone in grid19, sends 703.
            grid16.Children.Add(scores0_Label, 0, 0);
            grid16.Children.Add(scores1_Label, 1, 0);

            grid17.Children.Add(image5, 0, 0);

            grid18.Children.Add(scores2_Label, 0, 0);

            grid19.Children.Add(scores3_Label, 0, 0);

            // Top-to-bottom order of the scores screen: the two score labels, the image, scores2,
            // grid15, then scores3.
            grid_15_stackLayout.Children.Add(grid16);
            grid_15_stackLayout.Children.Add(grid17);
            grid_15_stackLayout.Children.Add(grid18);
            grid_15_stackLayout.Children.Add(grid15);
            grid_15_stackLayout.Children.Add(grid19);

            //
            // grids_11_14_stackLayout
            //

            string[] gamePrefsNames = { AppResources.GameTimer, AppResources.GameScroller, AppResources.GameRulesHelper,
                                        AppResources.GameSoundEffects, AppResources.GameBackgroundAudio };
            // The five keyboard names line up with the five keyboard row views below, so row k of
            // a keyboard grid shows keyboardPrefsNames[k].
            string[] keyboardPrefsNames = { AppResources.RandomKeyBoard, AppResources.LetterWeightKeyBoard, AppResources.AlphaKeyBoard,
                                            AppResources.QwertyKeyBoard, AppResources.AzertyKeyBoard };

            // Each preferences row array has five entries in the order of gamePrefsNames. Row 3 is
            // therefore sound effects and row 4 background audio, the two rows where
            // PreferencesGridCell places the sliders.
            View[] casedxwordsPrefsRows = { casedxwordstimeron_row0, casedxwordsscrolleron_row1, casedxwordsruleshelper_row2,
                                            casedxwordssoundeffects_row6, casedxwordsbgaudio_row7 };
            View[] codedxwordsPrefsRows = { codedxwordstimeron_row0, codedxwordsscrolleron_row1, codedxwordsruleshelper_row2,
                                            codedxwordssoundeffects_row6, codedxwordsbgaudio_row7 };
            View[] codedxwordsKeyboardRows = { codedxwordsrandkeyboard_row7, codedxwordsletterweightkeyboard_row8, codedxwordsalphakeyboard_row9,
                                               codedxwordsqwertykeyboard_row10, codedxwordsazertykeyboard_row11 };
            View[] casedperfectsPrefsRows = { casedperfectstimeron_row0, casedperfectsscrolleron_row1, casedperfectsruleshelper_row2,
                                              casedperfectssoundeffects_row6, casedperfectsbgaudio_row7 };
            View[] codedperfectsPrefsRows = { codedperfectstimeron_row0, codedperfectsscrolleron_row1, codedperfectsruleshelper_row2,
                                              codedperfectssoundeffects_row6, codedperfectsbgaudio_row7 };
            View[] codedperfectsKeyboardRows = { codedperfectsrandkeyboard_row7, codedperfectsletterweightkeyboard_row8, codedperfectsalphakeyboard_row9,
                                                 codedperfectsqwertykeyboard_row10, codedperfectsazertykeyboard_row11 };

            // CasediXWords preferences
            i = 0;
            // 25 cells make a 5 by 5 grid: i / 5 is the column and i % 5 the row, with codes 300
            // to 324. i = 13 gives column 2, row 3: the sound-effects slider, with code 313. i =
            // 17 gives column 3, where PreferencesGridCell adds nothing.
            while (i < 25)
            {
                PreferencesGridCell(grid11, i + 300, i / 5, i % 5, casedxwordsPrefsRows, gamePrefsNames, true,
                                    casediXWordsSoundEffectsVolume_Slider, grid11soundEffects,
                                    casediXWordsBgAudioVolume_Slider, grid11bgAudio);
                i++;
            }

            // CodediXWords preferences
            i = 0;
            while (i < 25)
            {
                PreferencesGridCell(grid12, i + 400, i / 5, i % 5, codedxwordsPrefsRows, gamePrefsNames, true,
                                    codediXWordsSoundEffectsVolume_Slider, grid12soundEffects,
                                    codediXWordsBgAudioVolume_Slider, grid12bgAudio);
                i++;
            }

            // CodediXWords keyboards
            i = 0;
            // The keyboard grid passes false and null sliders, so only columns 0 and 1 get
            // content. Its codes, 450 to 474, lie above the 400 to 424 range of the CodediXWords
            // preferences grid, so the two ranges do not overlap.
            while (i < 25)
            {
                PreferencesGridCell(topMenu_Grid2, i + 450, i / 5, i % 5, codedxwordsKeyboardRows, keyboardPrefsNames, false,
                                    null, null, null, null);
                i++;
            }

            // CasedPerfects preferences
            i = 0;
            while (i < 25)
            {
                PreferencesGridCell(grid13, i + 500, i / 5, i % 5, casedperfectsPrefsRows, gamePrefsNames, true,
                                    casedPerfectsSoundEffectsVolume_Slider, grid13soundEffects,
                                    casedPerfectsBgAudioVolume_Slider, grid13bgAudio);
                i++;
            }

            // CodedPerfects preferences
            i = 0;
            while (i < 25)
            {
                PreferencesGridCell(grid14, i + 600, i / 5, i % 5, codedperfectsPrefsRows, gamePrefsNames, true,
                                    codedPerfectsSoundEffectsVolume_Slider, grid14soundEffects,
                                    codedPerfectsBgAudioVolume_Slider, grid14bgAudio);
                i++;
            }

            // CodedPerfects keyboards
            i = 0;
            while (i < 25)
            {
                // As with the other keyboard grid, only columns 0 and 1 are filled. Codes 650 to
                // 674 stay clear of the 600 to 624 range of grid14.
                PreferencesGridCell(topMenu_Grid4, i + 650, i / 5, i % 5, codedperfectsKeyboardRows, keyboardPrefsNames, false,
                                    null, null, null, null);
                i++;
            }

            // Label 0
            var casedxwordsprefs_Title_Stacklayout = new StackLayout();
            // As in the rules sections, the toggle and untoggle arrows overlap in column 1 and
            // their visibility picks the one shown.
            casedxwordsprefs_Title_Grid.Children.Add(casedxwordsprefs_Label, 0, 0);
            casedxwordsprefs_Title_Grid.Children.Add(casedxwordsprefs_toogle_arrow_image, 1, 0);
            casedxwordsprefs_Title_Grid.Children.Add(casedxwordsprefs_untoogle_arrow_image, 1, 0);
            casedxwordsprefs_Title_Stacklayout.Children.Add(casedxwordsprefs_Title_Grid);

            // Label 1
            var codedxwordsprefs_Title_Stacklayout = new StackLayout();
            codedxwordsprefs_Title_Grid.Children.Add(codedxwordsprefs_Label, 0, 0);
            codedxwordsprefs_Title_Grid.Children.Add(codedxwordsprefs_toogle_arrow_image, 1, 0);
            codedxwordsprefs_Title_Grid.Children.Add(codedxwordsprefs_untoogle_arrow_image, 1, 0);
            codedxwordsprefs_Title_Stacklayout.Children.Add(codedxwordsprefs_Title_Grid);
            // The keyboard heading grid holds only its label and has no arrows. The CodediXWords
            // arrows show and hide it together with that game's preferences.
            codedxwordskeyboardprefs_Label_Grid.Children.Add(codedxwordskeyboardprefs_Label, 0, 0);
            // Label 2
            var casedperfectsprefs_Title_Stacklayout = new StackLayout();
            casedperfectsprefs_Title_Grid.Children.Add(casedperfectsprefs_Label, 0, 0);
            casedperfectsprefs_Title_Grid.Children.Add(casedperfectsprefs_toogle_arrow_image, 1, 0);
            casedperfectsprefs_Title_Grid.Children.Add(casedperfectsprefs_untoogle_arrow_image, 1, 0);
            casedperfectsprefs_Title_Stacklayout.Children.Add(casedperfectsprefs_Title_Grid);

            // Label 3
            var codedperfectsprefs_Title_Stacklayout = new StackLayout();
            codedperfectsprefs_Title_Grid.Children.Add(codedperfectsprefs_Label, 0, 0);
            codedperfectsprefs_Title_Grid.Children.Add(codedperfectsprefs_toogle_arrow_image, 1, 0);
            codedperfectsprefs_Title_Grid.Children.Add(codedperfectsprefs_untoogle_arrow_image, 1, 0);
            codedperfectsprefs_Title_Stacklayout.Children.Add(codedperfectsprefs_Title_Grid);
            codedperfectskeyboardprefs_Label_Grid.Children.Add(codedperfectskeyboardprefs_Label, 0, 0);

            // Adding blocks in order...
            grids_11_14_stackLayout.Children.Add(casedxwordsprefs_Title_Stacklayout);//0
            // The arrow handlers hide and show these children through their variables. The
            // CodediXWords and CodedPerfects arrows each hide four of them and the cased ones two.
            grids_11_14_stackLayout.Children.Add(grid11);//1
            grids_11_14_stackLayout.Children.Add(casedxwordsmoreprefs_Label_StackLayout);//2
            grids_11_14_stackLayout.Children.Add(codedxwordsprefs_Title_Stacklayout);//3
            grids_11_14_stackLayout.Children.Add(grid12);//4
            grids_11_14_stackLayout.Children.Add(codedxwordsmoreprefs_Label_StackLayout);//5
            grids_11_14_stackLayout.Children.Add(codedxwordskeyboardprefs_Label_Grid);//6
            grids_11_14_stackLayout.Children.Add(topMenu_Grid2);//7
            grids_11_14_stackLayout.Children.Add(casedperfectsprefs_Title_Stacklayout);//8
            grids_11_14_stackLayout.Children.Add(grid13);//9
            grids_11_14_stackLayout.Children.Add(casedperfectsmoreprefs_Label_StackLayout);//10
            grids_11_14_stackLayout.Children.Add(codedperfectsprefs_Title_Stacklayout);//11
            grids_11_14_stackLayout.Children.Add(grid14);//12
            grids_11_14_stackLayout.Children.Add(codedperfectsmoreprefs_Label_StackLayout);//13
            grids_11_14_stackLayout.Children.Add(codedperfectskeyboardprefs_Label_Grid);//14
            grids_11_14_stackLayout.Children.Add(topMenu_Grid4);//15

            // Adjust pickers for different devices
            if ((Device.Idiom == TargetIdiom.Phone))
            {
                // On phones each title row splits 70/30 of the screen width, e.g. 280 and 120 on a
                // 400-wide screen, which gives the arrow images a broad second column.
                casedxwordsrules_Grid0.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                codedxwordsrules_Grid2.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                casedperfectsrules_Grid4.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                codedperfectsrules_Grid6.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                howtogetmoregamestoplay_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                confidentialityrules_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                copyrightrules_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                casedxwordsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                codedxwordsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                casedperfectsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
                codedperfectsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.70 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.30 }
                                                };
            }
            else
            {
                // Other idioms split 89/10, e.g. 712 and 80 on an 800-wide screen. That leaves 1
                // percent of the width outside both columns.
                casedxwordsrules_Grid0.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                codedxwordsrules_Grid2.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                casedperfectsrules_Grid4.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                codedperfectsrules_Grid6.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                howtogetmoregamestoplay_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                confidentialityrules_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                copyrightrules_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                casedxwordsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                codedxwordsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                casedperfectsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
                codedperfectsprefs_Title_Grid.ColumnDefinitions =
                new ColumnDefinitionCollection {
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.89 },
                                                new ColumnDefinition {Width = App.ScreenWidth * 0.10 }
                                                };
            }

            // button5 and image1 share column 4. The utilities tap hides image1 and shows button5,
            // and button5 does the reverse, so the two take turns in that slot.
            topMenu_Grid.Children.Add(button1, 0, 0);
            topMenu_Grid.Children.Add(button2, 1, 0);
            topMenu_Grid.Children.Add(button3, 2, 0);
            topMenu_Grid.Children.Add(button4, 3, 0);
            topMenu_Grid.Children.Add(button5, 4, 0);
            topMenu_Grid.Children.Add(image1, 4, 0);

            // Advertisements
            advertisements.Children.Add(adMobView_bottom_banner, 0, 0);
            // Both banners share one cell, so where both are visible the one added second is laid
            // over the first.
            advertisements.Children.Add(adMobView_xwords_banner, 0, 0);

            timeAndScoreButtons_Grid.Children.Add(timePlayed, 0, 0);
            timeAndScoreButtons_Grid.Children.Add(playScore, 1, 0);

            // Pickers + image 20 adjustment

            image20.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    // The even-numbered arrow being visible means the section is open. Tapping it
                    // hides the text and shows its odd partner; tapping the odd arrow restores
                    // both. The rules button sets its defaults with the same pairing.
                    casedxwordsrules_StackLayout1.IsVisible = false;
                    image20.IsVisible = false;
                    image21.IsVisible = true;
                })
            }
            );

            // Pickers + image 21 adjustment

            image21.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image21.IsVisible = false;
                    image20.IsVisible = true;
                    casedxwordsrules_StackLayout1.IsVisible = true;
                })
            }
            );

            // Pickers + image 22 adjustment

            image22.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    codedxwordsrules_StackLayout3.IsVisible = false;
                    image22.IsVisible = false;
                    image23.IsVisible = true;
                })
            }
            );

            // Pickers + image 23 adjustment

            image23.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image23.IsVisible = false;
                    image22.IsVisible = true;
                    codedxwordsrules_StackLayout3.IsVisible = true;
                })
            }
            );

            // Pickers + image 24 adjustment

            image24.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    casedperfectsrules_StackLayout5.IsVisible = false;
                    image24.IsVisible = false;
                    image25.IsVisible = true;
                })
            }
            );

            // Pickers + image 25 adjustment

            image25.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image25.IsVisible = false;
                    image24.IsVisible = true;
                    casedperfectsrules_StackLayout5.IsVisible = true;
                })
            }
            );

            // Pickers + image 26 adjustment

            image26.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    codedperfectsrules_StackLayout7.IsVisible = false;
                    image26.IsVisible = false;
                    image27.IsVisible = true;
                })
            }
            );

            // Pickers + image 27 adjustment

            image27.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image27.IsVisible = false;
                    image26.IsVisible = true;
                    codedperfectsrules_StackLayout7.IsVisible = true;
                })
            }
            );

            // Pickers + image 28 adjustment

            image28.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    howtogetmoregamestoplay_StackLayout.IsVisible = false;
                    image28.IsVisible = false;
                    image29.IsVisible = true;
                })
            }
            );

            // Pickers + image 29 adjustment

            image29.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image29.IsVisible = false;
                    image28.IsVisible = true;
                    howtogetmoregamestoplay_StackLayout.IsVisible = true;
                })
            }
            );

            // Pickers + image 30 adjustment

            image30.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    confidentialityrules_StackLayout.IsVisible = false;
                    image30.IsVisible = false;
                    image31.IsVisible = true;
                })
            }
            );

            // Pickers + image 31 adjustment

            image31.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image31.IsVisible = false;
                    image30.IsVisible = true;
                    confidentialityrules_StackLayout.IsVisible = true;
                })
            }
            );

            // Pickers + image 32 adjustment

            image32.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    copyrightrules_StackLayout.IsVisible = false;
                    image32.IsVisible = false;
                    image33.IsVisible = true;
                })
            }
            );

            // Pickers + image 33 adjustment

            image33.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    image33.IsVisible = false;
                    image32.IsVisible = true;
                    copyrightrules_StackLayout.IsVisible = true;
                })
            }
            );

            // Toogle + Untoogle CasedxWords

            casedxwordsprefs_toogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    // Collapsing hides the preferences grid and its more-prefs stack, then jumps
                    // the preferences view to the top without animation before showing the other
                    // arrow.
                    casedxwordsprefs_toogle_arrow_image.IsVisible = false;
                    grid11.IsVisible = false;
                    casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;

                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    casedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                })
            }
            );
            // Expanding also jumps to the top, then swaps the arrows back and shows grid11 again.
            casedxwordsprefs_untoogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    casedxwordsprefs_untoogle_arrow_image.IsVisible = false;
                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    casedxwordsprefs_toogle_arrow_image.IsVisible = true;
                    grid11.IsVisible = true;
                    casedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                })
            }
            );

            codedxwordsprefs_toogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    // The coded sections also hide the keyboard heading and keyboard grid, four
                    // children in all. The untoggle arrow below brings all four back.
                    codedxwordsprefs_toogle_arrow_image.IsVisible = false;
                    grid12.IsVisible = false;
                    codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                    codedxwordskeyboardprefs_Label_Grid.IsVisible = false;
                    topMenu_Grid2.IsVisible = false;

                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    codedxwordsprefs_untoogle_arrow_image.IsVisible = true;
                })
            }
            );
            codedxwordsprefs_untoogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    codedxwordsprefs_untoogle_arrow_image.IsVisible = false;
                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    codedxwordsprefs_toogle_arrow_image.IsVisible = true;
                    grid12.IsVisible = true;
                    codedxwordsmoreprefs_Label_StackLayout.IsVisible = false;
                    codedxwordskeyboardprefs_Label_Grid.IsVisible = true;
                    topMenu_Grid2.IsVisible = true;
                })
            }
            );

            // Toogle + Untoogle CasedPerfects

            casedperfectsprefs_toogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    casedperfectsprefs_toogle_arrow_image.IsVisible = false;
                    grid13.IsVisible = false;
                    casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;

                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    casedperfectsprefs_untoogle_arrow_image.IsVisible = true;
                })
            }
            );
            casedperfectsprefs_untoogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    casedperfectsprefs_untoogle_arrow_image.IsVisible = false;
                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    casedperfectsprefs_toogle_arrow_image.IsVisible = true;
                    grid13.IsVisible = true;
                    casedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                })
            }
            );

            codedperfectsprefs_toogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    codedperfectsprefs_toogle_arrow_image.IsVisible = false;
                    grid14.IsVisible = false;
                    codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                    codedperfectskeyboardprefs_Label_Grid.IsVisible = false;
                    topMenu_Grid4.IsVisible = false;

                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    codedperfectsprefs_untoogle_arrow_image.IsVisible = true;
                })
            }
            );
            codedperfectsprefs_untoogle_arrow_image.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    codedperfectsprefs_untoogle_arrow_image.IsVisible = false;
                    grids_11_14_scrollView.ScrollToAsync(0, 0, false);
                    codedperfectsprefs_toogle_arrow_image.IsVisible = true;
                    grid14.IsVisible = true;
                    codedperfectsmoreprefs_Label_StackLayout.IsVisible = false;
                    codedperfectskeyboardprefs_Label_Grid.IsVisible = true;
                    topMenu_Grid4.IsVisible = true;
                })
            }
            );


            // Play with help with letter

            button1.Clicked += async (sender, args) =>
            {
                // button1 has two roles, chosen by its text. As Letter in the game it asks for a
                // letter hint; under the Games text set by the utilities tap, it opens the
                // inventory screen.
                if (button1.Text == AppResources.Letter)
                {
                    // A hint needs a running game: the time label must not show the highlight
                    // colour FromRgb(0xFF, 0xEB, 0x66), and button3 must read Pause, the text it
                    // gets when the timer is restarted.
                    if (timePlayed.TextColor != Color.FromRgb(0xFF, 0xEB, 0x66) && button3.Text == AppResources.Pause)
                    {
                        await LetterHelp(true);
                    }
                }
                else
                {
                    if (dialogBox_Frame.IsVisible)
                        dialogBox_Frame.IsVisible = false;

                    // The inventory view is scrolled to its top before relativeLayout3 is shown
                    // and the other utility layouts hidden.
                    await grids_6_8_scrollView.ScrollToAsync(0, 0, false);
                    relativeLayout2.IsVisible = false;
                    relativeLayout4.IsVisible = false;
                    relativeLayout5.IsVisible = false;
                    relativeLayout6.IsVisible = false;
                    relativeLayout3.IsVisible = true;

                    // Inventory update once a day
                    inventoryPass = false;
                    // The local date is formatted as zero-padded day-month-year. The cached counts
                    // are read directly when daily_inventory.txt holds exactly this text;
                    // otherwise InAppInventoryMAJ runs first.
                    string dt_string = System.DateTime.Now.ToLocalTime().ToString("dd-MM-yyyy");
                    // With OpenIfExists, the first run creates the folder and file and later runs
                    // open them. A newly created file cannot hold today's date, so the first run
                    // takes the InAppInventoryMAJ path.
                    IFolder folder = await libraryDirectory.CreateFolderAsync("Preferences",
                                                      CreationCollisionOption.OpenIfExists);
                    IFile dailyFile = await folder.CreateFileAsync("daily_inventory.txt",
                                                       CreationCollisionOption.OpenIfExists);
                    if (await dailyFile.ReadAllTextAsync() == dt_string)
                    {
                        inventoryPass = true;
                    }
                    else
                    {
                        await InAppInventoryMAJ();
                    }

                    // inventoryPass is tested after InAppInventoryMAJ has been awaited, so
                    // whatever that call leaves in it decides whether the counts file is read.
                    if (inventoryPass)
                    {
                        IFile file = await folder.CreateFileAsync("games_inventory.txt",
                                                           CreationCollisionOption.OpenIfExists);

                        string inventoryText = await file.ReadAllTextAsync();
                        // The counts file holds one value per line. It must split into exactly 42
                        // parts, otherwise every label keeps its text; a trailing newline would
                        // add a 43rd, empty part and skip the update.
                        string[] inventoryCounts = inventoryText.Split(new Char[] { '\n' });
                        if (inventoryCounts.Length == 42)
                        {
                            // Entries 0 to 10 are local counts, 11 to 21 remote and 22 to 32
                            // credit, each run in the order four types, Deutsch to Spanish, 10x10,
                            // 6x6. Entries 33 to 41 then hold local, remote and credit triples for
                            // Portuguese, Dutch and Latin.
                            localNumLabel_CasediXWords.Text = inventoryCounts[0];
                            localNumLabel_CodediXWords.Text = inventoryCounts[1];
                            localNumLabel_CasedPerfect.Text = inventoryCounts[2];
                            localNumLabel_CodedPerfect.Text = inventoryCounts[3];
                            localNumLabel_Deutsch.Text = inventoryCounts[4];
                            localNumLabel_English.Text = inventoryCounts[5];
                            localNumLabel_French.Text = inventoryCounts[6];
                            localNumLabel_Italian.Text = inventoryCounts[7];
                            localNumLabel_Spanish.Text = inventoryCounts[8];
                            localNumLabel_Portuguese.Text = inventoryCounts[33];
                            localNumLabel_Dutch.Text = inventoryCounts[36];
                            localNumLabel_Latin.Text = inventoryCounts[39];
                            localNumLabel_10x10.Text = inventoryCounts[9];
                            localNumLabel_6x6.Text = inventoryCounts[10];

                            remoteNumLabel_CasediXWords.Text = inventoryCounts[11];
                            remoteNumLabel_CodediXWords.Text = inventoryCounts[12];
                            remoteNumLabel_CasedPerfect.Text = inventoryCounts[13];
                            remoteNumLabel_CodedPerfect.Text = inventoryCounts[14];
                            remoteNumLabel_Deutsch.Text = inventoryCounts[15];
                            remoteNumLabel_English.Text = inventoryCounts[16];
                            remoteNumLabel_French.Text = inventoryCounts[17];
                            remoteNumLabel_Italian.Text = inventoryCounts[18];
                            remoteNumLabel_Spanish.Text = inventoryCounts[19];
                            remoteNumLabel_Portuguese.Text = inventoryCounts[34];
                            remoteNumLabel_Dutch.Text = inventoryCounts[37];
                            remoteNumLabel_Latin.Text = inventoryCounts[40];
                            remoteNumLabel_10x10.Text = inventoryCounts[20];
                            remoteNumLabel_6x6.Text = inventoryCounts[21];

                            creditNumLabel_CasediXWords.Text = inventoryCounts[22];
                            creditNumLabel_CodediXWords.Text = inventoryCounts[23];
                            creditNumLabel_CasedPerfect.Text = inventoryCounts[24];
                            creditNumLabel_CodedPerfect.Text = inventoryCounts[25];
                            creditNumLabel_Deutsch.Text = inventoryCounts[26];
                            creditNumLabel_English.Text = inventoryCounts[27];
                            creditNumLabel_French.Text = inventoryCounts[28];
                            creditNumLabel_Italian.Text = inventoryCounts[29];
                            creditNumLabel_Spanish.Text = inventoryCounts[30];
                            creditNumLabel_Portuguese.Text = inventoryCounts[35];
                            creditNumLabel_Dutch.Text = inventoryCounts[38];
                            creditNumLabel_Latin.Text = inventoryCounts[41];
                            creditNumLabel_10x10.Text = inventoryCounts[31];
                            creditNumLabel_6x6.Text = inventoryCounts[32];
                        }
                    }
                }

                // Analytics receive the button's text as it is when the handler ends, whichever
                // role ran.
                fireBaseAnalyticsSend(button1.Text);
            };

            // Play Errors

            button2.Clicked += async (sender, args) =>
            {
                // As Errors during a running game it checks the placed letters. Under the Rules
                // text set by the utilities tap, it opens the rules screen for the selected game
                // type.
                if (button2.Text == AppResources.Errors)
                {
                    if (timePlayed.TextColor != Color.FromRgb(0xFF, 0xEB, 0x66) && button3.Text == AppResources.Pause)
                    {
                        // In this check, i counts wrong cells and j counts the other black-text
                        // cells. The wrong letters are gathered in erroneousLabelTextLines, newest
                        // first.
                        i = 0;
                        j = 0;
                        string erroneousLabelTextLines = String.Empty;

                        // Every child of grid1 is taken as a Label. Highlights left by an earlier
                        // check are first reset to the base background, so after the loop the
                        // highlighted cells are the errors found in this pass.
                        foreach (Label cell in grid1.Children)
                        {
                            if (cell.BackgroundColor == Color.FromRgb(0xFF, 0xEB, 0x66))
                            {
                                cell.BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF);
                            }

                            // A cell is wrong when it is not blank, its text is black and its text
                            // differs from the single character after the first comma of its
                            // StyleId. With StyleId "3,A", text B counts in i and text A in j; a
                            // blank black cell also counts in j.
                            if (cell.Text != " " && cell.TextColor == Color.Black && cell.Text != cell.StyleId.Substring(1 + cell.StyleId.IndexOf(','), 1))
                            {
                                // Prepending puts each new letter in front of the earlier ones and
                                // leaves a trailing newline, so the split below ends with an empty
                                // entry.
                                erroneousLabelTextLines = cell.Text + "\n" + erroneousLabelTextLines;
                                cell.BackgroundColor = Color.FromRgb(0xFF, 0xEB, 0x66);
                                i++;
                            }
                            else
                            if (cell.TextColor == Color.Black)
                            {
                                j++;
                            }
                        }

                        // Congratulations need at least one black cell and no errors. When there
                        // are no black cells at all (i = 0, j = 0), neither toast appears.
                        if (i == 0 && j > 0)
                        {
                            await ScDialogs("ToastMessage", AppResources.Congratulations + " " + AppResources.NoPlacementErrors, 1000);
                        }
                        else
                        if (i > 0)
                        {

                            // Each wrong letter, including the trailing empty entry, is compared
                            // with the strike labels; a letter listed twice just marks the same
                            // labels again.
                            foreach (string letterRowString in erroneousLabelTextLines.Split(new Char[] { '\n' }))
                            {
                                // Only the two coded game types mark letters in grid9. A child is
                                // marked when the part of its ClassId before the first comma is
                                // label_letter_strike and its text equals the wrong letter; it
                                // gets the highlight colour.
                                if (gameTypeSelected == "CodediXWords" || gameTypeSelected == "CodedPerfects")
                                {
                                    foreach (Label row9 in grid9.Children)
                                    {
                                        if (row9.ClassId.Substring(0, row9.ClassId.IndexOf(',')) == "label_letter_strike" && row9.Text
                                            == letterRowString
                                            )
                                        {
                                            row9.TextColor = Color.FromRgb(0xFF, 0xEB, 0x66);
                                        }

                                    }
                                }
                            }

                            // The sound plays only if the selected type's own sound-effects flag
                            // is on and the effects volume is above zero. The toast below appears
                            // either way.
                            if (
                                (gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects)
                                || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects)
                                || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects)
                                || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)
                                )
                            {
                                if (Audio.Manager.EffectsVolume > 0.0)
                                {
                                    Audio.Manager.PlaySound("DropTheBase.mp3");
                                }
                            }
                            await ScDialogs("ToastMessage", AppResources.Oops + " " + AppResources.PlacementErrors, 1000);
                        }

                        // Splitting an empty string yields a one-element array holding an empty
                        // string, so labels2Fill2 is reset to that rather than to a zero-length
                        // array.
                        labels2Fill2 = String.Empty.Split(new Char[] { '\n' });
                    }
                }
                else
                {
                    if (dialogBox_Frame.IsVisible)
                        dialogBox_Frame.IsVisible = false;

                    // On the rules screen, relativeLayout4 is shown and the other utility layouts
                    // hidden. The three general sections start closed, with their odd arrows
                    // (image29, 31, 33) visible, the state their arrow handlers treat as closed.
                    relativeLayout2.IsVisible = false;
                    relativeLayout3.IsVisible = false;
                    relativeLayout5.IsVisible = false;
                    relativeLayout6.IsVisible = false;
                    relativeLayout4.IsVisible = true;

                    // By default for more readibity
                    // How to get more games to play
                    howtogetmoregamestoplay_StackLayout.IsVisible = false;
                    image28.IsVisible = false;
                    image29.IsVisible = true;
                    // Confindentiality rules
                    confidentialityrules_StackLayout.IsVisible = false;
                    image30.IsVisible = false;
                    image31.IsVisible = true;
                    // Copyright rules
                    copyrightrules_StackLayout.IsVisible = false;
                    image32.IsVisible = false;
                    image33.IsVisible = true;

                    // For each of the four known game types, exactly one rules section opens with
                    // its even arrow shown, and the other three close with their odd arrow shown.
                    // For any other gameTypeSelected value the four sections keep their earlier
                    // state.
                    if (gameTypeSelected == "CasediXWords")
                    {
                        casedxwordsrules_StackLayout1.IsVisible = true;
                        image21.IsVisible = false;
                        image20.IsVisible = true;
                        codedxwordsrules_StackLayout3.IsVisible = false;
                        image23.IsVisible = true;
                        image22.IsVisible = false;
                        casedperfectsrules_StackLayout5.IsVisible = false;
                        image25.IsVisible = true;
                        image24.IsVisible = false;
                        codedperfectsrules_StackLayout7.IsVisible = false;
                        image27.IsVisible = true;
                        image26.IsVisible = false;
                    }
                    else if (gameTypeSelected == "CodediXWords")
                    {
                        casedxwordsrules_StackLayout1.IsVisible = false;
                        image21.IsVisible = true;
                        image20.IsVisible = false;
                        codedxwordsrules_StackLayout3.IsVisible = true;
                        image23.IsVisible = false;
                        image22.IsVisible = true;
                        casedperfectsrules_StackLayout5.IsVisible = false;
                        image25.IsVisible = true;
                        image24.IsVisible = false;
                        codedperfectsrules_StackLayout7.IsVisible = false;
                        image27.IsVisible = true;
                        image26.IsVisible = false;
                    }
                    else if (gameTypeSelected == "CasedPerfects")
                    {
                        casedxwordsrules_StackLayout1.IsVisible = false;
                        image21.IsVisible = true;
                        image20.IsVisible = false;
                        codedxwordsrules_StackLayout3.IsVisible = false;
                        image23.IsVisible = true;
                        image22.IsVisible = false;
                        casedperfectsrules_StackLayout5.IsVisible = true;
                        image25.IsVisible = false;
                        image24.IsVisible = true;
                        codedperfectsrules_StackLayout7.IsVisible = false;
                        image27.IsVisible = true;
                        image26.IsVisible = false;
                    }
                    else if (gameTypeSelected == "CodedPerfects")
                    {
                        casedxwordsrules_StackLayout1.IsVisible = false;
                        image21.IsVisible = true;
                        image20.IsVisible = false;
                        codedxwordsrules_StackLayout3.IsVisible = false;
                        image23.IsVisible = true;
                        image22.IsVisible = false;
                        casedperfectsrules_StackLayout5.IsVisible = false;
                        image25.IsVisible = true;
                        image24.IsVisible = false;
                        codedperfectsrules_StackLayout7.IsVisible = true;
                        image27.IsVisible = false;
                        image26.IsVisible = true;
                    }
                    // The scroll comes after all visibility changes, so the view starts at the top
                    // of the rearranged list.
                    await grid_10_scrollView.ScrollToAsync(0, 0, false);
                }
                fireBaseAnalyticsSend(button2.Text);
            };

            // How To Get More Games To Play => portal

            var portailUri = new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    // The page opened depends on whether the localized portal name equals one
                    // particular literal, so the resource language picks one of two fixed URIs.
                    if (AppResources.iXWordsPortal == "Portail iXWords")
                    {
                        // Device.OpenUri runs inside Task.Run, and the command awaits that task.
                        await Task.Run(() => Device.OpenUri(new System.Uri("https://portal.example/#post-9")));
                    }
                    else
                    {
                        await Task.Run(() => Device.OpenUri(new System.Uri("https://portal.example/#post-1")));
                    }
                })
            };
            ixwords_portal_url_Label.GestureRecognizers.Add(portailUri);


            // Pause
            button3.Clicked += async (sender, args) =>
            {
                // button3 reads Scores after the utilities tap. In the game its Pause/Resume text
                // toggles the timer, but only while the time label does not show the highlight
                // colour; otherwise the tap changes nothing.
                if (button3.Text != AppResources.Scores)
                {
                    if (timePlayed.TextColor != Color.FromRgb(0xFF, 0xEB, 0x66))
                    {
                        if (!keepTimerOn)
                        {
                            // Resuming waits until timeStart, which a pause set one second ahead.
                            // Pausing at T and resuming at T + 0.3 s waits 0.7 s here; resuming at
                            // T + 2 s does not wait.
                            timeStop = System.DateTime.Now;

                            if (timeStop < timeStart)
                                await Task.Delay(timeStart - timeStop);
                            // keepTimerOn becomes true only once the wait is over, so that the
                            // loops of before the pause end first; then they are restarted.
                            keepTimerOn = true;
                            // TimeRequest and ScoreRequest are called without await. Right after
                            // them button3 reads Pause, the text the letter and errors actions
                            // check for.
                            TimeRequest(1000);
                            ScoreRequest(1000);
                            button3.Text = AppResources.Pause;
                        }
                        else
                        {
                            // Pausing clears keepTimerOn and sets timeStart one second ahead; the
                            // resume branch above and button5 wait for that time.
                            keepTimerOn = false;
                            timeStart = System.DateTime.Now + new System.TimeSpan(0, 0, 0, 0, 1000);
                            button3.Text = AppResources.Resume;
                        }
                    }

                }
                // Scores display
                else
                if (scoresScreenAccess)
                {
                    // With scoresScreenAccess set, the scores layout is shown and ScoresDisplay is
                    // awaited to fill it. Otherwise a sound and a toast report that timing and
                    // scoring are off.
                    if (dialogBox_Frame.IsVisible)
                        dialogBox_Frame.IsVisible = false;

                    relativeLayout2.IsVisible = false;
                    relativeLayout3.IsVisible = false;
                    relativeLayout4.IsVisible = false;
                    relativeLayout6.IsVisible = false;
                    relativeLayout5.IsVisible = true;

                    await ScoresDisplay();
                }
                else
                {
                    if (
                        (gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects)
                        || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects)
                        || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects)
                        || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)
                        )
                    {
                        // The sound follows the same rule as in the errors check: the selected
                        // type's sound-effects flag must be on and the effects volume above zero.
                        if (Audio.Manager.EffectsVolume > 0.0)
                        {
                            await Audio.Manager.PlaySound("DropTheBase.mp3");
                        }
                    }

                    await ScDialogs("ToastMessage", AppResources.Oops + " " + AppResources.TimerAndScoringDisabled, 1000);
                }

                fireBaseAnalyticsSend(button3.Text);
            };

            // New + Preferences

            button4.Clicked += async (sender, args) =>
            {
                if (button4.Text == AppResources.New)
                {
                    // New sets timeStart one second ahead before NewGame runs. Under the UserPrefs
                    // text set by the utilities tap, the button opens the preferences screen
                    // instead.
                    timeStart = System.DateTime.Now + new System.TimeSpan(0, 0, 0, 0, 1000);

                    await NewGame();
                }
                else
                {
                    await PreferencesScreenDirectAccess();
                }

                fireBaseAnalyticsSend(button4.Text);
            };

            // Utilities + MainMenu

            var image1_TapUtilities = new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    // Entering utilities sets timeStart one second ahead, gives buttons 1 to 4
                    // their utility texts, swaps image1 for button5 and shows relativeLayout2
                    // alone.
                    timeStart = System.DateTime.Now + new System.TimeSpan(0, 0, 0, 0, 1000);
                    button1.Text = AppResources.Games;
                    button2.Text = AppResources.Rules;
                    button3.Text = AppResources.Scores;
                    button4.Text = AppResources.UserPrefs;
                    button5.IsVisible = true;
                    relativeLayout1.IsVisible = false;
                    relativeLayout3.IsVisible = false;
                    relativeLayout4.IsVisible = false;
                    relativeLayout5.IsVisible = false;
                    relativeLayout6.IsVisible = false;
                    image1.IsVisible = false;
                    relativeLayout2.IsVisible = true;

                    // A running timer is stopped and gameIsPaused is set, so button5 can resume it
                    // on the way back. A game that was already paused stays paused.
                    if (keepTimerOn)
                    {
                        gameIsPaused = true;
                        keepTimerOn = false;
                    }
                    // The analytics label here is a fixed string, not a button text.
                    fireBaseAnalyticsSend("Utilities Access");
                })
            };
            image1.GestureRecognizers.Add(image1_TapUtilities);

            // Back to MainMenu
            button5.Clicked += async (sender, e) =>
            {
                // Going back to the game closes the utility layouts, restores the game texts of
                // buttons 1, 2 and 4, and hands button5's slot back to image1.
                if (dialogBox_Frame.IsVisible)
                    dialogBox_Frame.IsVisible = false;
                relativeLayout2.IsVisible = false;
                relativeLayout3.IsVisible = false;
                relativeLayout4.IsVisible = false;
                relativeLayout5.IsVisible = false;
                relativeLayout6.IsVisible = false;
                button1.Text = AppResources.Letter;
                button2.Text = AppResources.Errors;
                button4.Text = AppResources.New;
                button5.IsVisible = false;
                relativeLayout1.IsVisible = true;
                image1.IsVisible = true;
                // If the utilities tap stopped a running timer, it is resumed after waiting out
                // timeStart, which that tap set one second ahead. Otherwise button3 reads Resume
                // and the game stays paused.
                if (gameIsPaused)
                {
                    button3.Text = AppResources.Pause;
                    timeStop = System.DateTime.Now;

                    if (timeStop < timeStart)
                        await Task.Delay(timeStart - timeStop);

                    // gameIsPaused is cleared before the loops restart, so the next trip to
                    // utilities records a fresh state.
                    gameIsPaused = false;
                    keepTimerOn = true;
                    TimeRequest(1000);
                    ScoreRequest(1000);
                }
                else
                    button3.Text = AppResources.Resume;
                // The word list scrolls back to its left edge, except in CasedPerfects, where it
                // scrolls to half the grid's left padding, e.g. 20 for a padding of 40.
                if (gameTypeSelected != "CasedPerfects")
                {
                    await casedGamesTapableWordsList_ScrollView.ScrollToAsync(0, 0, true);
                }
                else
                {
                    await casedGamesTapableWordsList_ScrollView.ScrollToAsync(casedGamesTapableWordsList_Grid.Padding.Left * 0.5, 0, true);

                }
                fireBaseAnalyticsSend(button5.Text);
            };

            // Admob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad
            // Admob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad
            // Admob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad AdMob Ad

            var adAdXWords = new TapGestureRecognizer()
            {
                Command = new Command(async () =>
                {
                    // Tapping the word-games banner shows a fixed toast text, with the same 1000
                    // value the other toasts pass.
                    await ScDialogs("ToastMessage", "Bannière Pub désactivée...", 1000);
                })
            };

            // Only the word-games banner gets a tap handler in this method.
            adMobView_xwords_banner.GestureRecognizers.Add(adAdXWords);

            // Content assignments AFTER widgets are completed

            grids_6_8_scrollView.Content = grids_6_8_stackLayout;
            // The scroll views receive their stacks here, after every child and column definition
            // above is in place.
            grid_10_scrollView.Content = grid_10_stackLayout;
            grid_15_scrollView.Content = grid_15_stackLayout;
            grids_11_14_scrollView.Content = grids_11_14_stackLayout;

            // Task.Delay(0) completes at once, so the method finishes its layout work before its
            // task completes.
            await Task.Delay(0);
        }

        // One cell of an inventory grid: column 0 row views, column 1 names, columns 2 to 4 local, credit and remote counters
        private void InventoryGridCell(Grid grid, int styleId, int inx, int iny, View[] rowViews, string[] names,
                                       Label[] localNumLabels, Label[] creditNumLabels, Label[] remoteNumLabels, double namesWidthRequest)
        {
            // inx is the column and iny the row. Column 0 holds the row view under a tap label,
            // column 1 (the else branch) the name, and columns 2 to 4 the local, credit and remote
            // counters, captioned InApp, Credit and Available. The % 5 would repeat this pattern
            // beyond column 4, but the callers stop at column 4.
            if (inx % 5 == 0)
            {
                // rowViews and the other arrays need an entry for every row passed; a row past
                // their end makes the indexing throw IndexOutOfRangeException.
                grid.Children.Add(rowViews[iny], inx, iny);
                AddGamesConfLabel(grid, styleId, inx, iny, TextAlignment.Center, Color.Default);
            }
            else if (inx % 5 == 2)
            {
                // The counter label at index iny is placed into a new box. The inventory loader
                // writes to these same label fields, so its counts appear here.
                AddCounterBox(grid, styleId, inx, iny, AppResources.InApp, localNumLabels[iny]);
            }
            else if (inx % 5 == 3)
            {
                AddCounterBox(grid, styleId, inx, iny, AppResources.Credit, creditNumLabels[iny]);
            }
            else if (inx % 5 == 4)
            {
                AddCounterBox(grid, styleId, inx, iny, AppResources.Available, remoteNumLabels[iny]);
            }
            else
            {
                Label games_label = AddGamesNameLabel(grid, styleId, inx, iny, TextAlignment.Center, names[iny]);
                // The width request is set after the label is placed; with -1 the width stays with
                // the layout.
                games_label.WidthRequest = namesWidthRequest;
            }
        }

        // One cell of a preferences grid: column 0 row views, column 1 names, column 2 volume sliders
        private void PreferencesGridCell(Grid grid, int styleId, int inx, int iny, View[] rowViews, string[] names, bool spanFirstNames,
                                         Slider soundEffectsSlider, View soundEffectsBackground, Slider bgAudioSlider, View bgAudioBackground)
        {
            // Column 0 gets the row view under a left-aligned tap label and column 1 the name.
            // Column 2 gets a slider on rows 3 and 4 when sliders are passed. Columns 3 and 4, and
            // the other rows of column 2, stay empty.
            if (inx % 5 == 0)
            {
                grid.Children.Add(rowViews[iny], inx, iny);
                AddGamesConfLabel(grid, styleId, inx, iny, TextAlignment.Start, Color.Default);
            }
            else if (inx % 5 == 1)
            {
                Label games_label = AddGamesNameLabel(grid, styleId, inx, iny, TextAlignment.Start, names[iny]);
                // On grids with sliders, rows 0 to 2 have nothing in column 2, so their names span
                // columns 1 and 2. Rows 3 and 4 keep a single column, leaving column 2 to the
                // sliders. Keyboard grids pass false and never span.
                if (spanFirstNames && iny < 3)
                {
                    Grid.SetColumnSpan(games_label, 2);
                }
            }
            else if (inx % 5 == 2 && soundEffectsSlider != null)
            {
                // Row 3 takes the sound-effects slider and row 4 the background-audio slider, each
                // over its own background view. The lambdas call the matching volume update
                // method.
                if (iny == 3)
                {
                    AddVolumeSlider(grid, soundEffectsBackground, soundEffectsSlider, styleId, inx, iny, () => SoundEffectsVolumeUpdate());
                }
                else if (iny == 4)
                {
                    AddVolumeSlider(grid, bgAudioBackground, bgAudioSlider, styleId, inx, iny, () => BgAudioVolumeUpdate());
                }
            }
        }

        // Bold label over a grid cell, tapping it sets the games configuration
        private Label AddGamesConfLabel(Grid grid, int styleId, int column, int row, TextAlignment horizontalAlignment, Color textColor)
        {
            // The label has no text. It lies over whatever was added to the same cell before it
            // and acts as that cell's tap target, sending its numeric StyleId to GamesConfSetter.
            Label games_label = new Label
            {
                StyleId = styleId.ToString(),
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = horizontalAlignment,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = textColor,
            };
            // The label must be added after the cell's other views, because later children of a
            // Grid cell are laid over earlier ones.
            grid.Children.Add(games_label, column, row);
            AddGamesConfTap(games_label);
            return games_label;
        }

        // Name label of a grid row
        private Label AddGamesNameLabel(Grid grid, int styleId, int column, int row, TextAlignment horizontalAlignment, string text)
        {
            // Name labels carry their own StyleId and tap handler, so the names column is tappable
            // like the other columns.
            Label games_label = new Label
            {
                StyleId = styleId.ToString(),
                HorizontalTextAlignment = horizontalAlignment,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };
            // The font family is set first, then the size by idiom, then the text; the size rule
            // matches the purchase labels.
            SetCondensedBoldFont(games_label);
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                games_label.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }
            else
            {
                games_label.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }
            games_label.Text = text;
            grid.Children.Add(games_label, column, row);
            AddGamesConfTap(games_label);
            return games_label;
        }

        // Counter box: green caption above the counter label, covered by a tapable label
        private void AddCounterBox(Grid grid, int styleId, int column, int row, string caption, Label counterLabel)
        {
            var counter_StackLayout = new StackLayout()
            {
                BackgroundColor = Color.FromRgba(0xFF, 0xF5, 0xEB, 0xFF),
            };
            // The stack goes in first and AddGamesConfLabel adds its label afterwards in the same
            // cell, so the blue tap label is laid over the box rather than under it.
            grid.Children.Add(counter_StackLayout, column, row);

            Label caption_Label = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = caption,
                TextColor = Color.Green,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
            };
            SetCondensedBoldFont(caption_Label);
            counter_StackLayout.Children.Add(caption_Label);
            counter_StackLayout.Children.Add(counterLabel);

            AddGamesConfLabel(grid, styleId, column, row, TextAlignment.Center, Color.Blue);
        }

        // Volume slider on top of its background
        private void AddVolumeSlider(Grid grid, View background, Slider slider, int styleId, int column, int row, Action volumeUpdate)
        {
            // The slider's StyleId takes the cell code, e.g. 313 for the CasediXWords
            // sound-effects slider.
            slider.StyleId = styleId.ToString();
            // Every value change calls the update action; the handler is added once per call of
            // this method. A volume the player moves is saved with the preferences (not the
            // values the launch loads).
            slider.ValueChanged += async (sender, e) =>
            {
                volumeUpdate();
                if (!launchApp) await Gamer_Prefs_Update();
            };
            // The background is added first and the slider second, so the slider is laid over it
            // in the same cell.
            grid.Children.Add(background, column, row);
            grid.Children.Add(slider, column, row);
        }

        private void AddGamesConfTap(Label games_label)
        {
            // The label is captured, and its StyleId is parsed when tapped, so the code sent is
            // whatever StyleId holds then. A non-integer StyleId makes Int32.Parse throw
            // FormatException inside the async handler.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += async (sender, e) =>
            {
                await GamesConfSetter(Int32.Parse(games_label.StyleId));
            };
            games_label.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private void SetCondensedBoldFont(Label label)
        {
            // iOS takes the font's family name and Android the file#name form; labels on any other
            // platform keep their current family.
            if (activePlatform == "iOS")
            {
                label.FontFamily = "OpenSans-CondensedBold";
            }
            else
            if (activePlatform == "Android")
            {
                label.FontFamily = "OpenSans-CondBold.ttf#OpenSans-CondBold";
            }
        }
    }
}
