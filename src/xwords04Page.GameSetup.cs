/*
 * Prepares the main page on first launch by writing default data files, and re-lays out the page
 * when the device rotates. EnsureGameSetup checks each file with fileService.FileExists and writes
 * it with SaveFile only when it is missing, so files that already exist are left untouched. The
 * game language is picked from the first two letters of the current culture name. The shared field
 * data_populate is reused as a text buffer for several of these files. The preferences defaults
 * are read from the page's current fields and slider controls at the moment the method runs.
 */
using System;
using System.IO.Compression;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using PCLCrypto;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Xamarin.Forms.Internals;
using Xamarin.Forms.StyleSheets;
using Plugin.InAppBilling;

namespace xwords04
{
	public partial class xwords04Page : ContentPage
	{
		//
		//MISC More-or-less GLOBAL Defs
		//
		protected static string iXWordsServerUri = Environment.GetEnvironmentVariable("XWORDS_SERVER_URI") ?? "https://www.puzzlehost.example/cgi-bin/xwords.lc";

    /// <summary>
    /// Gives the page an empty StackLayout as its content.
    /// </summary>
    private void InitializeComponent()
    {
      Content = new StackLayout();
    }

    /// <summary>
    /// The handler is async void, so whatever raised the event does not wait for the re-layout to
    /// finish, and that caller cannot catch an exception thrown by ScreenDeviceOrientation.
    /// </summary>
    private async void OnDeviceOrientationChanged(object sender, EventArgs e)
    {
      //whenever the device changes 'orientations', fix it up
      await ScreenDeviceOrientation();
    }

    //
    //MISC/GENERAL Methods
    //

