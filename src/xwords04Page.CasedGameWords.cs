/*
 * Builds the tappable word list for the cased game modes and handles placing words into the
 * crossword grid and taking them out again. CasedGameWords turns the horizontal rows into columns,
 * splits both into words, and sorts the words. It lays them out column by column, with a length
 * header before each new word length. Each word gets a white label and a hidden gray strike label
 * in the same cell. Tapping the word writes its letters into the target cells, scores them and
 * checks the whole grid against gridNew; tapping the strike label undoes that placement from a
 * per-word record of the cells written. Colours double as state: black text marks placed letters,
 * yellow timer text marks a finished game, and LetterHelpReset hides every letter in grid1.
 */
using System;
using System.Linq;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Collections.Generic;
using System.Threading.Tasks;

using Audio;

using Plugin.DeviceInfo;

using Plugin.InAppBilling;

using Plugin.Connectivity;

using PCLStorage;

using System.Net.Http;

using System.IO.Compression;



namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {

		#region CasedGameWordsList
		/// <summary>
		/// Rebuilds the word list from scratch, so it can be called again for a new grid; it reuses
		/// the page's shared counters i, j, k, c and l, which any caller should treat as
		/// overwritten.
		/// </summary>
		void CasedGameWords()
        {
			// Enumerable.Reverse buffers a copy, so removing items inside the loop does not
			// disturb the sequence being enumerated.
			foreach (Label c in casedGamesTapableWordsList_Grid.Children.Reverse()){casedGamesTapableWordsList_Grid.Children.Remove(c);}
			foreach (ColumnDefinition d in casedGamesTapableWordsList_Grid.ColumnDefinitions.Reverse()){casedGamesTapableWordsList_Grid.ColumnDefinitions.Remove(d);}
			foreach (RowDefinition e in casedGamesTapableWordsList_Grid.RowDefinitions.Reverse()){casedGamesTapableWordsList_Grid.RowDefinitions.Remove(e);}
			// Transposes the grid into vertical_words, one column per line. The row stride is 7
			// characters in CasedPerfects and 11 otherwise, so for column 0 in CasedPerfects j =
			// 0, 1, 2 reads indices 0, 7, 14.
			for (i = 0; i < colsnb; i++){k = 0;for (j = 0; j < rowsnb; j++){vertical_words += horizont_words[i + j + k].ToString();if (gameTypeSelected == "CasedPerfects"){k += 6;}else{k += 10;};}vertical_words += "\n";}
			// Spaces split words, so each run of letters becomes one entry. Empty and one-letter
			// entries survive here and are skipped later by the Length > 1 test. Sorting by length
			// and then alphabetically groups words of equal length, which the header logic below
			// depends on.
			var wordsSorted = (horizont_words + "\n" + vertical_words).Replace(" ", "\n").Replace("\n\n", "\n").Replace("\n\n", "\n").Split('\n').OrderBy(str => str.Length).ThenBy(str => str).ToArray();

			// Only words longer than one letter are counted. l is the number of grid rows per
			// column and c the number of columns, by integer division; c is counted again once
			// the length headers are placed. For example, 12 words on a phone with a grid of at
			// most 36 cells gives l = 5 and c = 2. A grid over 100 cells leaves l at 0, and the
			// modulo below then divides by zero.
			i = 0; c = 0; l = 0; wlength = 0; mlabels = 0; foreach (var w in wordsSorted) { if (w.Length > 1){ i++; } } if (colsnb * rowsnb <= 36) {if (Device.Idiom == TargetIdiom.Phone) { l = 5; c = i / l; } else { l = 3; c = i / l; } } else if (colsnb * rowsnb <= 100) { if (Device.Idiom == TargetIdiom.Phone) { l = 4; c = i / l; } else { l = 3; c = i / l; } }
            // From here i is the next free slot in the layout; headers and words both consume
            // slots.
            i = 0;
            foreach (var w in wordsSorted){
				if (w.Length > 1){
					// Slot i goes to grid row i % l and column i / l, so words fill each column
					// top to bottom; Grid.Children.Add takes the column before the row.
					var j = i % l;
					var r = i / l;
					// Because of the length sort, this fires once per distinct length. For
					// example, with l = 5 the words AB, CD and EFG take slots 0 (header 2), 1, 2,
					// 3 (header 3) and 4.
					if (w.Length > wlength){
						wlength = w.Length;
						mlabels++;
						// The label_word_length ClassId lets the width pass at the end skip
						// headers.
						var label_word_length = new Label { ClassId = "label_word_length", Text = wlength.ToString(), TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, BackgroundColor = Color.Transparent };
                        if (activePlatform == "iOS") { label_word_length.FontFamily = "TrebuchetMS"; }else if(activePlatform == "Android"){label_word_length.FontFamily = "OpenSans-CondensedLight#OpenSans-CondensedLight";}
						label_word_length.FontSize = grid9_label_tap_FontSize;
						label_word_length.VerticalTextAlignment = TextAlignment.Center;
						casedGamesTapableWordsList_Grid.Children.Add(label_word_length, r, j);
						i++;
					}
					j = i % l;
					r = i / l;
					// ClassId holds the 1-based column number, which the width pass converts to an
					// index into colWidth. StyleId "r,j" is shared with the strike label and links
					// the pair.
					var label_word = new Label { ClassId = (1 + r).ToString(), StyleId = r + "," + j, Text = w, TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, BackgroundColor = Color.Transparent };
                    if (activePlatform == "iOS") { label_word.FontFamily = "Arial"; }else if(activePlatform == "Android"){label_word.FontFamily = "Droid Sans Mono";}
					label_word.FontSize = grid9_label_tap_FontSize;
					label_word.VerticalTextAlignment = TextAlignment.Center;
					casedGamesTapableWordsList_Grid.Children.Add(label_word, r, j);
                    // The strike label sits in the same cell, starts hidden and is shown in place
                    // of the word once the word has been placed.
                    var label_word_strike = new CustomLabel { ClassId = "label_word_strike", StyleId = r + "," + j, Text = w, TextColor = Color.FromRgb(202,202,202), FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, BackgroundColor = Color.Transparent, IsVisible = false };
                    if (activePlatform == "iOS") { label_word_strike.FontFamily = "Arial"; }else if(activePlatform == "Android"){label_word_strike.FontFamily = "Droid Sans Mono";}
						label_word_strike.FontSize = grid9_label_tap_FontSize;
						label_word_strike.VerticalTextAlignment = TextAlignment.Center;
						casedGamesTapableWordsList_Grid.Children.Add(label_word_strike, r, j);
						// Declared per word, so both tap handlers of this word share it. Each line
						// has the form "strikeId,cellId,cellId…", listing the grid1 cells the word
						// last wrote.
						string effacables = string.Empty;
						var tapGestureRecognizerWord = new TapGestureRecognizer();
						tapGestureRecognizerWord.Tapped += async (s, e) =>
						{
							// The sound plays only when effects are on for the current game type
							// and the volume is above zero; the same test guards every sound
							// below.
							if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound("Drop.mp3"); } }
							// Acts only while the game runs: a yellow timer marks a finished grid,
							// and button3 shows Pause only while playing.
							if (timePlayed.TextColor != Color.FromRgb(255,235,102) && button3.Text == xwords04.Resx.AppResources.Pause){
									label_movable.Text = label_word.Text;
									label_movable.StyleId = label_word.StyleId;
                                    int n = 0;
                                    string erasedWord = string.Empty;
                                    string effacables2 = string.Empty;
                                    // labels2Fill2 holds one entry more than the target cell
                                    // count, so a three-letter target has 4 entries. Fewer than 2
                                    // entries means no target is selected, and a word of any other
                                    // length is rejected with a toast.
                                    if (labels2Fill2.Length < 2) {if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound("DropTheBase.mp3"); } } await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.NoPlacementTarget, 1000); } else if (labels2Fill2.Length - 1 < label_movable.Text.Length) { if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound("DropTheBase.mp3"); } } await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.WordTooLong, 1000); } else if (labels2Fill2.Length - 1 > label_movable.Text.Length) { if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound("DropTheBase.mp3"); } } await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.WordTooShort, 1000); } else {
                            for (n = 0; n < labels2Fill2.Length - 1; n++){
                                foreach (Label z in grid1.Children){
								    // Each entry carries the grid1 label Id after its first space,
								    // which is matched against every cell.
								    if (z.Id.ToString() == labels2Fill2[n].Substring(1 + labels2Fill2[n].IndexOf(' '))){
                                        erasedWord += z.Text;
										z.Text = label_movable.Text.Substring(n, 1);
										// The letter after the comma in the cell's StyleId is the
										// solution letter. A matching letter scores score40 and
										// any other letter scores score10, so a wrong placement
										// still adds points.
										if (z.Text == z.StyleId.Substring(1 + z.StyleId.IndexOf(','), 1)) { scoreCounter += score40; } else { scoreCounter += score10; }
										effacables2 += "," + z.Id.ToString();
										// Black text marks the cell as filled by a placed word,
										// which the completion check below relies on.
										z.TextColor = Color.Black;break;}}}

							// Hides the tapped word and shows its strike label. It also records
							// which cells the word now occupies, so that tapping the strike label
							// can undo the placement.
							foreach (var x in casedGamesTapableWordsList_Grid.Children){
							    if (x.StyleId == label_movable.StyleId){
								    if (x.ClassId != "label_word_strike"){x.IsVisible = false;}
								    else if (x.ClassId == "label_word_strike"){
										// If this strike label has no record yet, a line is
										// appended; effacables2 already starts with a comma.
										if (effacables.IndexOf(x.Id.ToString() + ",", StringComparison.Ordinal) < 0){effacables += x.Id.ToString() + effacables2 + "\n";}
											else{
												// Otherwise the record is rebuilt, replacing this
												// label's line with the new cells and keeping other
												// lines. The IndexOf(',') > 0 test drops the empty
												// piece left by the trailing newline.
												var effacablesSplit = effacables.Split('\n');effacables = string.Empty;
												foreach (var eS in effacablesSplit){
													if (eS.IndexOf(',')>0){
														if (eS.IndexOf(x.Id.ToString() + ",", StringComparison.Ordinal) == 0){
              												if (effacables.IndexOf(x.Id.ToString() + ",", StringComparison.Ordinal) < 0){effacables += x.Id.ToString() + effacables2 + "\n";}
												                }else{effacables +=eS+ "\n";}
													}
												}
											}
										x.IsVisible = true;
									break;}}}
							// If the placement overwrote a different listed word, that word
							// becomes tappable again. Its label and strike label are adjacent
							// children, so the loop stops after the strike label.
							foreach (Label y in casedGamesTapableWordsList_Grid.Children) { if (erasedWord != label_movable.Text && y.Text == erasedWord){ if (y.ClassId != "label_word_strike") { y.IsVisible = true; } else if (y.ClassId == "label_word_strike") { y.IsVisible = false; break; } } }
										k = 0;
										var erasedChars = "";
										foreach (Label z in grid1.Children){
											// Counts cells that are either highlighted blanks or
											// hold placed letters, and concatenates their text in
											// grid1 child order.
											if ((z.Text == " " && z.BackgroundColor == Color.FromRgba(255, 235, 102, 50)) || z.TextColor == Color.Black){
												erasedChars += z.Text;
												k++;
											}
										}
										// The grid is solved only when every character of gridNew
										// is covered and the text matches its upper case, which
										// assumes grid1 children are ordered like gridNew.
										if (k == gridNew.Length){
											if (erasedChars == gridNew.ToUpper()){
												foreach (Label z in grid1.Children){
													// Clears the yellow target highlight from the cells
													// and the yellow marking from the word list.
													if (z.BackgroundColor == Color.FromRgb(255, 235, 102)){z.BackgroundColor = Color.FromRgba(255, 245, 235, 255);}
												}
												foreach (Label y in casedGamesTapableWordsList_Grid.Children){
													if (y.TextColor == Color.FromRgb(255, 235, 102)){
														y.TextColor = Color.White;
													}
												}
												// This doubles the score and subtracts the bonus.
												// For example, a score of 400 with scoreBonus 50
												// gives 750. The message below then reports the 350
												// added as the speed-up bonus.
												int scoreBeforeBonus = scoreCounter;
												scoreCounter = scoreCounter + scoreCounter - scoreBonus;
											    keepTimerOn = false;
												// Every 99th grid number, such as 99 or 198, sets
												// rateThisApp.
												if (gridNum % 99 == 0){ rateThisApp = true; };
												// The yellow timer colour is the finished flag
												// tested at the start of both tap handlers, so later
												// taps do nothing.
												timePlayed.TextColor = Color.FromRgb(255,235,102);
												playScore.TextColor = Color.FromRgb(255,235,102);
												if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound(applaudissements[random1.Next(applaudissements.Length)]); } }
												await ShakeElement(relativeLayout0);
												await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Congratulations + " " + xwords04.Resx.AppResources.GridOK + " " + xwords04.Resx.AppResources.YourScore + " " + playScore.Text + " " + xwords04.Resx.AppResources.SpeedupBonus + " " + (scoreCounter - scoreBeforeBonus) + " " + xwords04.Resx.AppResources.Exclamation, 4000);
												// Keeps the text after the first space, so a label
												// reading "Score 750" would give "750".
												playScoreTxtSave = playScore.Text.Substring(1 + playScore.Text.IndexOf(' ')).Trim();
												timePlayedTxtSave = timePlayed.Text.Substring(1 + timePlayed.Text.IndexOf(' ')).Trim();
												// While the nickname is still the default, the
												// player is asked for one instead of the scores
												// being stored. Otherwise the score store and the
												// three updates run in order.
												if (nickName == xwords04.Resx.AppResources.Me){await ScDialogs("SetYourNickname", string.Empty, 0);}else{ IXWordsGameCenterScoreStore(playScoreTxtSave, timePlayedTxtSave);await Gamer_Scores_Update(playScoreTxtSave, timePlayedTxtSave);await Gamer_WinAndLosingStack_Update("CurrentWinStack", 1, playScoreTxtSave); await ScoresDisplay();}
												gameOver = true;
												relativeLayout1.IsVisible = false;
												relativeLayout5.IsVisible = true;
											}
											else{
												// Every cell is filled but the letters differ from
												// gridNew, so the player is warned and the game
												// continues.
												if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { await Manager.PlaySound("DropTheBase.mp3"); } }
												await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.GridKO, 1000);
											}
										}
									}} return;};
						label_word.GestureRecognizers.Add(tapGestureRecognizerWord);
						var tapGestureRecognizeLabelWordStrike = new TapGestureRecognizer();
						// Undoes this word's placement. This handler is synchronous, so the sound
						// below is started without waiting for it.
						tapGestureRecognizeLabelWordStrike.Tapped += (s, e) =>
						{
						        if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Manager.EffectsVolume > 0) { Manager.PlaySound("Drop.mp3"); } }
							if (timePlayed.TextColor != Color.FromRgb(255,235,102) && button3.Text == xwords04.Resx.AppResources.Pause){
								var effacablesSplit = effacables.Split('\n');
								foreach (var ef in effacablesSplit){
									if (ef.IndexOf(',')>0){
										// Finds the record whose text before the first comma is
										// this strike label's Id.
										if (ef.Substring(0,ef.IndexOf(',')) == label_word_strike.Id.ToString()){
											foreach (var z in grid1.Children) { if (z.BackgroundColor == Color.FromRgb(255, 235, 102)){z.BackgroundColor = Color.FromRgba(255, 245, 235, 255);} }
											var efs = ef.Substring(1 + ef.IndexOf(',')).Split(',');
											// Making the letters transparent also removes the
											// black text, so these cells no longer count as filled
											// in the completion check.
											foreach (Label z in grid1.Children){foreach (var k in efs.Reverse()){if (z.Id.ToString() == k){z.TextColor = Color.Transparent;}} }
											// Shows the word label that shares this strike label's
											// cell, so the word can be placed again.
											foreach (var y in casedGamesTapableWordsList_Grid.Children){if (y.StyleId == label_word_strike.StyleId && y.ClassId != "label_word_strike"){y.IsVisible = true;break;}}
											label_word_strike.IsVisible = false;return;}}}}return;};
						label_word_strike.GestureRecognizers.Add(tapGestureRecognizeLabelWordStrike);
						i++;
					}
            }
			// The columns the words and their length headers fill, the last one maybe in part.
			c = (i + l - 1) / l;

			// Both small and larger grids get l rows.
			if (colsnb * rowsnb <= 36){ foreach (var l1 in casedGamesTapableWordsList_Grid.Children){ ((Label)l1).VerticalTextAlignment = TextAlignment.Center;} for (i = 0; i < l; i++) { casedGamesTapableWordsList_Grid.RowDefinitions.Add(new RowDefinition { Height = grid9_label_tap_FontSize*2 });}} else { for (i = 0; i < l; i++) { casedGamesTapableWordsList_Grid.RowDefinitions.Add(new RowDefinition { Height = grid9_label_tap_FontSize * 2 }); } }
			// Sets the width of each column from its word labels only. Later words in a column are
			// the same length or longer, so the longest word sets the width as length times font
			// size. Phone words in small grids instead take a third of the screen.
			double sumWidth = 0; foreach (Label w in casedGamesTapableWordsList_Grid.Children){ if (w.ClassId != "label_word_length" && w.ClassId != "label_word_strike") { if (colsnb * rowsnb <= 36) { if (Device.Idiom == TargetIdiom.Tablet) { colWidth[Convert.ToInt16(w.ClassId) - 1] = w.Text.Length * w.FontSize; } else { colWidth[Convert.ToInt16(w.ClassId) - 1] = App.ScreenWidth * 0.33; } } else { colWidth[Convert.ToInt16(w.ClassId) - 1] = w.Text.Length * w.FontSize;} } }
            // Padding shrinks per column: on a phone with c = 3 the columns get 12, 8 and 4 extra
            // units.
            int padding = c * 4;if (Device.Idiom == TargetIdiom.Tablet) { if (colsnb * rowsnb > 36) { padding = c * 3; } else { padding = 0; } }
            for (i = 0; i < c; i++) { casedGamesTapableWordsList_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = colWidth[i] + padding }); sumWidth += colWidth[i] + padding; if (Device.Idiom == TargetIdiom.Tablet) { padding -= 3; } else if (Device.Idiom == TargetIdiom.Phone) { padding -= 4; } }
			// The scroll view width is the sum of all column widths plus padding.
			casedGamesTapableWordsList_ScrollView.WidthRequest = sumWidth;
			// The scroll is started without awaiting. Only CasedPerfects on a phone scrolls to
			// half the grid's left padding; every other case scrolls to the start.
			if (gameTypeSelected != "CasedPerfects"){casedGamesTapableWordsList_ScrollView.ScrollToAsync(0,0, true);}else{ if (Device.Idiom == TargetIdiom.Tablet) { casedGamesTapableWordsList_ScrollView.ScrollToAsync(0, 0, true); } else { casedGamesTapableWordsList_ScrollView.ScrollToAsync(casedGamesTapableWordsList_Grid.Padding.Left * 0.5, 0, true);} }
	    }

		#endregion CasedGameWordsList

		#region LetterHelpReset (getHelp reset)
		/// <summary>
		/// Hides every letter in grid1 by making its text transparent; the text itself stays in
		/// place.
		/// </summary>
		async Task LetterHelpReset()
		{
			foreach (Label k in grid1.Children.Reverse()){k.TextColor = Color.Transparent;}
			// Task.Delay(0) completes at once and only makes the method awaitable.
			await Task.Delay(0);
		}
		#endregion LetterHelpReset (getHelp reset)
    }}
