/*
 * Loads and saves the gamer's per-device text files: the gamer ID, the active game choice, the
 * 40-line preferences file, and, for each game type, a score table and a win/losing streak file.
 * Every loader reads through fileService into the shared fileLoad and fileLoaded fields, splits on
 * '\n' and picks values by line position. The score, streak and preference writers each build one
 * newline-joined string in data_populate and hand it to SaveFile. Gamer_Games_Prefs_Load must run
 * before the score and streak methods, because the lowercased gameTypeSelected names their files:
 * "CasediXWords" gives "casedixwords_scores.txt".
 */
using System;
using System.Text;

using System.Net.Http;
using System.Threading.Tasks;

using Xamarin.Forms;
using Plugin.DeviceInfo;
using PCLCrypto;
using Plugin.InAppBilling;
using Plugin.Connectivity;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Reuses the ID in gamer_ID.txt, taking only its first line. On first run it generates an
        /// ID and saves it before going on. The salt fields are set after that branch because salt2
        /// is the UTF-8 bytes of the ID, so the ID must already hold its final value.
        /// </summary>
        public async System.Threading.Tasks.Task Gamer_ID_Load()
        {
            if (fileService.FileExists("gamer_ID.txt"))
            {
                fileLoad = await fileService.LoadTextAsync("gamer_ID.txt");
                fileLoaded = fileLoad.Split('\n');
                iXWordsGamerID = fileLoaded[0];
            }
            else
            { iXWordsGamerID = Generate_xwords_gamer_ID(); await SaveFile("gamer_ID.txt", iXWordsGamerID); }

            //=Pass1= 
            pass0 = "PASSWORD_PLACEHOLDER";
            //=Pass2= 
            salt1 = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            salt2 = Encoding.UTF8.GetBytes(iXWordsGamerID);
        }

        /// <summary>
        /// Device facts come from the DeviceInfo plugin's current instance; Platform is an enum, so
        /// it is turned into its name here.
        /// </summary>
        static string DevicePlatform()
        {
            return CrossDeviceInfo.Current.Platform.ToString();
        }

        static string PlatformVersion()
        {
            return CrossDeviceInfo.Current.Version;
        }

        static string DeviceModel()
        {
            return CrossDeviceInfo.Current.Model;
        }

        static string Gamer_Analytics()
        {
            return "ToDo!";
        }

        /// <summary>
        /// Rewrites the active game type's score table in place. Each row is
        /// "rank,name,score,time", and the new score is spliced in at the first row whose score
        /// (column 2) it meets or beats. The output has exactly as many rows as the input, so the
        /// table never grows, and a score that beats no row leaves every row as it was.
        /// </summary>
        async Task Gamer_Scores_Update(string playScoreTxt, string timePlayedTxt)
        {
            fileLoad = await fileService.LoadTextAsync(gameTypeSelected.ToLower() + "_scores.txt");
            fileLoaded = fileLoad.Split('\n');
            data_populate = string.Empty; bool rankFound = false;
            for(i = 0; i < fileLoaded.Length; i++)
            {
                // Check each existing score before termination.
                rowItems = fileLoaded[i].Split(',');
                // The table is kept in descending score order, and a tie places the new score
                // above the existing equal one. Example: rows 90, 70, 50 with a new 70 give 90,
                // new 70, old 70, and the old 50 row drops off.
                // A score that is no number (the type's timer is off) takes no rank.
                if (rankFound == false && !(int.TryParse(playScoreTxt, out int playScoreNum) && playScoreNum >= int.Parse(rowItems[2])))
                {
                    data_populate += fileLoaded[i] + '\n';
                }
                else if (rankFound == true)
                {
                    // Once the new row is in, each later slot takes the row before it, so rows
                    // shift down by one and the last input row falls out; the shifted rows keep
                    // their old rank fields as written.
                    data_populate += fileLoaded[i - 1] + '\n';
                }
                else if (int.Parse(playScoreTxt) >= int.Parse(rowItems[2]))
                {
                    // Rank is the 1-based slot, so meeting the first row (i = 0) writes rank 1.
                    data_populate += (i + 1) + "," + nickName + "," + playScoreTxt + ","
                                   + timePlayedTxt + '\n';
                    rankFound = true;
                }
            }

            rankFound = false;
            // Trim drops the '\n' left after the last row, so a later Split yields no empty
            // trailing row.
            await SaveFile(gameTypeSelected.ToLower() + "_scores.txt", data_populate.Trim());
        }

        /// <summary>
        /// The streak file holds seven lines: current win streak, best win streak, current losing
        /// streak, worst losing streak, total wins, total losses and last score, and only the first
        /// six are read back. On "CurrentWinStack" a positive plusOrMinus counts a win and any
        /// other value counts a loss; "CurrentLosingStack" always counts a loss. Example:
        /// 2,5,0,3,10,4 after a win becomes 3,5,0,3,11,4, and after a loss it becomes 0,5,1,3,10,5.
        /// </summary>
        async Task Gamer_WinAndLosingStack_Update(string targetedStack, int plusOrMinus, string playScoreTxt)
        {
            fileLoad = await fileService.LoadTextAsync(gameTypeSelected.ToLower() + "_winnandlosingstack.txt");
            fileLoaded = fileLoad.Split('\n');
            currentWinStack = int.Parse(fileLoaded[0]);
            bestWinStack = int.Parse(fileLoaded[1]);
            currentLosingStack = int.Parse(fileLoaded[2]);
            worstLosingStack = int.Parse(fileLoaded[3]);
            globalWinStack = int.Parse(fileLoaded[4]);
            globalLosingStack = int.Parse(fileLoaded[5]);
            if (targetedStack == "CurrentWinStack")
            {
                if (plusOrMinus > 0)
                {
                    currentWinStack++; globalWinStack++;
                    if (currentWinStack > bestWinStack)
                    { bestWinStack = currentWinStack; }
                    // A win ends the losing streak, just as a loss below ends the win streak.
                    currentLosingStack = 0;
                }
                else
                {
                    currentLosingStack++; globalLosingStack++;
                    if (currentLosingStack > worstLosingStack)
                    { worstLosingStack = currentLosingStack; }
                    currentWinStack = 0;
                }
            }
            else if (targetedStack == "CurrentLosingStack")
            { currentLosingStack++; globalLosingStack++;
                if (currentLosingStack > worstLosingStack)
                { worstLosingStack = currentLosingStack; }
                currentWinStack = 0;
            }
            // Any other targetedStack leaves the counts as read but still rewrites the file. A
            // score that is not a number stores 0, since TryParse writes 0 on failure.
            int.TryParse(playScoreTxt, out lastScorePlayed);
            data_populate = currentWinStack + "\n" + bestWinStack + "\n" + currentLosingStack + "\n" + worstLosingStack + "\n" + globalWinStack
                          + "\n" + globalLosingStack + "\n" + lastScorePlayed;
            await SaveFile(gameTypeSelected.ToLower() + "_winnandlosingstack.txt", data_populate);
        }

        /// <summary>
        /// game_active.txt holds the game type, language and size, one per line, in that order.
        /// </summary>
        async Task Gamer_Games_Prefs_Load()
        {
            fileLoad = await fileService.LoadTextAsync("game_active.txt");
            fileLoaded = fileLoad.Split('\n');
            gameTypeSelected = fileLoaded[0];
            gameLanguageSelected = fileLoaded[1];
            gameSizeSelected = fileLoaded[2];
        }

        /// <summary>
        /// Reads preferences.txt by fixed index, so the order must match Gamer_Prefs_Update
        /// exactly. Indexes 0 to 29 are booleans in groups of five: the options for each game type,
        /// plus keyboard choices for the two coded types. Indexes 30 to 37 are slider volumes in
        /// pairs per game type, 38 is loadableSets and 39 is the nickname. A new setting must go at
        /// the same position in both methods.
        /// </summary>
        async Task Gamer_Prefs_Load()
        {
            fileLoad = await fileService.LoadTextAsync("preferences.txt");
            fileLoaded = fileLoad.Split('\n');

            // The flags round-trip because Convert.ToBoolean accepts the "True" and "False" text
            // that bool.ToString writes.
            casediXWordsTimer = Convert.ToBoolean(fileLoaded[0]);
            casediXWordsMatchingWordsHelper = Convert.ToBoolean(fileLoaded[1]);
            casediXWordsRulesHelper = Convert.ToBoolean(fileLoaded[2]);
            casediXWordsSoundEffects = Convert.ToBoolean(fileLoaded[3]);
            casediXWordsBgAudio = Convert.ToBoolean(fileLoaded[4]);

            codediXWordsTimer = Convert.ToBoolean(fileLoaded[5]);
            codediXWordsMatchingWordsHelper = Convert.ToBoolean(fileLoaded[6]);
            codediXWordsRulesHelper = Convert.ToBoolean(fileLoaded[7]);
            codediXWordsSoundEffects = Convert.ToBoolean(fileLoaded[8]);
            codediXWordsBgAudio = Convert.ToBoolean(fileLoaded[9]);

            codedxwordsrandkeyboard = Convert.ToBoolean(fileLoaded[10]);
            codedxwordsletterweightkeyboard = Convert.ToBoolean(fileLoaded[11]);
            codedxwordsalphakeyboard = Convert.ToBoolean(fileLoaded[12]);
            codedxwordsqwertykeyboard = Convert.ToBoolean(fileLoaded[13]);
            codedxwordsazertykeyboard = Convert.ToBoolean(fileLoaded[14]);

            casedPerfectsTimer = Convert.ToBoolean(fileLoaded[15]);
            casedPerfectsMatchingWordsHelper = Convert.ToBoolean(fileLoaded[16]);
            casedPerfectsRulesHelper = Convert.ToBoolean(fileLoaded[17]);
            casedPerfectsSoundEffects = Convert.ToBoolean(fileLoaded[18]);
            casedPerfectsBgAudio = Convert.ToBoolean(fileLoaded[19]);

            codedPerfectsTimer = Convert.ToBoolean(fileLoaded[20]);
            codedPerfectsMatchingWordsHelper = Convert.ToBoolean(fileLoaded[21]);
            codedPerfectsRulesHelper = Convert.ToBoolean(fileLoaded[22]);
            codedPerfectsSoundEffects = Convert.ToBoolean(fileLoaded[23]);
            codedPerfectsBgAudio = Convert.ToBoolean(fileLoaded[24]);

            codedperfectsrandkeyboard = Convert.ToBoolean(fileLoaded[25]);
            codedperfectsletterweightkeyboard = Convert.ToBoolean(fileLoaded[26]);
            codedperfectsalphakeyboard = Convert.ToBoolean(fileLoaded[27]);
            codedperfectsqwertykeyboard = Convert.ToBoolean(fileLoaded[28]);
            codedperfectsazertykeyboard = Convert.ToBoolean(fileLoaded[29]);

            // Volumes go straight into the slider controls, and Gamer_Prefs_Update reads them back
            // from the same controls, so the sliders themselves hold the stored values.
            casediXWordsSoundEffectsVolume_Slider.Value = Convert.ToDouble(fileLoaded[30]);
            casediXWordsBgAudioVolume_Slider.Value = Convert.ToDouble(fileLoaded[31]);

            codediXWordsSoundEffectsVolume_Slider.Value = Convert.ToDouble(fileLoaded[32]);
            codediXWordsBgAudioVolume_Slider.Value = Convert.ToDouble(fileLoaded[33]);

            casedPerfectsSoundEffectsVolume_Slider.Value = Convert.ToDouble(fileLoaded[34]);
            casedPerfectsBgAudioVolume_Slider.Value = Convert.ToDouble(fileLoaded[35]);

            codedPerfectsSoundEffectsVolume_Slider.Value = Convert.ToDouble(fileLoaded[36]);
            codedPerfectsBgAudioVolume_Slider.Value = Convert.ToDouble(fileLoaded[37]);

            loadableSets = int.Parse(fileLoaded[38]);

            // The nickname is taken as the whole last line, matching the writer, which puts no
            // newline after it.
            nickName = fileLoaded[39];
        }

        async Task Gamer_Prefs_Update()
        {
            // Writes the 40 values in the order Gamer_Prefs_Load reads them, with no trailing
            // newline after the nickname.
            data_populate = casediXWordsTimer.ToString() + "\n" + casediXWordsMatchingWordsHelper.ToString() + "\n" + casediXWordsRulesHelper.ToString() + "\n" + casediXWordsSoundEffects.ToString() + "\n" + casediXWordsBgAudio.ToString() + "\n"
                          + codediXWordsTimer.ToString() + "\n" + codediXWordsMatchingWordsHelper.ToString() + "\n" + codediXWordsRulesHelper.ToString() + "\n" + codediXWordsSoundEffects.ToString() + "\n" + codediXWordsBgAudio.ToString() + "\n"
                          + codedxwordsrandkeyboard.ToString() + "\n" + codedxwordsletterweightkeyboard.ToString() + "\n" + codedxwordsalphakeyboard.ToString() + "\n" + codedxwordsqwertykeyboard.ToString() + "\n" + codedxwordsazertykeyboard.ToString() + "\n"
                          + casedPerfectsTimer.ToString() + "\n" + casedPerfectsMatchingWordsHelper.ToString() + "\n" + casedPerfectsRulesHelper.ToString() + "\n" + casedPerfectsSoundEffects.ToString() + "\n" + casedPerfectsBgAudio.ToString() + "\n"
                          + codedPerfectsTimer.ToString() + "\n" + codedPerfectsMatchingWordsHelper.ToString() + "\n" + codedPerfectsRulesHelper.ToString() + "\n" + codedPerfectsSoundEffects.ToString() + "\n" + codedPerfectsBgAudio.ToString() + "\n"
                          + codedperfectsrandkeyboard.ToString() + "\n" + codedperfectsletterweightkeyboard.ToString() + "\n" + codedperfectsalphakeyboard.ToString() + "\n" + codedperfectsqwertykeyboard.ToString() + "\n" + codedperfectsazertykeyboard.ToString() + "\n"
                          + casediXWordsSoundEffectsVolume_Slider.Value.ToString() + "\n" + casediXWordsBgAudioVolume_Slider.Value.ToString() + "\n"
                          + codediXWordsSoundEffectsVolume_Slider.Value.ToString() + "\n" + codediXWordsBgAudioVolume_Slider.Value.ToString() + "\n"
                          + casedPerfectsSoundEffectsVolume_Slider.Value.ToString() + "\n" + casedPerfectsBgAudioVolume_Slider.Value.ToString() + "\n"
                          + codedPerfectsSoundEffectsVolume_Slider.Value.ToString() + "\n" + codedPerfectsBgAudioVolume_Slider.Value.ToString() + "\n"
                          + loadableSets.ToString() + "\n" + nickName;
            await SaveFile("preferences.txt", data_populate);
        }

        /// <summary>
        /// Saving goes through the platform ISaveAndLoad service from DependencyService, while the
        /// loaders here read through fileService.
        /// </summary>
        async Task SaveFile(string filename, string text)
        { await DependencyService.Get<ISaveAndLoad>().SaveTextAsync(filename, text); }

        /// <summary>
        /// Reports the named screen to the platform's Firebase analytics service from
        /// DependencyService.
        /// </summary>
        void fireBaseAnalyticsSend(string activeScreen)
        {  DependencyService.Get<IFirebaseAnalytics>().Track_App_Page(activeScreen); }

        async Task ResetScoresAndWinStacksProcedure()
        { await ScDialogs("ResetScoresAndWinStacks", string.Empty, 0); }

        /// <summary>
        /// Builds the scores label from the game type's name, followed by " - " and its
        /// matching-words helper text when that helper is on. It also sets scoresScreenAccess to
        /// that type's timer flag. An unknown game type returns an empty string and leaves
        /// scoresScreenAccess as it was.
        /// </summary>
        async Task<string> Scores2_Label_activeRulesSet()
        {
            string activeRules = string.Empty;
            if (gameTypeSelected == "CasediXWords")
            {
                activeRules += xwords04.Resx.AppResources.Cased;
                if (casediXWordsMatchingWordsHelper) { activeRules += " - " + xwords04.Resx.AppResources.CasediXWordsMatchingWordsHelper; }
                if (casediXWordsTimer) { scoresScreenAccess = true; }
                else { scoresScreenAccess = false; }
            }
            else if (gameTypeSelected == "CodediXWords")
            {
                activeRules += xwords04.Resx.AppResources.Coded;
                if (codediXWordsMatchingWordsHelper) { activeRules += " - " + xwords04.Resx.AppResources.CodediXWordsMatchingWordsHelper; }
                if (codediXWordsTimer) { scoresScreenAccess = true; }
                else { scoresScreenAccess = false; }
            }
            else if (gameTypeSelected == "CasedPerfects")
            {
                activeRules += xwords04.Resx.AppResources.CasedPerfect;
                if (casedPerfectsMatchingWordsHelper) { activeRules += " - " + xwords04.Resx.AppResources.CasedPerfectsMatchingWordsHelper; }
                if (casedPerfectsTimer) { scoresScreenAccess = true; }
                else { scoresScreenAccess = false; }
            }
            else if (gameTypeSelected == "CodedPerfects")
            {
		        activeRules += xwords04.Resx.AppResources.CodedPerfect;
                if (codedPerfectsMatchingWordsHelper) { activeRules += " - " + xwords04.Resx.AppResources.CodedPerfectsMatchingWordsHelper; }
                if (codedPerfectsTimer) { scoresScreenAccess = true; }
                else { scoresScreenAccess = false; }
            }
            // Gives the async method an await; Task.Delay(0) returns an already completed task, so
            // the method finishes synchronously.
            await Task.Delay(0);
            return activeRules;
        }

        /// <summary>
        /// Shows the rate prompt on iOS only below 10.3 and on Android every time; any other
        /// platform gets nothing. activePlatform must match "iOS" or "Android" exactly.
        /// </summary>
        async Task RateThisAppIniter()
        {
            // The version is compared as a whole: 10.2 and 9.3 show the prompt, 10.3 does not.
            if (activePlatform == "iOS"
                && CrossDeviceInfo.Current.VersionNumber < new Version(10, 3))
            { await ScDialogs("RateThisiOSApp", string.Empty, 0); }
            else if (activePlatform == "Android")
            { await ScDialogs("RateThisAndroidApp", string.Empty, 0); }
        }
    }

}
