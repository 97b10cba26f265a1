/*
 * Builds the on-screen letter keyboard (grid9) for the coded crossword modes and wires each key to
 * fill or clear cells of the puzzle grid (grid1). CodedGameWords picks a key order from the
 * current mode's settings and empties grid9. It then creates three stacked labels per key (code
 * number, letter, struck letter) that share a StyleId naming their creation cell, attaches tap
 * handlers, and moves each trio into the chosen order. Tapping a letter writes it into the
 * highlighted or next numbered cell and into every cell with the same code, scores each one, swaps
 * the key for its struck form and checks whether grid1 now spells gridNew; a completed grid stops
 * play, adds a speed bonus, and saves and shows scores. Tapping a struck key turns every grid1
 * cell showing that letter back into its code number. The handlers share page fields such as i, j
 * and scoreCounter, and they read the colour and text alignment of grid1 labels as the state of
 * each cell.
 */
using Plugin.InAppBilling;
using System;
using System.Linq;
using Xamarin.Forms;
using System.Collections.Generic;
using PCLStorage;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Chooses the key order for the current coded mode, rebuilds grid9 from scratch, and
        /// relies on letters holding one leading character followed by the key letters, so key tile
        /// i shows letters[1 + i].
        /// </summary>
        void CodedGameWords()
        {
            // The first flag that is set wins, in the order random, letter weight, alphabetical,
            // QWERTY, AZERTY, rules helper. A game type other than these two leaves
            // lettersSort_grid9 at its previous value.
            if (gameTypeSelected == "CodediXWords")
            {
                // Value 5 matches none of the layout branches at the end of this method, so in
                // rules-helper mode the tiles stay where the creation loop puts them, in the order
                // of letters, and unused letters are not hidden.
                if (codedxwordsrandkeyboard)   { lettersSort_grid9 = 0; }
                else if (codedxwordsletterweightkeyboard) { lettersSort_grid9 = 1; }
                else if (codedxwordsalphakeyboard) { lettersSort_grid9 = 2; }
                else if (codedxwordsqwertykeyboard) { lettersSort_grid9 = 3; }
                else if (codedxwordsazertykeyboard) { lettersSort_grid9 = 4; }
                else if (codediXWordsRulesHelper) { lettersSort_grid9 = 5; }
                else                           { lettersSort_grid9 = 0; }
            }
            else if (gameTypeSelected == "CodedPerfects")
            {
                if (codedperfectsrandkeyboard)   { lettersSort_grid9 = 0; }
                else if (codedperfectsletterweightkeyboard) { lettersSort_grid9 = 1; }
                else if (codedperfectsalphakeyboard) { lettersSort_grid9 = 2; }
                else if (codedperfectsqwertykeyboard) { lettersSort_grid9 = 3; }
                else if (codedperfectsazertykeyboard) { lettersSort_grid9 = 4; }
                else if (codedPerfectsRulesHelper) { lettersSort_grid9 = 5; }
                else                           { lettersSort_grid9 = 0; }
            }

            // Enumerable.Reverse buffers the children before yielding them, so Remove can run
            // inside the loop without changing the sequence being walked. The Label cast expects
            // every child of grid9 to be a Label.
            foreach (Label item in grid9.Children.Reverse()) { grid9.Children.Remove(item); }
            foreach (var item in grid9.ColumnDefinitions.Reverse()) { grid9.ColumnDefinitions.Remove(item); }
            foreach (var item in grid9.RowDefinitions.Reverse()) { grid9.RowDefinitions.Remove(item); }

            // Collects the distinct non-space letters of the puzzle answer in order of first
            // appearance; for example "ab ba c" becomes "AB BA C" and then "ABC".
            lettersVisibles = gridNew.ToUpper();
            lettersVisibleFlat = string.Empty;

            for (i = 0; i < lettersVisibles.Length; i++)
            {
                if (lettersVisibles.Substring(i, 1) != " " && !(lettersVisibleFlat.IndexOf(lettersVisibles.Substring(i, 1), StringComparison.Ordinal) > -1)) { lettersVisibleFlat += lettersVisibles.Substring(i, 1); }
            }

            // j is reset here and counts the labels created, three per key.
            lettersVisibles = lettersVisibleFlat; j = 0;
            // With 26 keys, for example, a tablet lays them out as two rows of 13, and a phone as
            // three rows of 7 plus a row of 5.
            int keyboardColumns; if (Device.Idiom == TargetIdiom.Tablet) { keyboardColumns = 13; } else { keyboardColumns = 7; }
            // This is the key count modulo the column count (26 % 7 = 5 on a phone, 26 % 13 = 0 on
            // a tablet). Only the iOS path below uses it, as the number of fixed-height rows it
            // adds.
            int keyboardRemainder; keyboardRemainder = (letters.Length - 1) % keyboardColumns;

            for (i = 0; i < (letters.Length - 1); i++)
            {
                // a is the row and b the column. Both are frozen into the StyleId "b,a" that all
                // three labels of a key share, and that StyleId keeps identifying the trio after
                // the layout step moves it.
                int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;

                // 1 : letter tile indice number  
                Label label_number = new Label
                {
                    StyleId = b + "," + a,
                    ClassId = "label_number," + (1 + i),
                    Text = "?",
                    TextColor = Color.White,
                    BackgroundColor = Color.FromRgba(255, 235, 102, 40),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(5, 5, 5, 0)
                };
                if (activePlatform == "iOS")      { label_number.FontFamily = "TrebuchetMS"; }
                else if (activePlatform == "Android")  { label_number.FontFamily = "OpenSans-CondensedLight#OpenSans-CondensedLight"; }
                label_number.FontSize = grid9_label_tap_FontSize / 2;
                // In rules-helper mode the number shown is 1 + i. This equals the code grid1 uses
                // for that letter, because a grid1 code n stands for letters[n] and this tile
                // holds letters[1 + i]. Other modes show "?".
                if ((gameTypeSelected == "CodediXWords" && codediXWordsRulesHelper) || (gameTypeSelected == "CodedPerfects" && codedPerfectsRulesHelper)) { label_number.Text = (1 + i).ToString(); }
                grid9.Children.Add(label_number, b, a);

                // The tappable letter key. Its ClassId carries the letter, while the number and
                // strike labels carry the index 1 + i. Code elsewhere reads the part of the
                // ClassId before the comma to tell the three kinds apart.
                Label label_letter = new Label
                {
                    StyleId = b + "," + a,
                    ClassId = "label_letter," + letters.Substring(1 + i, 1),
                    Text = letters.Substring(1 + i, 1),
                    TextColor = Color.White,
                    BackgroundColor = Color.FromRgba(255, 235, 102, 40),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(5, 0, 5, 0)
                };
                if (activePlatform == "iOS")      { label_letter.FontFamily = "Arial"; }
                else if (activePlatform == "Android")  { label_letter.FontFamily = "Droid Sans"; }
                label_letter.FontSize = grid9_label_tap_FontSize;
                grid9.Children.Add(label_letter, b, a);

                // The struck copy starts hidden and takes the letter's place once the letter has
                // been placed in grid1. Tapping it undoes that placement.
                CustomLabel label_letter_strike = new CustomLabel
                {
                    StyleId = b + "," + a,
                    ClassId = "label_letter_strike," + (1 + i),
                    Text = letters.Substring(1 + i, 1),
                    TextColor = Color.FromRgb(202, 202, 202),
                    BackgroundColor = Color.FromRgba(255, 235, 102, 40),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalTextAlignment = TextAlignment.End,
                    Margin = new Thickness(5, 0, 5, 0),
                    IsVisible = false
                };
                if (activePlatform == "iOS")      { label_letter_strike.FontFamily = "Arial"; }
                else if (activePlatform == "Android")  { label_letter_strike.FontFamily = "Droid Sans"; }
                label_letter_strike.FontSize = grid9_label_tap_FontSize;
                grid9.Children.Add(label_letter_strike, b, a);
                j += 3;

                // The closure captures this iteration's label_letter, so each handler knows which
                // key was tapped. The fields i and j inside the handlers are the same page fields
                // the build loops use.
                TapGestureRecognizer tapGestureRecognizerLetter = new TapGestureRecognizer();
                tapGestureRecognizerLetter.Tapped += async (sender, e) =>
                {
                    if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Audio.Manager.EffectsVolume > 0f) await Audio.Manager.PlaySound("Drop.mp3"); }
                    // Taps are ignored once a grid is solved, because solving turns timePlayed
                    // yellow, and while button3 does not show the Pause text.
                    if (timePlayed.TextColor != Color.FromRgb(255, 235, 102) && button3.Text == xwords04.Resx.AppResources.Pause)
                    {
                        // When labels2Fill2 holds fewer than two characters, the tap is refused
                        // with the error sound and a one-second NoPlacementTarget toast.
                        if (this.labels2Fill2.Length < 2)
                        {
                            if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Audio.Manager.EffectsVolume > 0f) await Audio.Manager.PlaySound("DropTheBase.mp3"); }
                            await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.NoPlacementTarget, 1000);
                        }
                        else
                        {
                            bool z = false; var filledCodeLetter = string.Empty; var filledCodeNumber = string.Empty;
                            // z records whether any grid1 cell has the orange highlight that marks
                            // a cell the player has picked.
                            foreach (Label item in grid1.Children) { if (item.BackgroundColor == Color.FromRgba(255, 205, 0, 255)) { z = true; break; } }
                            // In grid1, a cell that is still left/top aligned shows a code number
                            // and is unfilled, and a centred cell holds a letter. If a highlighted
                            // unfilled cell exists, only that cell is filled. Otherwise the first
                            // plain-yellow unfilled cell in child order is filled. The break stops
                            // after one cell.
                            foreach (Label item in grid1.Children) { if ((item.BackgroundColor == Color.FromRgba(255, 205, 0, 255) && item.HorizontalTextAlignment == TextAlignment.Start) & z == true)
                                {
                                    item.FontSize = grid1_label_tap_FontSize; item.HorizontalTextAlignment = TextAlignment.Center; item.VerticalTextAlignment = TextAlignment.Center;
                                    if (activePlatform == "iOS")      { item.FontFamily = "Arial"; }
                                    else if (activePlatform == "Android")  { item.FontFamily = "Droid Sans"; }
                                    // The cell text is its code. For example a cell showing "5"
                                    // expects letters[5], and that letter is kept so that matching
                                    // cells can be filled next.
                                    filledCodeNumber = item.Text; filledCodeLetter = letters.Substring(int.Parse(item.Text), 1);
                                    // Each filled cell scores score40 when the tapped letter
                                    // equals the cell's answer and score10 when it does not.
                                    if (letters.Substring(int.Parse(item.Text), 1) == label_letter.Text) { scoreCounter += score40; } else { scoreCounter += score10; }
                                    item.Text = label_letter.Text; item.TextColor = Color.Black; item.BackgroundColor = Color.FromRgb(255, 235, 102); z = false; break; }
                                if (item.BackgroundColor == Color.FromRgb(255, 235, 102) && item.HorizontalTextAlignment == TextAlignment.Start && !(z))
                                {
                                    item.FontSize = grid1_label_tap_FontSize; item.HorizontalTextAlignment = TextAlignment.Center; item.VerticalTextAlignment = TextAlignment.Center;
                                    if (activePlatform == "iOS")      { item.FontFamily = "Arial"; }
                                    else if (activePlatform == "Android")  { item.FontFamily = "Droid Sans"; }
                                    filledCodeNumber = item.Text; filledCodeLetter = letters.Substring(int.Parse(item.Text), 1);
                                    if (letters.Substring(int.Parse(item.Text), 1) == label_letter.Text) { scoreCounter += score40; } else { scoreCounter += score10; }
                                    item.Text = label_letter.Text; item.TextColor = Color.Black; break; } }

                            // Fills every other unfilled cell whose code gives the same answer
                            // letter, scoring each one separately. If no cell was filled above,
                            // filledCodeLetter is empty, no one-character substring equals it, and
                            // nothing changes.
                            foreach (Label item in grid1.Children)
                            { if (item.HorizontalTextAlignment == TextAlignment.Start && letters.Substring(int.Parse(item.Text), 1) == filledCodeLetter)
                                { item.FontSize = grid1_label_tap_FontSize; item.HorizontalTextAlignment = TextAlignment.Center; item.VerticalTextAlignment = TextAlignment.Center;
                                    if (activePlatform == "iOS")      { item.FontFamily = "Arial"; }
                                    else if (activePlatform == "Android")  { item.FontFamily = "Droid Sans"; }
                                    if (letters.Substring(int.Parse(item.Text), 1) == label_letter.Text) { scoreCounter += score40; } else { scoreCounter += score10; }
                                    item.Text = label_letter.Text; item.TextColor = Color.Black; } }

                            // Shows the grey struck copy in this key's cell and stops there. A
                            // number label met before it takes the code number that was just
                            // filled.
                            foreach (Label item in grid9.Children) { if (item.StyleId == label_letter.StyleId && item.ClassId.Substring(0, item.ClassId.IndexOf(',')) == "label_letter_strike") { item.TextColor = Color.FromRgb(202, 202, 202); item.IsVisible = true; break; }
                                else if (item.StyleId == label_letter.StyleId && item.ClassId.Substring(0, item.ClassId.IndexOf(',')) == "label_number") { item.Text = filledCodeNumber; } }

                            // Hiding the letter leaves the struck copy as the only visible,
                            // tappable label for this key.
                            label_letter.IsVisible = false;

                            // Autodetect
                            this.k = 0; string labels2Fill3 = "";
                            // Counts cells that are either blank with the faint-yellow background
                            // or hold a placed letter (black text), and joins their texts. The
                            // grid is complete only when that count equals the length of gridNew.
                            // For "ab c", four cells must qualify.
                            foreach (Label item in grid1.Children) { if ((item.Text == " " && item.BackgroundColor == Color.FromRgba(255, 235, 102, 50)) || item.TextColor == Color.Black) { labels2Fill3 += item.Text; this.k++; } }
                            // A matching count with text that differs from gridNew is reported as
                            // GridKO. While the count does not match, the tap ends with no
                            // message.
                            if (this.k == gridNew.Length) { if (labels2Fill3 == gridNew.ToUpper())
                            {
                                foreach (Label item in grid1.Children)
                                { if (item.BackgroundColor == Color.FromRgb(255, 235, 102)) { item.BackgroundColor = Color.FromRgba(255, 245, 235, 255); } }
                                // The score before the bonus is kept so the toast can show how
                                // much the bonus added.
                                int scoreBeforeBonus = scoreCounter;
                                // The bonus adds scoreCounter minus scoreBonus. For example, 500
                                // with a scoreBonus of 200 gains 300 and ends at 800. The
                                // letter-weight keyboard gets no bonus.
                                if ((gameTypeSelected == "CodediXWords" && !codedxwordsletterweightkeyboard) || (gameTypeSelected == "CodedPerfects" && !codedperfectsletterweightkeyboard)) { scoreCounter += (scoreCounter - scoreBonus); }
                                // Stops the timer. rateThisApp is set when gridNum is a multiple
                                // of 99, including 0.
                                keepTimerOn = false; if (gridNum % 99 == 0) { rateThisApp = true; }
                                // Turning these labels yellow is what both tap handlers test
                                // first, so all further key taps are ignored.
                                timePlayed.TextColor = Color.FromRgb(255, 235, 102); playScore.TextColor = Color.FromRgb(255, 235, 102);
                                if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Audio.Manager.EffectsVolume > 0f) await Audio.Manager.PlaySound(applaudissements[random1.Next(applaudissements.Length)]); }
                                await this.ShakeElement(relativeLayout0);
                                // The speed-up bonus shown is what was added above.
                                await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Congratulations + " " + xwords04.Resx.AppResources.GridOK + " " + xwords04.Resx.AppResources.YourScore + " " + playScore.Text + " " + xwords04.Resx.AppResources.SpeedupBonus + " " + (scoreCounter - scoreBeforeBonus) + " " + xwords04.Resx.AppResources.Exclamation, 4000);

                                // Keeps the text after the first space, for example "Score 800"
                                // gives "800". With no space, IndexOf returns -1 and the whole
                                // text is kept.
                                playScoreTxtSave = playScore.Text.Substring(1 + playScore.Text.IndexOf(' ')).Trim();
                                timePlayedTxtSave = timePlayed.Text.Substring(1 + timePlayed.Text.IndexOf(' ')).Trim();
                                // While the nickname is still the default, the player is asked to
                                // set one and nothing is stored here. Otherwise the score is
                                // stored, the gamer scores and the win stack (plus one) are
                                // updated, and the scores are shown, in that order.
                                if (nickName == xwords04.Resx.AppResources.Me)
                                {
                                    // NickName
                                    await ScDialogs("SetYourNickname", string.Empty, 0);
                                }
                                else
                                {
                                    IXWordsGameCenterScoreStore(playScoreTxtSave, timePlayedTxtSave);

                                    await Gamer_Scores_Update(playScoreTxtSave, timePlayedTxtSave);
                                    await Gamer_WinAndLosingStack_Update("CurrentWinStack", 1, playScoreTxtSave);

                                    await ScoresDisplay();
                                }

                                // Marks the game over and swaps relativeLayout1 for
                                // relativeLayout5, whether or not scores were stored.
                                gameOver = true;
                                relativeLayout1.IsVisible = false; relativeLayout5.IsVisible = true;
                            }
                             else { if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Audio.Manager.EffectsVolume > 0f) await Audio.Manager.PlaySound("DropTheBase.mp3"); } await ScDialogs("ToastMessage", xwords04.Resx.AppResources.Oops + " " + xwords04.Resx.AppResources.GridKO, 1000); }
                            }
                        }
                    }
                };
                label_letter.GestureRecognizers.Add(tapGestureRecognizerLetter);

                TapGestureRecognizer tapGestureRecognizerLetterStrike = new TapGestureRecognizer();
                // This handler is not async, so PlaySound is started here without being awaited.
                tapGestureRecognizerLetterStrike.Tapped += (sender2, e2) =>
                {
                    if ((gameTypeSelected == "CasediXWords" && casediXWordsSoundEffects) || (gameTypeSelected == "CodediXWords" && codediXWordsSoundEffects) || (gameTypeSelected == "CasedPerfects" && casedPerfectsSoundEffects) || (gameTypeSelected == "CodedPerfects" && codedPerfectsSoundEffects)) { if (Audio.Manager.EffectsVolume > 0f) Audio.Manager.PlaySound("Drop.mp3"); }
                    if (timePlayed.TextColor != Color.FromRgb(255, 235, 102) && button3.Text == xwords04.Resx.AppResources.Pause)
                    {
                        // i counts grid1 cells with the plain-yellow background, and j will count
                        // the cells reverted below. Both overwrite the shared page fields.
                        i = 0; j = 0; foreach (Label item in grid1.Children) { if (item.BackgroundColor == Color.FromRgb(255, 235, 102)) { i++; } }

                        foreach (Label item in grid1.Children)
                        { if (item.Text == label_letter_strike.Text)
                            { item.Text = letters.IndexOf(item.StyleId.Substring(1 + item.StyleId.IndexOf(',')), StringComparison.Ordinal).ToString();
                                item.FontSize = grid9_label_tap_FontSize / 2;
                                if (activePlatform == "iOS")      { item.FontFamily = "TrebuchetMS"; }
                                else if (activePlatform == "Android")  { item.FontFamily = "OpenSans-CondensedLight#OpenSans-CondensedLight"; }
                                // Left/top alignment marks the cell as unfilled again, which is
                                // the state the letter handler and the completion check look for.
                                // Reverted cells show green text.
                                item.HorizontalTextAlignment = TextAlignment.Start; item.VerticalTextAlignment = TextAlignment.Start;
                                item.TextColor = Color.FromRgba(0, 125, 0, 255); j++; } }

                        // When the number of reverted cells equals the number of plain-yellow
                        // cells, those yellow cells take the pale background.
                        if (i == j) { foreach (Label item in grid1.Children) { if (item.BackgroundColor == Color.FromRgb(255, 235, 102)) { item.BackgroundColor = Color.FromRgba(255, 245, 235, 255); } } }

                        // Display icon original
                        foreach (Label item in grid9.Children) { if (item.StyleId == label_letter_strike.StyleId && item.ClassId.Substring(0, item.ClassId.IndexOf(',')) == "label_letter") { item.IsVisible = true; break; }
                            else if (item.StyleId == label_letter_strike.StyleId && item.ClassId.Substring(0, item.ClassId.IndexOf(',')) == "label_number") { item.Text = "?"; } }

                        // Hides the struck copy and resets its grey colour. The block just above
                        // has made the plain letter key visible again and set the number label
                        // back to "?".
                        label_letter_strike.IsVisible = false;
                        label_letter_strike.TextColor = Color.FromRgb(202, 202, 202);
                    }
                };
                label_letter_strike.GestureRecognizers.Add(tapGestureRecognizerLetterStrike);
            }

            // Column definitions are recreated because all of them were removed at the start.
            for (i = 0; i < keyboardColumns; i++) { grid9.ColumnDefinitions.Add(new ColumnDefinition()); }

            // Only on iOS are explicit rows added, keyboardRemainder of them, each twice the key
            // font size high.
            if (activePlatform == "iOS")
            {
                for (i = 0; i < keyboardRemainder; i++)
                    grid9.RowDefinitions.Add(new RowDefinition
                    { Height = new GridLength(grid9_label_tap_FontSize * 2) });
            }
            // Keyboard
            if (lettersSort_grid9 == 0)
            {
                // OrderBy computes one random key per character and then sorts stably. Characters
                // whose Next(2) returns 1 (key false) come first, each group in its previous
                // order. For example "ABCD" with keys true, false, false, true becomes "BCAD".
                lettersRandom = new string(lettersAlpha.ToCharArray().OrderBy(s => (random1.Next(2) % 2) == 0).ToArray());

                // Four more such random splits, five in all, mix the order further.
                for (i = 0; i < 4; i++)
                {
                    lettersRandom = new string(lettersRandom.ToCharArray().OrderBy(s => (random1.Next(2) % 2) == 0).ToArray());
                }

                // Places the keys in the shuffled order, filling rows left to right,
                // keyboardColumns keys per row.
                for (i = 0; i < (lettersRandom.Length); i++)
                {
                    int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;
                    foreach (Label item1 in grid9.Children)
                    {
                        // Both the letter label and its struck copy show the letter, so either can
                        // match. The inner loop then re-adds every label sharing its StyleId at
                        // the new cell, which moves the whole trio together.
                        if (item1.Text == lettersRandom.Substring(i, 1))
                        {
                            foreach (Label item2 in grid9.Children)
                            {
                                if (item2.StyleId == item1.StyleId)
                                {
                                    grid9.Children.Add(item2, b, a);
                                    // A key whose letter is in letters but not in the puzzle's
                                    // distinct letters is made transparent and disabled, so unused
                                    // letters leave an empty slot in the layout.
                                    if ((letters.IndexOf(item2.Text, StringComparison.Ordinal) > -1 && !(lettersVisibles.IndexOf(item2.Text, StringComparison.Ordinal) > -1)))
                                    {
                                        item2.TextColor = Color.Transparent;
                                        item2.IsEnabled = false;
                                        // Siblings whose text is not found in letters, such as the
                                        // "?" number label, are made transparent too.
                                        foreach (Label item3 in grid9.Children) { if (item2.StyleId == item3.StyleId & !(letters.IndexOf(item3.Text, StringComparison.Ordinal) > -1)) { item3.TextColor = Color.Transparent; } }
                                    }
                                }
                            }
                        }
                    }
                }
                for (i = j; i < 0; i--) { grid9.Children.RemoveAt(i); }

            }
            else if (lettersSort_grid9 == 1)
            {
                // Letter-weight order puts the letters that occur most often in the puzzle answer
                // first.
                lettersWeight = string.Empty; char[] characters = gridNew.ToCharArray();
                // Sorting puts equal characters next to each other, so the loop below can collect
                // runs. For example "abca b" sorts to " aabbc" and gives the runs " ", "aa", "bb",
                // "c".
                Array.Sort(characters); List<string> weights = new List<string>(); var repetition = string.Empty;

                for (i = 0; i < characters.Length; i++)
                {
                    if (repetition == string.Empty || repetition.IndexOf(characters[i].ToString(), StringComparison.Ordinal) > -1)
                    {
                        repetition += characters[i].ToString();
                    }
                    else { weights.Add(repetition); repetition = characters[i].ToString(); }
                }
 
                // Adds the last run, which the loop only opens and never closes.
                weights.Add(repetition);

                // OrderByDescending is stable, so runs of equal length keep their sorted order.
                // The runs above become "aa", "bb", " ", "c" and give "abc", because the space is
                // skipped and each letter is taken only once.
                foreach (string item in weights.OrderByDescending(element => element.Length))
                {
                    if (lettersWeight.IndexOf(item.Substring(0, 1), StringComparison.Ordinal) == -1 & item.Substring(0, 1) != " ") { lettersWeight += item.Substring(0, 1); }
                }
                // Appends the remaining letters of the keyboard in their order in letters,
                // lower-cased to match, so letters absent from the puzzle come last.
                foreach (char c in letters.ToLower())
                {
                    if (!(lettersWeight.IndexOf(c) >= 0) && c != ' ') { lettersWeight += c.ToString(); }
                }

                for (i = 0; i < lettersWeight.Length; i++)
                {
                    int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;
                    foreach (Label item1 in grid9.Children)
                    {
                        // lettersWeight is lower case, so it is upper-cased to compare with the
                        // key labels. Placement and hiding then work as in the random branch.
                        if (item1.Text == lettersWeight.Substring(i, 1).ToUpper())
                        {
                            foreach (Label item2 in grid9.Children)
                            {
                                if (item2.StyleId == item1.StyleId)
                                {
                                    grid9.Children.Add(item2, b, a);
                                    if ((letters.IndexOf(item2.Text, StringComparison.Ordinal) > -1 && !(lettersVisibles.IndexOf(item2.Text, StringComparison.Ordinal) > -1)))
                                    {
                                        item2.TextColor = Color.Transparent;
                                        item2.IsEnabled = false;
                                        foreach (Label item3 in grid9.Children) { if (item2.StyleId == item3.StyleId & !(letters.IndexOf(item3.Text, StringComparison.Ordinal) > -1)) { item3.TextColor = Color.Transparent; } }
                                    }
                                }
                            }
                        }
                    }
                }
                for (i = j; i < 0; i--) { grid9.Children.RemoveAt(i); }
            }
            else if (lettersSort_grid9 == 2)
            {
                // Alphabetical order, following lettersAlpha. Placement and hiding of unused keys
                // work as in the random branch.
                for (i = 0; i < lettersAlpha.Length; i++)
                {
                    int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;
                    foreach (Label item1 in grid9.Children)
                    {
                        if (item1.Text == lettersAlpha.Substring(i, 1))
                        {
                            foreach (Label item2 in grid9.Children)
                            {
                                if (item2.StyleId == item1.StyleId)
                                {
                                    grid9.Children.Add(item2, b, a);
                                    if ((letters.IndexOf(item2.Text, StringComparison.Ordinal) > -1 && !(lettersVisibles.IndexOf(item2.Text, StringComparison.Ordinal) > -1)))
                                    {
                                        item2.TextColor = Color.Transparent;
                                        item2.IsEnabled = false;
                                        foreach (Label item3 in grid9.Children) { if (item2.StyleId == item3.StyleId & !(letters.IndexOf(item3.Text, StringComparison.Ordinal) > -1)) { item3.TextColor = Color.Transparent; } }
                                    }
                                }
                            }
                        }
                    }
                }
                for (i = j; i < 0; i--) { grid9.Children.RemoveAt(i); }

            }
            else if (lettersSort_grid9 == 3)
            {
                // QWERTY order, following lettersQwerty, placed row by row at keyboardColumns per
                // row, with unused keys hidden.
                for (i = 0; i < (lettersQwerty.Length); i++)
                {
                    int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;
                    foreach (Label item1 in grid9.Children)
                    {
                        if (item1.Text == lettersQwerty.Substring(i, 1))
                        {
                            foreach (Label item2 in grid9.Children)
                            {
                                if (item2.StyleId == item1.StyleId)
                                {
                                    grid9.Children.Add(item2, b, a);
                                    if ((letters.IndexOf(item2.Text, StringComparison.Ordinal) > -1 && !(lettersVisibles.IndexOf(item2.Text, StringComparison.Ordinal) > -1)))
                                    {
                                        item2.TextColor = Color.Transparent;
                                        item2.IsEnabled = false;
                                        foreach (Label item3 in grid9.Children) { if (item2.StyleId == item3.StyleId & !(letters.IndexOf(item3.Text, StringComparison.Ordinal) > -1)) { item3.TextColor = Color.Transparent; } }
                                    }
                                }
                            }
                        }
                    }
                }
                for (i = j; i < 0; i--) { grid9.Children.RemoveAt(i); }

            }
            else if (lettersSort_grid9 == 4)
            {
                // AZERTY order, following lettersAzerty, placed and hidden in the same way as the
                // other layouts.
                for (i = 0; i < (lettersAzerty.Length); i++)
                {
                    int a; int b; a = i / keyboardColumns; b = i % keyboardColumns;
                    foreach (Label item1 in grid9.Children)
                    {
                        if (item1.Text == lettersAzerty.Substring(i, 1))
                        {
                            foreach (Label item2 in grid9.Children)
                            {
                                if (item2.StyleId == item1.StyleId)
                                {
                                    grid9.Children.Add(item2, b, a);
                                    if ((letters.IndexOf(item2.Text, StringComparison.Ordinal) > -1 && !(lettersVisibles.IndexOf(item2.Text, StringComparison.Ordinal) > -1)))
                                    {
                                        item2.TextColor = Color.Transparent;
                                        item2.IsEnabled = false;
                                        foreach (Label item3 in grid9.Children) { if (item2.StyleId == item3.StyleId & !(letters.IndexOf(item3.Text, StringComparison.Ordinal) > -1)) { item3.TextColor = Color.Transparent; } }
                                    }
                                }
                            }
                        }
                    }
                }
                for (i = j; i < 0; i--) { grid9.Children.RemoveAt(i); }
            }
        }
    }
}