    async Task EnsureGameSetup(object sender, EventArgs e)
    {
      //if there is NO active game setup, create one based on defaults
      if (!fileService.FileExists("game_active.txt"))
      {
        //default the language initially:
        //system language = English
        if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "en")
        {
          // The culture name is cut to its first two characters and compared in turn; for example,
          // "it-IT" gives "it" and selects Italian, while "en-GB" and "en-US" both give "en".
          gameLanguageSelected = "English";
        }
        //system language = Italian
        else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "it")
        {
          gameLanguageSelected = "Italian";
        }
        //system language = German
        else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "de")
        {
          // The stored value for German is "Deutsch", unlike the English names used for the other
          // languages, so anything reading game_active.txt must match this exact spelling.
          gameLanguageSelected = "Deutsch";
        }
        //system language = French
        else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "fr")
        {
          gameLanguageSelected = "French";
        }
        //system language = Spanish
        else if (localizationService.GetCurrentCultureInfo().ToString().Substring(0, 2) == "es")
        {
          gameLanguageSelected = "Spanish";
        }
        //default language = English
        else
        {
          // Any other prefix, such as "pt" or "nl", falls back to English.
          gameLanguageSelected = "English";
        }

        // Writes three lines: game type, language and board size. Only the language is set in this
        // method; the type and size are whatever gameTypeSelected and gameSizeSelected currently
        // hold.
        await SaveFile("game_active.txt", gameTypeSelected + "\n"
                                          +gameLanguageSelected + "\n"
                                          +gameSizeSelected);
      }

      //establish the default data structures:
      //local scores
      //casediXWordsLocalScores
      if (!fileService.FileExists("CasediXWords".ToLower() + "_scores.txt"))
      {
        // Each row reads rank,name,score,time, and the 15 rows run from highest score with
        // shortest time down to lowest score with longest time. The same seed table is reused for
        // each of the four score files below.
        data_populate = "1,Mary,8243,4:43" + "\n" +
                        "2,Pete,8064,4:51" + "\n" +
                        "3,Joan,7782,4:57" + "\n" +
                        "4,Vincent,7364,5:03" + "\n" +
                        "5,Morgane,6364,5:43" + "\n" +
                        "6,Ronald,6132,5:55" + "\n" +
                        "7,Esteban,6003,5:59" + "\n" +
                        "8,Marc,5962,6:03" + "\n" +
                        "9,Ivan,5471,6:26" + "\n" +
                        "10,Gene,5159,6:36" + "\n" +
                        "11,Valtery,4632,6:47" + "\n" +
                        "12,Pablo,3592,6:51" + "\n" +
                        "13,Anna,3324,7:03" + "\n" +
                        "14,Joe,2669,7:12" + "\n" +
                        "15,Maryse,1361,7:27";
        // ToLower makes the file name "casedixwords_scores.txt"; later lookups have to use the
        // same lowercased name to find it.
        await SaveFile("CasediXWords".ToLower() + "_scores.txt", data_populate);
      }
      //codediXWordsLocalScores
      if (!fileService.FileExists("CodediXWords".ToLower() + "_scores.txt"))
      {
        // The check is made per file, so if only one mode's score file is missing, just that file
        // is recreated with the seed table.
        data_populate = "1,Mary,8243,4:43" + "\n" +
                        "2,Pete,8064,4:51" + "\n" +
                        "3,Joan,7782,4:57" + "\n" +
                        "4,Vincent,7364,5:03" + "\n" +
                        "5,Morgane,6364,5:43" + "\n" +
                        "6,Ronald,6132,5:55" + "\n" +
                        "7,Esteban,6003,5:59" + "\n" +
                        "8,Marc,5962,6:03" + "\n" +
                        "9,Ivan,5471,6:26" + "\n" +
                        "10,Gene,5159,6:36" + "\n" +
                        "11,Valtery,4632,6:47" + "\n" +
                        "12,Pablo,3592,6:51" + "\n" +
                        "13,Anna,3324,7:03" + "\n" +
                        "14,Joe,2669,7:12" + "\n" +
                        "15,Maryse,1361,7:27";
        await SaveFile("CodediXWords".ToLower() + "_scores.txt", data_populate);
      }
      //casedPerfectsLocalScores
      if (!fileService.FileExists("CasedPerfects".ToLower() + "_scores.txt"))
      {
        // The seed table is the same as the other modes'.
        data_populate = "1,Mary,8243,4:43" + "\n" +
                        "2,Pete,8064,4:51" + "\n" +
                        "3,Joan,7782,4:57" + "\n" +
                        "4,Vincent,7364,5:03" + "\n" +
                        "5,Morgane,6364,5:43" + "\n" +
                        "6,Ronald,6132,5:55" + "\n" +
                        "7,Esteban,6003,5:59" + "\n" +
                        "8,Marc,5962,6:03" + "\n" +
                        "9,Ivan,5471,6:26" + "\n" +
                        "10,Gene,5159,6:36" + "\n" +
                        "11,Valtery,4632,6:47" + "\n" +
                        "12,Pablo,3592,6:51" + "\n" +
                        "13,Anna,3324,7:03" + "\n" +
                        "14,Joe,2669,7:12" + "\n" +
                        "15,Maryse,1361,7:27";
        await SaveFile("CasedPerfects".ToLower() + "_scores.txt", data_populate);
      }
      //codedPerfectsLocalScores
      if (!fileService.FileExists("CodedPerfects".ToLower() + "_scores.txt"))
      {
        // This is the fourth and last score file, using the same seed table.
        data_populate = "1,Mary,8243,4:43" + "\n" +
                        "2,Pete,8064,4:51" + "\n" +
                        "3,Joan,7782,4:57" + "\n" +
                        "4,Vincent,7364,5:03" + "\n" +
                        "5,Morgane,6364,5:43" + "\n" +
                        "6,Ronald,6132,5:55" + "\n" +
                        "7,Esteban,6003,5:59" + "\n" +
                        "8,Marc,5962,6:03" + "\n" +
                        "9,Ivan,5471,6:26" + "\n" +
                        "10,Gene,5159,6:36" + "\n" +
                        "11,Valtery,4632,6:47" + "\n" +
                        "12,Pablo,3592,6:51" + "\n" +
                        "13,Anna,3324,7:03" + "\n" +
                        "14,Joe,2669,7:12" + "\n" +
                        "15,Maryse,1361,7:27";
        await SaveFile("CodedPerfects".ToLower() + "_scores.txt", data_populate);
      }
      // The seven zero counters are built once, before any of the checks, and the same text is
      // written to each of the four stack files that is missing. The line order follows the labels
      // alongside the values, and the seventh value has no label.
      data_populate = "0" + "\n" + //wins
                      "0" + "\n" + //losses
                      "0" + "\n" + //draws
                      "0" + "\n" + //winstandingcurrent
                      "0" + "\n" + //winstandingbest
                      "0" + "\n" + //losestandingworst
                      "0";
      //casediXWordsLocalWinnAndLosingStack
      if (!fileService.FileExists("CasediXWords".ToLower() + "_winnandlosingstack.txt"))
      {
        // This writes "casedixwords_winnandlosingstack.txt", only if it does not already exist.
        await SaveFile("CasediXWords".ToLower() + "_winnandlosingstack.txt", data_populate);
      }
      //codediXWordsLocalWinnAndLosingStack
      if (!fileService.FileExists("CodediXWords".ToLower() + "_winnandlosingstack.txt"))
      {
        // The codedixwords stack file gets the same seven zeros.
        await SaveFile("CodediXWords".ToLower() + "_winnandlosingstack.txt", data_populate);
      }
      //casedPerfectsLocalWinnAndLosingStack
      if (!fileService.FileExists("CasedPerfects".ToLower() + "_winnandlosingstack.txt"))
      {
        // The casedperfects stack file gets the same seven zeros.
        await SaveFile("CasedPerfects".ToLower() + "_winnandlosingstack.txt", data_populate);
      }
      //codedPerfectsLocalWinnAndLosingStack
      if (!fileService.FileExists("CodedPerfects".ToLower() + "_winnandlosingstack.txt"))
      {
        // The codedperfects stack file gets the same seven zeros.
        await SaveFile("CodedPerfects".ToLower() + "_winnandlosingstack.txt", data_populate);
      }

      //preferences
      if (!fileService.FileExists("preferences.txt"))
      {
        // There is one value per line, 40 lines in all: five settings for each of the four modes,
        // plus five keyboard settings for each coded mode (30 lines), then eight slider volumes,
        // loadableSets and nickName. Any reader must use these exact line positions. Each slider
        // control must already exist when this runs, or reading its Value throws.
        data_populate = casediXWordsTimer + "\n" +
                        casediXWordsMatchingWordsHelper + "\n" +
                        casediXWordsRulesHelper + "\n" +
                        casediXWordsSoundEffects + "\n" +
                        casediXWordsBgAudio + "\n" +
                        codediXWordsTimer + "\n" +
                        codediXWordsMatchingWordsHelper + "\n" +
                        codediXWordsRulesHelper + "\n" +
                        codediXWordsSoundEffects + "\n" +
                        codediXWordsBgAudio + "\n" +
                        codedxwordsrandkeyboard + "\n" +
                        codedxwordsletterweightkeyboard + "\n" +
                        codedxwordsalphakeyboard + "\n" +
                        codedxwordsqwertykeyboard + "\n" +
                        codedxwordsazertykeyboard + "\n" +
                        casedPerfectsTimer + "\n" +
                        casedPerfectsMatchingWordsHelper + "\n" +
                        casedPerfectsRulesHelper + "\n" +
                        casedPerfectsSoundEffects + "\n" +
                        casedPerfectsBgAudio + "\n" +
                        codedPerfectsTimer + "\n" +
                        codedPerfectsMatchingWordsHelper + "\n" +
                        codedPerfectsRulesHelper + "\n" +
                        codedPerfectsSoundEffects + "\n" +
                        codedPerfectsBgAudio + "\n" +
                        codedperfectsrandkeyboard + "\n" +
                        codedperfectsletterweightkeyboard + "\n" +
                        codedperfectsalphakeyboard + "\n" +
                        codedperfectsqwertykeyboard + "\n" +
                        codedperfectsazertykeyboard + "\n" +
                        casediXWordsSoundEffectsVolume_Slider.Value + "\n" +
                        casediXWordsBgAudioVolume_Slider.Value + "\n" +
                        codediXWordsSoundEffectsVolume_Slider.Value + "\n" +
                        codediXWordsBgAudioVolume_Slider.Value + "\n" +
                        casedPerfectsSoundEffectsVolume_Slider.Value + "\n" +
                        casedPerfectsBgAudioVolume_Slider.Value + "\n" +
                        codedPerfectsSoundEffectsVolume_Slider.Value + "\n" +
                        codedPerfectsBgAudioVolume_Slider.Value + "\n" +
                        loadableSets + "\n" +
                        nickName;
        // These defaults are written only once. Later changes to the fields have no effect here
        // once preferences.txt exists.
        await SaveFile("preferences.txt", data_populate);
      }

      //games available (stock)
      if (!fileService.FileExists("games_stock.txt"))
      {
        // This lists the stock puzzle archives as language code, board size and a trailing digit,
        // two sizes per language. Unlike the other files here, the last entry ends with "\n", so
        // the file ends with a newline.
        await SaveFile("games_stock.txt", "DE_6x6_1.zip" + "\n" +
                                            "DE_10x10_1.zip" + "\n" +
                                            "EN_6x6_1.zip" + "\n" +
                                            "EN_10x10_1.zip" + "\n" +
                                            "ES_6x6_1.zip" + "\n" +
                                            "ES_10x10_1.zip" + "\n" +
                                            "FR_6x6_1.zip" + "\n" +
                                            "FR_10x10_1.zip" + "\n" +
                                            "IT_6x6_1.zip" + "\n" +
                                            "IT_10x10_1.zip" + "\n" +
                                            "PT_6x6_0.zip" + "\n" +
                                            "PT_10x10_0.zip" + "\n" +
                                            "NL_6x6_0.zip" + "\n" +
                                            "NL_10x10_0.zip" + "\n" +
                                            "LA_6x6_0.zip" + "\n" +
                                            "LA_10x10_0.zip" + "\n"
                                         );
      }

      //last games played
      if (!fileService.FileExists("games_played.txt"))
      {
        // games_played.txt is created empty, so code that reads it can rely on the file existing
        // even before any game has been played.
        await SaveFile("games_played.txt", String.Empty);
      }
    }

  }
}
