/*
 * Gives hints during a game, sends and shows online scores, counts the grid packs installed and
 * purchasable, finds the platform, and builds the dialog layout the page shares. LetterHelp works
 * on grid1, and on grid9 in coded games, and reports through ScDialogs toasts. InAppInventoryMAJ
 * counts the lines of games_stock.txt and combines them with the server's StockInventory reply. It
 * writes the results into the local, remote and credit labels and saves three files in the
 * Preferences folder. Page fields such as i, lettersVisibles, activePlatform and scoreCounter link
 * these methods to the rest of the page, and LetterHelp reads the activePlatform that
 * ActivePlatformGet sets.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;
using System.IO.Compression;
using Plugin.DeviceInfo;
using xwords04.Resx;
using Plugin.Connectivity;
using Plugin.InAppBilling;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        // ici, pour savoir où on en est 
        private async Task LetterHelp(bool vBool)
        {
            

            // Cased games reveal one random hidden cell per call; any other game type reveals
            // every cell of one random letter from lettersVisibles.
            if (gameTypeSelected == "CasediXWords" || gameTypeSelected == "CasedPerfects")
            {
                // i is a page field, not a local, so this method overwrites it: first as the count
                // of hidden cells, then as the chosen index.
                i = 0;
                string cases = string.Empty; // juste pour le comptage

                // The foreach casts each child to Label, so grid1 must hold only Labels or the
                // loop throws.
                foreach (Label label_x in grid1.Children)
                {
                    // ce qui est visible, on fait dégager la couleur de fond
                    if (label_x.BackgroundColor == Color.FromRgb(255, 235, 102))
                    {
                        label_x.BackgroundColor = Color.FromRgba(255, 245, 235, 255); // transparent
                    }
                    // les endroits vides
                    if (label_x.Text != " " && label_x.TextColor == Color.Transparent)
                    {
                        // A cell counts as hidden when its text is not a single space and its text
                        // colour is transparent; each Id is added with a trailing newline.
                        cases += label_x.Id.ToString() + "\n";
                        i++;
                    }
                }

                if (i != 0)
                {
                    // The trailing newline leaves an empty last element. With three hidden cells,
                    // "a\nb\nc\n" splits into four parts, and Next(3) picks index 0, 1 or 2, never
                    // the empty one.
                    string[] cases_x = cases.Split('\n');

                    i = random1.Next(cases_x.Length - 1);

                    foreach (Label label_x in grid1.Children)
                    {
                        // Cells are matched by the string form of their Id, which is the same text
                        // that was stored above.
                        if (label_x.Id.ToString() == cases_x[i])
                        {
                            // The answer letter is the single character right after the first
                            // comma in StyleId. For a StyleId ending in ",E", the cell shows "E"
                            // in black.
                            label_x.Text = label_x.StyleId.Substring(label_x.StyleId.IndexOf(',') + 1, 1);
                            label_x.TextColor = Color.Black;
                            // break stops after the first match, so each hint reveals exactly one
                            // cell.
                            break;
                        }
                    }
                }
                else // il reste plus de placement possible
                {
                    // The sound plays only if the effects flag for the current game type is set
                    // and the effects volume is above zero.
                    if (((gameTypeSelected == "CasediXWords") && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects)
                        || ((gameTypeSelected == "CasedPerfects") && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects))
                    {
                        if (Audio.Manager.EffectsVolume > 0)
                        {
                            Audio.Manager.PlaySound("DropTheBase.mp3");
                        }
                    }

                    await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.NoPlacementLeft, 1000);
                }
            }
            else
            {
                // An empty lettersVisibles ends the game: the timer flag is cleared and the time
                // and score are shown in the highlight yellow. The check also stops Substring
                // below from being called on an empty string.
                if (lettersVisibles.Length == 0)
                {
                    keepTimerOn = false;
                    timePlayed.TextColor = Color.FromRgb(255, 235, 102);
                    playScore.TextColor = Color.FromRgb(255, 235, 102);

                    await ScDialogs("ToastMessage", xwords04.Resx.AppResources.GameOver + " " + xwords04.Resx.AppResources.NoPlacementLeft, 1000);
                }
                else
                {
                    lettersVisibleFlat = string.Empty;
                    // A random letter still hidden is picked. For example, with "AEK", Next(3) may
                    // return 1, which gives "E".
                    string lettersTochange = lettersVisibles.Substring(random1.Next(lettersVisibles.Length), 1);
                    string lettrereplacement = string.Empty;

                    foreach (Label label_x in grid1.Children)
                    {
                        // Coded cells show a letter's index within letters as their text. If
                        // letters starts "ABC" and the picked letter is "c", the case-insensitive
                        // IndexOf gives 2, so every cell whose text is "2" matches.
                        if ((letters.IndexOf(lettersTochange, StringComparison.OrdinalIgnoreCase)).ToString() == label_x.Text)
                        {
                            label_x.FontSize = grid1_label_tap_FontSize;
                            label_x.HorizontalTextAlignment = TextAlignment.Center;
                            label_x.VerticalTextAlignment = TextAlignment.Center;
                            // The cell's text is that same index, so parsing it and taking one
                            // character from letters shows the letter as letters spells it, for
                            // example "C".
                            label_x.Text = letters.Substring(int.Parse(label_x.Text), 1);

                            // Only iOS and Android get a fixed font; on other platforms the font
                            // is left unchanged.
                            if (activePlatform == "iOS")
                                label_x.FontFamily = "Arial";
                            else if (activePlatform == "Android")
                                label_x.FontFamily = "Droid Sans";

                            label_x.TextColor = Color.Black;

                            // The last cell revealed sets the letter that is later removed from
                            // lettersVisibles.
                            lettrereplacement = label_x.Text;

                            // les labels dans la grille mini

                            foreach (Label label_y in grid9.Children)
                            {
                                // les numéros affichés
                                if (label_y.ClassId.Substring(0, label_y.ClassId.IndexOf(',')) == "label_number")
                                {
                                    // ClassId has the form "kind,value", and a ClassId without a
                                    // comma makes Substring throw. The label_number entry whose
                                    // value equals the index gets that number as its text, and
                                    // continue skips the letter checks for it.
                                    if (label_y.ClassId.Substring(label_y.ClassId.IndexOf(',') + 1) == (letters.IndexOf(lettersTochange, StringComparison.OrdinalIgnoreCase)).ToString())
                                    {
                                        label_y.Text = (letters.IndexOf(lettersTochange, StringComparison.OrdinalIgnoreCase)).ToString();
                                        continue;
                                    }
                                }

                                // Letter labels in grid9 are matched to the revealed letter with a
                                // case-sensitive comparison.
                                if (label_y.Text == label_x.Text)
                                {
                                    // les cases libres (lettres non encore jouées) 
                                    if (label_y.ClassId.Substring(0, label_y.ClassId.IndexOf(',')) == "label_letter")
                                    {
                                        label_y.IsVisible = false;
                                    }
                                    // les cases libres (lettres non encore jouées) 
                                    else if (label_y.ClassId.Substring(0, label_y.ClassId.IndexOf(',')) == "label_letter_strike")
                                    {
                                        // The strike label is shown greyed, and break ends the
                                        // grid9 scan, so grid9 labels after it are not checked for
                                        // this cell.
                                        label_y.TextColor = Color.FromRgb(202, 202, 202);
                                        label_y.IsVisible = true;

                                        break;
                                    }
                                }
                            }
                            if (vBool) // sur option
                            {
                                // The penalty applies once per matching cell. A number shown in
                                // four cells costs 4 × score100 when vBool is true.
                                scoreCounter = scoreCounter - score100;
                            }
                        }
                    }
                    // on reconstitue ici la nouvelle liste
                    for (i = 0; i < lettersVisibles.Length; i++)
                    {
                        // Each revealed letter is dropped with an exact-case comparison, and the
                        // others are kept once, with duplicates compared case-insensitively. For
                        // example, "AEKA" with "E" revealed becomes "AK". If no cell matched,
                        // lettrereplacement stays empty and only duplicates are removed.
                        if (lettersVisibles.Substring(i, 1) != lettrereplacement)
                        {
                            if ((lettersVisibleFlat.IndexOf(lettersVisibles.Substring(i, 1), StringComparison.OrdinalIgnoreCase) == -1))
                            {
                                lettersVisibleFlat += lettersVisibles.Substring(i, 1);
                            }
                        }
                    }
                    // The rebuilt list replaces lettersVisibles, so the next hint cannot pick the
                    // same letter in the same case again.
                    lettersVisibles = lettersVisibleFlat;
                }
            }
        }


        /// <summary>
        /// Sends one pipe-delimited score record to the server, only while the device is connected;
        /// offline calls do nothing. Fields containing '|' would shift every later field.
        /// </summary>
        void IXWordsGameCenterScoreStore(string thisScore, string thisTime)
        {
            // selon la langue
            if (CrossConnectivity.Current.IsConnected)
            {
                // This is the UI language code, in upper case, for example "fr" becomes "FR".
                // entryNameNum must contain a '.', otherwise Substring(0, -1) throws.
                string speakerCountry = localizationService.GetCurrentCultureInfo().TwoLetterISOLanguageName.ToUpper();

                // on ajoute le nickname
                string iXWordsGameCenterScoreToStore = gameTypeSelected + "|" + gameLanguageFilter + "|" + thisScore + "|" + thisTime + "|" + nickName + "|" + iXWordsGamerID + "|" + speakerCountry + "|" + entryNameNum.Substring(0, entryNameNum.IndexOf('.'));

                // on met à jour la sauvegarde de la sauvegarde
                iXWordsGameCenterScoreToStore = iXWordsGameCenterScoreToStore + "|" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "|" + sessionStartTime;

                // Field order: game type, language filter, score, time, nickname, gamer ID,
                // language code, entryNameNum before its first '.', local timestamp, session
                // start.
                RestfulService.RemoteStoreScore(iXWordsServerUri, iXWordsGameCenterScoreToStore);
            }
        }

        async Task IXWordsGameCenterScoresDisplay()
        {
            // The server's reply text is shown exactly as it arrives, in a toast.
            string iXWordsGameFileToLoadFromGameCenterProcessed = await RestfulService.NetScoresRead(iXWordsServerUri);
            await ScDialogs("ToastMessage", iXWordsGameFileToLoadFromGameCenterProcessed, 4000);
        }

        // ici, on actualise l'inventory
        async Task InAppInventoryMAJ()
        {
            // When offline, no file is read or written and only inventoryPass is set.
            if (CrossConnectivity.Current.IsConnected)
            {

                // le contenu du téléphone
                int[] inAppFilesList = new int[36];
                fileLoad = await fileService.LoadTextAsync("games_stock.txt");
                // Each line of games_stock.txt names one installed file. Each file adds 500 to its
                // slot: slots 0–4 hold DE, EN, FR, IT and ES 10x10, slots 5–9 the same languages
                // in 6x6, and slots 20/21, 24/25 and 28/29 hold PT, NL and LA in 10x10/6x6.
                string[] fileLoad_Array = fileLoad.Split('\n');

                // The bound skips the last element, which is empty after a trailing newline. For
                // "EN_10x10_1.zip\nEN_6x6_1.zip\n", only the two names are counted.
                for (i = 0; i < fileLoad_Array.Length - 1; i++)
                {
                    // Every line goes through Substring(0, 8), so a line shorter than eight
                    // characters throws. PT, NL and LA files ending in _0.zip are not counted, but
                    // the DE, EN, FR, IT and ES _0 files are.
                    if (fileLoad_Array[i].Substring(0, 8) == "DE_10x10")
                        inAppFilesList[0] = inAppFilesList[0] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "EN_10x10")
                        inAppFilesList[1] = inAppFilesList[1] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "FR_10x10")
                        inAppFilesList[2] = inAppFilesList[2] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "IT_10x10")
                        inAppFilesList[3] = inAppFilesList[3] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "ES_10x10")
                        inAppFilesList[4] = inAppFilesList[4] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "DE_6x6")
                        inAppFilesList[5] = inAppFilesList[5] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "EN_6x6")
                        inAppFilesList[6] = inAppFilesList[6] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "FR_6x6")
                        inAppFilesList[7] = inAppFilesList[7] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "IT_6x6")
                        inAppFilesList[8] = inAppFilesList[8] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "ES_6x6")
                        inAppFilesList[9] = inAppFilesList[9] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "PT_10x10" && fileLoad_Array[i] != "PT_10x10_0.zip")
                        inAppFilesList[20] = inAppFilesList[20] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "NL_10x10" && fileLoad_Array[i] != "NL_10x10_0.zip")
                        inAppFilesList[24] = inAppFilesList[24] + 500;
                    else if (fileLoad_Array[i].Substring(0, 8) == "LA_10x10" && fileLoad_Array[i] != "LA_10x10_0.zip")
                        inAppFilesList[28] = inAppFilesList[28] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "PT_6x6" && fileLoad_Array[i] != "PT_6x6_0.zip")
                        inAppFilesList[21] = inAppFilesList[21] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "NL_6x6" && fileLoad_Array[i] != "NL_6x6_0.zip")
                        inAppFilesList[25] = inAppFilesList[25] + 500;
                    else if (fileLoad_Array[i].Substring(0, 6) == "LA_6x6" && fileLoad_Array[i] != "LA_6x6_0.zip")
                        inAppFilesList[29] = inAppFilesList[29] + 500;
                }

                // on ne peut pas faire plus haut parce que le calcul des credits se fait sur les fichiers maxi
                inAppFilesList[10] = inAppFilesList[0] / 500;
                // Slots 10–19, 22, 23, 26, 27, 30 and 31 hold plain file counts, each the matching
                // 500-per-file slot divided by 500. For example, three EN 10x10 files give slot 1
                // = 1500 and slot 11 = 3.
                inAppFilesList[11] = inAppFilesList[1] / 500;
                inAppFilesList[12] = inAppFilesList[2] / 500;
                inAppFilesList[13] = inAppFilesList[3] / 500;
                inAppFilesList[14] = inAppFilesList[4] / 500;
                inAppFilesList[15] = inAppFilesList[5] / 500;
                inAppFilesList[16] = inAppFilesList[6] / 500;
                inAppFilesList[17] = inAppFilesList[7] / 500;
                inAppFilesList[18] = inAppFilesList[8] / 500;
                inAppFilesList[19] = inAppFilesList[9] / 500;
                inAppFilesList[22] = inAppFilesList[20] / 500;
                inAppFilesList[23] = inAppFilesList[21] / 500;
                inAppFilesList[26] = inAppFilesList[24] / 500;
                inAppFilesList[27] = inAppFilesList[25] / 500;
                inAppFilesList[30] = inAppFilesList[28] / 500;
                inAppFilesList[31] = inAppFilesList[29] / 500;

                // on ajoute au fur et à mesure les langues, une fois bien enregistrées
                // on recommence *500 pour faire le total des fichiers

                // iXWords
                localNumLabel_CasediXWords.Text = (inAppFilesList[0] + inAppFilesList[1] + inAppFilesList[2] + inAppFilesList[3] + inAppFilesList[4] + inAppFilesList[20] + inAppFilesList[24] + inAppFilesList[28]).ToString();
                // The Cased and Coded labels of one grid size show the same total. The iXWords and
                // 10x10 labels sum the 10x10 slots, the Perfect and 6x6 labels sum the 6x6 slots,
                // and each language label adds that language's two sizes.
                localNumLabel_CodediXWords.Text = (inAppFilesList[0] + inAppFilesList[1] + inAppFilesList[2] + inAppFilesList[3] + inAppFilesList[4] + inAppFilesList[20] + inAppFilesList[24] + inAppFilesList[28]).ToString();
                localNumLabel_CasedPerfect.Text = (inAppFilesList[5] + inAppFilesList[6] + inAppFilesList[7] + inAppFilesList[8] + inAppFilesList[9] + inAppFilesList[21] + inAppFilesList[25] + inAppFilesList[29]).ToString();
                localNumLabel_CodedPerfect.Text = (inAppFilesList[5] + inAppFilesList[6] + inAppFilesList[7] + inAppFilesList[8] + inAppFilesList[9] + inAppFilesList[21] + inAppFilesList[25] + inAppFilesList[29]).ToString();
                localNumLabel_Deutsch.Text = (inAppFilesList[0] + inAppFilesList[5]).ToString();
                localNumLabel_English.Text = (inAppFilesList[1] + inAppFilesList[6]).ToString();
                localNumLabel_French.Text = (inAppFilesList[2] + inAppFilesList[7]).ToString();
                localNumLabel_Italian.Text = (inAppFilesList[3] + inAppFilesList[8]).ToString();
                localNumLabel_Spanish.Text = (inAppFilesList[4] + inAppFilesList[9]).ToString();
                localNumLabel_Portuguese.Text = (inAppFilesList[20] + inAppFilesList[21]).ToString();
                localNumLabel_Dutch.Text = (inAppFilesList[24] + inAppFilesList[25]).ToString();
                localNumLabel_Latin.Text = (inAppFilesList[28] + inAppFilesList[29]).ToString();

                localNumLabel_10x10.Text = (inAppFilesList[0] + inAppFilesList[1] + inAppFilesList[2] + inAppFilesList[3] + inAppFilesList[4] + inAppFilesList[20] + inAppFilesList[24] + inAppFilesList[28]).ToString();
                localNumLabel_6x6.Text = (inAppFilesList[5] + inAppFilesList[6] + inAppFilesList[7] + inAppFilesList[8] + inAppFilesList[9] + inAppFilesList[21] + inAppFilesList[25] + inAppFilesList[29]).ToString();

                // normalement là, on en attend plus du gamestock
                string iXWordsGameStockRemoteData = await RestfulService.StockInventory(iXWordsServerUri, DevicePlatform(), PlatformVersion(), DeviceModel(), iXWordsGamerID, Gamer_Analytics());

                // A null reply or an empty first line leaves only the local labels updated; no
                // file is written and inventoryPass is not touched.
                if (iXWordsGameStockRemoteData != null)
                {
                    string[] gridsInventory = iXWordsGameStockRemoteData.Split('\n');

                    if (gridsInventory[0] != string.Empty)
                    {
                        // The reply must have at least 38 numeric lines, or indexing or int.Parse
                        // throws. Sixteen server fields, each lowered by one (for example "5"
                        // becomes "4"), are saved in this order: 15–19, 28, 32, 36, 21–25, 29, 33,
                        // 37.
                        string inventoryState = (int.Parse(gridsInventory[15]) - 1) + "\n" + (int.Parse(gridsInventory[16]) - 1) + "\n" + (int.Parse(gridsInventory[17]) - 1) + "\n" + (int.Parse(gridsInventory[18]) - 1) + "\n" + (int.Parse(gridsInventory[19]) - 1) + "\n" + (int.Parse(gridsInventory[28]) - 1) + "\n" + (int.Parse(gridsInventory[32]) - 1) + "\n" + (int.Parse(gridsInventory[36]) - 1) + "\n" + (int.Parse(gridsInventory[21]) - 1) + "\n" + (int.Parse(gridsInventory[22])-1) + "\n" + (int.Parse(gridsInventory[23]) - 1) + "\n" + (int.Parse(gridsInventory[24]) - 1) + "\n" + (int.Parse(gridsInventory[25]) - 1) + "\n" + (int.Parse(gridsInventory[29]) - 1) + "\n" + (int.Parse(gridsInventory[33]) - 1) + "\n" + (int.Parse(gridsInventory[37]) - 1);
                        
                        // OpenIfExists reuses the existing folder and file, and the new text then
                        // replaces the file's contents.
                        IFolder libraryFolder = await libraryDirectory.CreateFolderAsync("Preferences", CreationCollisionOption.OpenIfExists);
                        IFile libraryFile = await libraryFolder.CreateFileAsync("purchasable_inventory.txt", CreationCollisionOption.OpenIfExists);

                        libraryFile.WriteAllTextAsync(inventoryState);

                        // iXWords
                        remoteNumLabel_CasediXWords.Text = (int.Parse(gridsInventory[1]) - inAppFilesList[0] - inAppFilesList[1] - inAppFilesList[2] - inAppFilesList[3] - inAppFilesList[4] - inAppFilesList[20] - inAppFilesList[24] - inAppFilesList[28]).ToString();
                        // Each remote value is a server total minus the local 500-per-file slots.
                        // For example, English with [3]=2000 and [9]=1000, minus 1000 and 500 for
                        // two local 10x10 files and one 6x6 file, gives 1500.
                        remoteNumLabel_CodediXWords.Text = (int.Parse(gridsInventory[1]) - inAppFilesList[0] - inAppFilesList[1] - inAppFilesList[2] - inAppFilesList[3] - inAppFilesList[4] - inAppFilesList[20] - inAppFilesList[24] - inAppFilesList[28]).ToString();
                        remoteNumLabel_CasedPerfect.Text = (int.Parse(gridsInventory[7]) - inAppFilesList[5] - inAppFilesList[6] - inAppFilesList[7] - inAppFilesList[8] - inAppFilesList[9] - inAppFilesList[21] - inAppFilesList[25] - inAppFilesList[29]).ToString();
                        remoteNumLabel_CodedPerfect.Text = (int.Parse(gridsInventory[7]) - inAppFilesList[5] - inAppFilesList[6] - inAppFilesList[7] - inAppFilesList[8] - inAppFilesList[9] - inAppFilesList[21] - inAppFilesList[25] - inAppFilesList[29]).ToString();
                        remoteNumLabel_Deutsch.Text = (int.Parse(gridsInventory[2]) + int.Parse(gridsInventory[8]) - inAppFilesList[0] - inAppFilesList[5]).ToString();
                        remoteNumLabel_English.Text = (int.Parse(gridsInventory[3]) + int.Parse(gridsInventory[9]) - inAppFilesList[1] - inAppFilesList[6]).ToString();
                        remoteNumLabel_French.Text = (int.Parse(gridsInventory[4]) + int.Parse(gridsInventory[10]) - inAppFilesList[2] - inAppFilesList[7]).ToString();
                        remoteNumLabel_Italian.Text = (int.Parse(gridsInventory[5]) + int.Parse(gridsInventory[11]) - inAppFilesList[3] - inAppFilesList[8]).ToString();
                        remoteNumLabel_Spanish.Text = (int.Parse(gridsInventory[6]) + int.Parse(gridsInventory[12]) - inAppFilesList[4] - inAppFilesList[9]).ToString();
                        // For PT, NL and LA the server pairs are 26/27, 30/31 and 34/35.
                        remoteNumLabel_Portuguese.Text = (int.Parse(gridsInventory[26]) + int.Parse(gridsInventory[27]) - inAppFilesList[20] - inAppFilesList[21]).ToString();
                        remoteNumLabel_Dutch.Text = (int.Parse(gridsInventory[30]) + int.Parse(gridsInventory[31]) - inAppFilesList[24] - inAppFilesList[25]).ToString();
                        remoteNumLabel_Latin.Text = (int.Parse(gridsInventory[34]) + int.Parse(gridsInventory[35]) - inAppFilesList[28] - inAppFilesList[29]).ToString();

                        remoteNumLabel_10x10.Text = (int.Parse(gridsInventory[1]) - inAppFilesList[0] - inAppFilesList[1] - inAppFilesList[2] - inAppFilesList[3] - inAppFilesList[4] - inAppFilesList[20] - inAppFilesList[24] - inAppFilesList[28]).ToString();
                        remoteNumLabel_6x6.Text = (int.Parse(gridsInventory[7]) - inAppFilesList[5] - inAppFilesList[6] - inAppFilesList[7] - inAppFilesList[8] - inAppFilesList[9] - inAppFilesList[21] - inAppFilesList[25] - inAppFilesList[29]).ToString();

                        // credits
                        creditNumLabel_CasediXWords.Text = (int.Parse(gridsInventory[14]) - inAppFilesList[10] - inAppFilesList[11] - inAppFilesList[12] - inAppFilesList[13] - inAppFilesList[14] - inAppFilesList[22] - inAppFilesList[26] - inAppFilesList[30]).ToString();
                        // Each credit value is a server value minus the local file counts, not the
                        // 500-per-file totals: [14] for 10x10, [20] for 6x6, and per language
                        // 15–19 with 21–25, 28/29, 32/33 and 36/37.
                        creditNumLabel_CodediXWords.Text = (int.Parse(gridsInventory[14]) - inAppFilesList[10] - inAppFilesList[11] - inAppFilesList[12] - inAppFilesList[13] - inAppFilesList[14] - inAppFilesList[22] - inAppFilesList[26] - inAppFilesList[30]).ToString();
                        creditNumLabel_CasedPerfect.Text = (int.Parse(gridsInventory[20]) - inAppFilesList[15] - inAppFilesList[16] - inAppFilesList[17] - inAppFilesList[18] - inAppFilesList[19] - inAppFilesList[23] - inAppFilesList[27] - inAppFilesList[31]).ToString();
                        creditNumLabel_CodedPerfect.Text = (int.Parse(gridsInventory[20]) - inAppFilesList[15] - inAppFilesList[16] - inAppFilesList[17] - inAppFilesList[18] - inAppFilesList[19] - inAppFilesList[23] - inAppFilesList[27] - inAppFilesList[31]).ToString();
                        creditNumLabel_Deutsch.Text = (int.Parse(gridsInventory[15]) + int.Parse(gridsInventory[21]) - inAppFilesList[10] - inAppFilesList[15]).ToString();
                        creditNumLabel_English.Text = (int.Parse(gridsInventory[16]) + int.Parse(gridsInventory[22]) - inAppFilesList[11] - inAppFilesList[16]).ToString();
                        creditNumLabel_French.Text = (int.Parse(gridsInventory[17]) + int.Parse(gridsInventory[23]) - inAppFilesList[12] - inAppFilesList[17]).ToString();
                        creditNumLabel_Italian.Text = (int.Parse(gridsInventory[18]) + int.Parse(gridsInventory[24]) - inAppFilesList[13] - inAppFilesList[18]).ToString();
                        creditNumLabel_Spanish.Text = (int.Parse(gridsInventory[19]) + int.Parse(gridsInventory[25]) - inAppFilesList[14] - inAppFilesList[19]).ToString();
                        creditNumLabel_Portuguese.Text = (int.Parse(gridsInventory[28]) + int.Parse(gridsInventory[29]) - inAppFilesList[22] - inAppFilesList[23]).ToString();
                        creditNumLabel_Dutch.Text = (int.Parse(gridsInventory[32]) + int.Parse(gridsInventory[33]) - inAppFilesList[26] - inAppFilesList[27]).ToString();
                        creditNumLabel_Latin.Text = (int.Parse(gridsInventory[36]) + int.Parse(gridsInventory[37]) - inAppFilesList[30] - inAppFilesList[31]).ToString();
                        
                        creditNumLabel_10x10.Text = (int.Parse(gridsInventory[14]) - inAppFilesList[10] - inAppFilesList[11] - inAppFilesList[12] - inAppFilesList[13] - inAppFilesList[14] - inAppFilesList[22] - inAppFilesList[26] - inAppFilesList[30]).ToString();
                        creditNumLabel_6x6.Text = (int.Parse(gridsInventory[20]) - inAppFilesList[15] - inAppFilesList[16] - inAppFilesList[17] - inAppFilesList[18] - inAppFilesList[19] - inAppFilesList[23] - inAppFilesList[27] - inAppFilesList[31]).ToString();

                        // on fait une sauvegarde
                        inventoryState = localNumLabel_CasediXWords.Text + "\n" + localNumLabel_CodediXWords.Text + "\n" + localNumLabel_CasedPerfect.Text + "\n" + localNumLabel_CodedPerfect.Text + "\n" + 
                            localNumLabel_Deutsch.Text + "\n" + localNumLabel_English.Text + "\n" + localNumLabel_French.Text + "\n" + localNumLabel_Italian.Text + "\n" +  localNumLabel_Spanish.Text + "\n" + localNumLabel_10x10.Text + "\n" + localNumLabel_6x6.Text + "\n" +
                            remoteNumLabel_CasediXWords.Text + "\n" + remoteNumLabel_CodediXWords.Text + "\n" + remoteNumLabel_CasedPerfect.Text + "\n" + remoteNumLabel_CodedPerfect.Text + "\n" +
                            remoteNumLabel_Deutsch.Text + "\n" + remoteNumLabel_English.Text + "\n" + remoteNumLabel_French.Text + "\n" + remoteNumLabel_Italian.Text + "\n" + remoteNumLabel_Spanish.Text + "\n" + remoteNumLabel_10x10.Text + "\n" + remoteNumLabel_6x6.Text + "\n" +
                            creditNumLabel_CasediXWords.Text + "\n" + creditNumLabel_CodediXWords.Text + "\n" + creditNumLabel_CasedPerfect.Text + "\n" + creditNumLabel_CodedPerfect.Text + "\n" + 
                            creditNumLabel_Deutsch.Text + "\n" + creditNumLabel_English.Text + "\n" + creditNumLabel_French.Text + "\n" + creditNumLabel_Italian.Text + "\n" + creditNumLabel_Spanish.Text + "\n" + creditNumLabel_10x10.Text + "\n" + creditNumLabel_6x6.Text + "\n" +
                            localNumLabel_Portuguese.Text + "\n" + remoteNumLabel_Portuguese.Text + "\n" + creditNumLabel_Portuguese.Text + "\n" +
                            localNumLabel_Dutch.Text + "\n" + remoteNumLabel_Dutch.Text + "\n" + creditNumLabel_Dutch.Text + "\n" +
                            localNumLabel_Latin.Text + "\n" + remoteNumLabel_Latin.Text + "\n" + creditNumLabel_Latin.Text;

                        // games_inventory.txt gets 42 lines. They are 11 local, 11 remote and 11
                        // credit labels, each group ordered Cased iXWords, Coded iXWords, Cased
                        // Perfect, Coded Perfect, DE, EN, FR, IT, ES, 10x10, 6x6, followed by
                        // local/remote/credit triples for PT, NL and LA.
                        libraryFile = await libraryFolder.CreateFileAsync("games_inventory.txt", CreationCollisionOption.OpenIfExists);
                        libraryFile.WriteAllTextAsync(inventoryState);
                
                        // on change pour une cookie journalière
                        DateTime storeDateTime = (System.DateTime.Now).ToLocalTime();
                        // The day is saved as two-digit day, two-digit month and four-digit year,
                        // joined with dashes.
                        string dt_string = storeDateTime.ToString("dd-MM-yyyy");

                        libraryFile = await libraryFolder.CreateFileAsync("daily_inventory.txt", CreationCollisionOption.OpenIfExists);

                        libraryFile.WriteAllTextAsync(dt_string);
                    }
                }
            }
            else
            {
               // The flag is set only on this offline path.
               inventoryPass = true;
            }
        }

        async Task<string> ActivePlatformGet()
        {
            // Android and iOS set activePlatform; on any other platform the previous value is
            // returned unchanged.
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Device.Android:
                    activePlatform = "Android";
                    break;
                case Device.iOS:
                    activePlatform = "iOS";
                    break;
                default:
                    break;
            }

            // Task.Delay(0) completes at once, so the method returns without waiting.
            await Task.Delay(0);
            return activePlatform;
        }

        async Task ScDialogsActivator()
        {
            // Binding to IsBusy on this page shows the activity indicator only while the page is
            // busy.
            inAppInitialization_ActivityIndicator.BindingContext = this;
            inAppInitialization_ActivityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, "IsBusy");
            

            // Children appear top to bottom in the order they are added: indicator, message,
            // entry, picker, toast, then the button row.
            dialogBox_StackLayout.Children.Add(inAppInitialization_ActivityIndicator);


            dialogBox_StackLayout.Children.Add(dialogBox_Message);
            dialogBox_StackLayout.Children.Add(dialogBox_Entry);
            
            dialogBox_StackLayout.Children.Add(dialogBox_Picker);
            
            dialogBox_StackLayout.Children.Add(dialogBox_Toast);


            // dialogBox_StackLayout2 is the last child and holds every button pair, each added
            // Cancel then OK, except the Purchase/Subscription pair.
            dialogBox_StackLayout.Children.Add(dialogBox_StackLayout2);

            dialogBox_StackLayout2.Children.Add(dialogBox_RateThisApp_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_RateThisApp_OK_Button);

            dialogBox_StackLayout2.Children.Add(dialogBox_ChooseSet_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_ChooseSet_OK_Button);
            
            dialogBox_StackLayout2.Children.Add(dialogBox_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_OK_Button);

            dialogBox_StackLayout2.Children.Add(dialogBox_InAppUpdate_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_InAppUpdate_OK_Button);

            dialogBox_StackLayout2.Children.Add(dialogBox_ResetScores_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_ResetScores_OK_Button);

            dialogBox_StackLayout2.Children.Add(dialogBox_GetMoreGames_Cancel_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_GetMoreGames_OK_Button);

            dialogBox_StackLayout2.Children.Add(dialogBox_PurchaseOrSubscription_Purchase_Button);
            dialogBox_StackLayout2.Children.Add(dialogBox_PurchaseOrSubscription_Subscription_Button);


            await Task.Delay(0);
        }
    }
}
