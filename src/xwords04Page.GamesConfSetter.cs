/*
 * Turns one integer selection code into changes on the game settings screen and in page fields
 * shared with NewGame, Gamer_Games_Update and Gamer_Prefs_Update, through a single else-if chain
 * where the first matching code wins. For the type, language and size lists, each grid's
 * RowSpacing is the open or closed flag. A pick on an open list stores the choice, collapses the
 * other rows, saves, stamps timeStart, awaits NewGame and pauses it. A pick on a closed list only
 * reopens it. Option codes flip per-type booleans, keep their check images in step and save
 * preferences, and every path ends by refreshing scores2_Label.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using xwords04.Resx;

namespace xwords04
{
    public partial class xwords04Page : ContentPage
    {
        /// <summary>
        /// Field writes are interleaved with awaits, so the page state is only fully updated once
        /// the returned task completes. A caller that reads gameTypeSelected, gameSizeSelected or
        /// gameLanguageSelected before awaiting may see a change only partly applied. Exceptions
        /// thrown by any awaited call leave this method at that point, so the later steps of that
        /// branch and the final label refresh do not run.
        /// </summary>
        async Task<string> GamesConfSetter(int selection)
        {
            // Codes 20 to 23 only move the check image among the four type rows, checking row n
            // minus 20; for example 22 checks row 2. gameTypeSelected, the size rows, the grid
            // layout and the running game are all left alone, and nothing is saved.
            if (selection == 20)
            {
                games_types_row0.Source = "checked.png";
                games_types_row1.Source = "unchecked.png";
                games_types_row2.Source = "unchecked.png";
                games_types_row3.Source = "unchecked.png";
            }
            else if (selection == 21)
            {
                games_types_row0.Source = "unchecked.png";
                games_types_row1.Source = "checked.png";
                games_types_row2.Source = "unchecked.png";
                games_types_row3.Source = "unchecked.png";
            }
            else if (selection == 22)
            {
                games_types_row0.Source = "unchecked.png";
                games_types_row1.Source = "unchecked.png";
                games_types_row2.Source = "checked.png";
                games_types_row3.Source = "unchecked.png";
            }
            else if (selection == 23)
            {
                games_types_row0.Source = "unchecked.png";
                games_types_row1.Source = "unchecked.png";
                games_types_row2.Source = "unchecked.png";
                games_types_row3.Source = "checked.png";
            }
            else if (selection == 0 || selection == 4)
            {
                // The type list's RowSpacing doubles as its open flag: the code sets it to 2 when
                // all four rows are shown and to 0 when only the chosen row remains. Traced: with
                // spacing 2, code 0 stores CasediXWords and sets spacing 0. A second code 0 then
                // sees 0 and takes the else path, which only reopens rows 1 to 3.
                if (grid6.RowSpacing > 0)
                {
                    // Choosing a type also fixes the size. Both iXWords types force 10x10 and size
                    // row 0, and both Perfects types force 6x6 and size row 1. The size codes 200
                    // to 203 keep the same pairing from the other side.
                    gameTypeSelected = "CasediXWords";
                    games_types_row0.Source = "checked.png";
                    games_types_row1.Source = "unchecked.png";
                    games_types_row2.Source = "unchecked.png";
                    games_types_row3.Source = "unchecked.png";
                    // The size is stored as the same text the size codes store, so later string
                    // comparisons against 10x10 see one spelling whichever list set it.
                    gameSizeSelected = "10x10";
                    games_sizes_row0.Source = "checked.png";
                    games_sizes_row1.Source = "unchecked.png";
                    // Both size rows in grid8 are re-expanded too, as the Perfects types do.
                    grid8.RowDefinitions[0].Height = 70;
                    grid8.RowDefinitions[1].Height = 70;
                    grid8.RowSpacing = 2;
                    // Row 0 keeps its height because it holds the chosen type, so the closed list
                    // shows only that row. Zero spacing removes the gaps and also marks the list
                    // closed for the next call, so this spacing line must change together with the
                    // heights.
                    grid6.RowDefinitions[1].Height = 0;
                    grid6.RowDefinitions[2].Height = 0;
                    grid6.RowDefinitions[3].Height = 0;
                    grid6.RowSpacing = 0;
                    // Gamer_Games_Update is awaited only after gameTypeSelected and
                    // gameSizeSelected hold their new values, and before NewGame, so whatever it
                    // reads reflects the new pick.
                    await Gamer_Games_Update();
                    // timeStart is placed one second ahead: if DateTime.Now reads T, it becomes T
                    // plus 1000 milliseconds. It is written before NewGame is awaited, so any code
                    // run during NewGame already sees the new start.
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    // This is set after NewGame completes, so any value NewGame leaves in
                    // gameIsPaused is overwritten and the fresh game begins paused.
                    gameIsPaused = true;
                }
                else
                {
                    // The closed-list path reopens rows 1 to 3 at height 70 with spacing 2, but
                    // leaves gameTypeSelected, the size rows and the game untouched. With these
                    // heights an open type list measures 4 × 70 + 3 × 2 = 286 against 70 for a
                    // single row, which is what the later grid6.Height > 100 tests tell apart.
                    grid6.RowDefinitions[1].Height = 70;
                    grid6.RowDefinitions[2].Height = 70;
                    grid6.RowDefinitions[3].Height = 70;
                    grid6.RowSpacing = 2;
                }
                // This scroll to the top runs after both paths, but only for codes 0 and 4. The
                // other three type pairs change the layout without scrolling.
                await grids_6_8_scrollView.ScrollToAsync(0, 0, true);
            }
            else if (selection == 1 || selection == 5)
            {
                // This follows the same open and closed pattern for CodediXWords, except that row
                // 1 stays visible and rows 0, 2 and 3 collapse. Forcing 10x10 keeps iXWords types
                // paired with that size.
                if (grid6.RowSpacing > 0)
                {
                    gameTypeSelected = "CodediXWords";
                    games_types_row0.Source = "unchecked.png";
                    games_types_row1.Source = "checked.png";
                    games_types_row2.Source = "unchecked.png";
                    games_types_row3.Source = "unchecked.png";
                    gameSizeSelected = "10x10";
                    games_sizes_row0.Source = "checked.png";
                    games_sizes_row1.Source = "unchecked.png";
                    // Reopening both size rows leaves the size list open right after a type pick,
                    // and spacing 2 marks it open, so the next size code is treated as a pick.
                    grid8.RowDefinitions[0].Height = 70;
                    grid8.RowDefinitions[1].Height = 70;
                    grid8.RowSpacing = 2;
                    // Row 0 collapses in this branch, so its else path must restore row 0 as well
                    // as rows 2 and 3.
                    grid6.RowDefinitions[0].Height = 0;
                    grid6.RowDefinitions[2].Height = 0;
                    grid6.RowDefinitions[3].Height = 0;
                    grid6.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                }
                else
                {
                    // The reopen restores the same three rows this branch collapses, and no game
                    // is started.
                    grid6.RowDefinitions[0].Height = 70;
                    grid6.RowDefinitions[2].Height = 70;
                    grid6.RowDefinitions[3].Height = 70;
                    grid6.RowSpacing = 2;
                }
            }
            else if (selection == 2 || selection == 6)
            {
                // CasedPerfects pairs with 6x6, so size row 1 is checked and row 0 cleared. Both
                // grid8 rows are re-expanded as in the iXWords branches.
                if (grid6.RowSpacing > 0)
                {
                    gameTypeSelected = "CasedPerfects";
                    games_types_row0.Source = "unchecked.png";
                    games_types_row1.Source = "unchecked.png";
                    games_types_row2.Source = "checked.png";
                    games_types_row3.Source = "unchecked.png";
                    // 6x6 is the same text the 201 and 203 size codes store, so size and type stay
                    // consistent whichever list is used.
                    gameSizeSelected = "6x6";
                    games_sizes_row0.Source = "unchecked.png";
                    games_sizes_row1.Source = "checked.png";
                    grid8.RowDefinitions[0].Height = 70;
                    grid8.RowDefinitions[1].Height = 70;
                    grid8.RowSpacing = 2;
                    // Row 2 survives here; rows 0, 1 and 3 collapse, and spacing 0 marks the list
                    // closed.
                    grid6.RowDefinitions[0].Height = 0;
                    grid6.RowDefinitions[1].Height = 0;
                    grid6.RowDefinitions[3].Height = 0;
                    grid6.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                }
                else
                {
                    // Reopening restores rows 0, 1 and 3 without starting a game or touching any
                    // selection field.
                    grid6.RowDefinitions[0].Height = 70;
                    grid6.RowDefinitions[1].Height = 70;
                    grid6.RowDefinitions[3].Height = 70;
                    grid6.RowSpacing = 2;
                }
            }
            else if (selection == 3 || selection == 7)
            {
                // CodedPerfects follows the same steps with row 3 kept, again forcing 6x6 and size
                // row 1.
                if (grid6.RowSpacing > 0)
                {
                    gameTypeSelected = "CodedPerfects";
                    games_types_row0.Source = "unchecked.png";
                    games_types_row1.Source = "unchecked.png";
                    games_types_row2.Source = "unchecked.png";
                    games_types_row3.Source = "checked.png";
                    gameSizeSelected = "6x6";
                    games_sizes_row0.Source = "unchecked.png";
                    games_sizes_row1.Source = "checked.png";
                    grid8.RowDefinitions[0].Height = 70;
                    grid8.RowDefinitions[1].Height = 70;
                    grid8.RowSpacing = 2;
                    grid6.RowDefinitions[0].Height = 0;
                    grid6.RowDefinitions[1].Height = 0;
                    grid6.RowDefinitions[2].Height = 0;
                    grid6.RowSpacing = 0;
                    // The save, timestamp, new game and pause steps run in this order in every
                    // picking branch of the type, language and size lists. Keeping those copies
                    // aligned keeps every pick behaving alike.
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                }
                else
                {
                    // Rows 0 to 2 come back at 70 with spacing 2; row 3 keeps whatever height it
                    // already has.
                    grid6.RowDefinitions[0].Height = 70;
                    grid6.RowDefinitions[1].Height = 70;
                    grid6.RowDefinitions[2].Height = 70;
                    grid6.RowSpacing = 2;
                }
            }
            else if (selection == 70)
            {
                // Codes 70 to 77 only move the language check to row n minus 70; for example 73
                // checks row 3. gameLanguageSelected, grid7's rows and the game stay as they are,
                // and nothing is saved.
                games_languages_row0.Source = "checked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 71)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "checked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 72)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "checked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 73)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "checked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 74)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "checked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 75)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "checked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 76)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "checked.png";
                games_languages_row7.Source = "unchecked.png";
            }
            else if (selection == 77)
            {
                games_languages_row0.Source = "unchecked.png";
                games_languages_row1.Source = "unchecked.png";
                games_languages_row2.Source = "unchecked.png";
                games_languages_row3.Source = "unchecked.png";
                games_languages_row4.Source = "unchecked.png";
                games_languages_row5.Source = "unchecked.png";
                games_languages_row6.Source = "unchecked.png";
                games_languages_row7.Source = "checked.png";
            }
            else if (selection == 100 || selection == 108)
            {
                // The language list uses grid7.RowSpacing as its open flag across eight rows, 0 to
                // 7. Codes 100 to 107 and 108 to 115 both pick row n. So 100 and 108 both select
                // row 0 and store Deutsch, and 115 selects row 7 and stores Portuguese.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Deutsch";
                    games_languages_row0.Source = "checked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    // All seven other rows collapse to zero height, leaving only the chosen
                    // language row visible.
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    // A language pick goes through the same save, timestamp, new game and pause
                    // steps as a type pick. Choosing a language while the list is open therefore
                    // always starts a fresh, paused game.
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    // The view scrolls back to the top only when grid6 is taller than 100. With
                    // the 286 and 70 heights this method sets, that separates an open type list
                    // from a closed one.
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    // Reopening restores the seven collapsed rows. The scroll target is the scroll
                    // view's own Y position in its parent plus 290, not its current scroll offset,
                    // so repeated taps aim at the same point: with Y at 40 the view scrolls to
                    // 330.
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    // The same grid6 test gates this scroll, so with the type list closed the
                    // reopened language list appears without moving the view.
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 101 || selection == 109)
            {
                // English keeps row 1 visible; the rows collapsed here and restored on the else
                // path are 0 and 2 to 7.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "English";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "checked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    // The reopen leaves row 1 alone, since it is the row that stayed visible while
                    // the list was closed.
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 102 || selection == 110)
            {
                // French keeps row 2, so rows 0, 1 and 3 to 7 are the ones that toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "French";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "checked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 103 || selection == 111)
            {
                // Italian keeps row 3; rows 0 to 2 and 4 to 7 toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Italian";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "checked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 104 || selection == 112)
            {
                // Spanish keeps row 4; rows 0 to 3 and 5 to 7 toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Spanish";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "checked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 105 || selection == 113)
            {
                // Dutch keeps row 5; rows 0 to 4, 6 and 7 toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Dutch";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "checked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 106 || selection == 114)
            {
                // Latin keeps row 6; rows 0 to 5 and 7 toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Latin";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "checked.png";
                    games_languages_row7.Source = "unchecked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[7].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[7].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 107 || selection == 115)
            {
                // Portuguese keeps row 7, the last row, so rows 0 to 6 toggle.
                if (grid7.RowSpacing > 0)
                {
                    gameLanguageSelected = "Portuguese";
                    games_languages_row0.Source = "unchecked.png";
                    games_languages_row1.Source = "unchecked.png";
                    games_languages_row2.Source = "unchecked.png";
                    games_languages_row3.Source = "unchecked.png";
                    games_languages_row4.Source = "unchecked.png";
                    games_languages_row5.Source = "unchecked.png";
                    games_languages_row6.Source = "unchecked.png";
                    games_languages_row7.Source = "checked.png";
                    grid7.RowDefinitions[0].Height = 0;
                    grid7.RowDefinitions[1].Height = 0;
                    grid7.RowDefinitions[2].Height = 0;
                    grid7.RowDefinitions[3].Height = 0;
                    grid7.RowDefinitions[4].Height = 0;
                    grid7.RowDefinitions[5].Height = 0;
                    grid7.RowDefinitions[6].Height = 0;
                    grid7.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, 0, true); }
                }
                else
                {
                    grid7.RowDefinitions[0].Height = 70;
                    grid7.RowDefinitions[1].Height = 70;
                    grid7.RowDefinitions[2].Height = 70;
                    grid7.RowDefinitions[3].Height = 70;
                    grid7.RowDefinitions[4].Height = 70;
                    grid7.RowDefinitions[5].Height = 70;
                    grid7.RowDefinitions[6].Height = 70;
                    grid7.RowSpacing = 2;
                    if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 290, true); }
                }
            }
            else if (selection == 8 || selection == 9 || selection == 10 || selection == 11 || (selection >= 116 && selection <= 123) || selection == 204 || selection == 205)
            {
                // Codes 8 to 11, 116 to 123, 204 and 205 only show the InstalledGames toast; 118,
                // for example, lands here. None of them changes selection state, and the ranges do
                // not overlap the list codes above, which stop at 115.
                await ScDialogs("ToastMessage", AppResources.InstalledGames, 2000);
            }
            else if (selection == 12 || selection == 13 || selection == 14 || selection == 15 || (selection >= 124 && selection <= 131) || selection == 206 || selection == 207)
            {
                // Codes 12 to 15, 124 to 131, 206 and 207 show the Purchasables toast with a
                // newline appended to the resource text.
                await ScDialogs("ToastMessage", AppResources.Purchasables + "\n", 2000);
            }
            else if (selection == 16 || selection == 17 || selection == 18 || selection == 19 || (selection >= 132 && selection <= 139) || selection == 208 || selection == 209)
            {
                // Codes 16 to 19, 132 to 139, 208 and 209 show the Subscribables toast. As with
                // the two toast branches above, nothing else changes before the label refresh at
                // the end.
                await ScDialogs("ToastMessage", AppResources.Subscribables, 2000);
            }
            else if (selection == 80)
            {
                // Codes 80 and 81 only move the size check image; gameSizeSelected, grid8 and the
                // type fields keep their values.
                games_sizes_row0.Source = "checked.png";
                games_sizes_row1.Source = "unchecked.png";
            }
            else if (selection == 81)
            {
                games_sizes_row0.Source = "unchecked.png";
                games_sizes_row1.Source = "checked.png";
            }
            else if (selection == 200 || selection == 202)
            {
                // The size list's open flag is grid8.RowSpacing, and the list has two rows. Codes
                // 200 and 202 pick row 0 and 10x10, and codes 201 and 203 pick row 1 and 6x6.
                if (grid8.RowSpacing > 0)
                {
                    gameSizeSelected = "10x10";
                    games_sizes_row0.Source = "checked.png";
                    games_sizes_row1.Source = "unchecked.png";
                    // A size pick drags the type along to keep the pairing: CasedPerfects becomes
                    // CasediXWords and CodedPerfects becomes CodediXWords. An iXWords type already
                    // suits 10x10 and is left as it is. The Cased or Coded half of the type never
                    // changes here.
                    if (gameTypeSelected == "CasedPerfects")
                    {
                        gameTypeSelected = "CasediXWords";
                        games_types_row0.Source = "checked.png";
                        games_types_row1.Source = "unchecked.png";
                        games_types_row2.Source = "unchecked.png";
                        games_types_row3.Source = "unchecked.png";
                    }
                    else if (gameTypeSelected == "CodedPerfects")
                    {
                        gameTypeSelected = "CodediXWords";
                        games_types_row0.Source = "unchecked.png";
                        games_types_row1.Source = "checked.png";
                        games_types_row2.Source = "unchecked.png";
                        games_types_row3.Source = "unchecked.png";
                    }
                    // All four type rows reopen with spacing 2, which also marks the type list
                    // open, so the next type code is handled as a pick rather than a reopen.
                    grid6.RowDefinitions[0].Height = 70;
                    grid6.RowDefinitions[1].Height = 70;
                    grid6.RowDefinitions[2].Height = 70;
                    grid6.RowDefinitions[3].Height = 70;
                    grid6.RowSpacing = 2;
                    // Only row 1 collapses; row 0 holds the chosen size, and spacing 0 marks the
                    // size list closed.
                    grid8.RowDefinitions[1].Height = 0;
                    grid8.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                }
                else
                {
                    // The closed-list path restores row 1 and the spacing without changing
                    // gameSizeSelected or the type.
                    grid8.RowDefinitions[1].Height = 70;
                    grid8.RowSpacing = 2;
                    // The scroll offset depends on which lists are open, judged by rendered
                    // height. With this method's heights: type closed at 70 and language open at 8
                    // × 70 + 7 × 2 = 574 gives Y + 54. Type open at 286 and language closed gives
                    // Y + 200. Both open gives Y + 270, and both closed matches no case, so the
                    // view stays put.
                    if (grid6.Height < 100 && grid7.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 54, true); }
                    else if (grid6.Height > 100 && grid7.Height < 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 200, true); }
                    else if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 270, true); }
                }
            }
            else if (selection == 201 || selection == 203)
            {
                // The 6x6 branch mirrors the 10x10 branch: iXWords types switch to their Perfects
                // counterparts, and both Perfects types already match 6x6 and stay.
                if (grid8.RowSpacing > 0)
                {
                    gameSizeSelected = "6x6";
                    games_sizes_row0.Source = "unchecked.png";
                    games_sizes_row1.Source = "checked.png";
                    if (gameTypeSelected == "CasediXWords")
                    {
                        gameTypeSelected = "CasedPerfects";
                        games_types_row0.Source = "unchecked.png";
                        games_types_row1.Source = "unchecked.png";
                        games_types_row2.Source = "checked.png";
                        games_types_row3.Source = "unchecked.png";
                    }
                    else if (gameTypeSelected == "CodediXWords")
                    {
                        gameTypeSelected = "CodedPerfects";
                        games_types_row0.Source = "unchecked.png";
                        games_types_row1.Source = "unchecked.png";
                        games_types_row2.Source = "unchecked.png";
                        games_types_row3.Source = "checked.png";
                    }
                    grid6.RowDefinitions[0].Height = 70;
                    grid6.RowDefinitions[1].Height = 70;
                    grid6.RowDefinitions[2].Height = 70;
                    grid6.RowDefinitions[3].Height = 70;
                    grid6.RowSpacing = 2;
                    // Row 0 collapses here because row 1, holding 6x6, is the survivor; the else
                    // path restores exactly this row.
                    grid8.RowDefinitions[0].Height = 0;
                    grid8.RowSpacing = 0;
                    await Gamer_Games_Update();
                    timeStart = DateTime.Now + TimeSpan.FromMilliseconds(1000);
                    await NewGame();
                    gameIsPaused = true;
                }
                else
                {
                    // Reopening the 10x10 row uses the same three-way scroll choice as the 10x10
                    // branch, based on the type and language grid heights.
                    grid8.RowDefinitions[0].Height = 70;
                    grid8.RowSpacing = 2;
                    if (grid6.Height < 100 && grid7.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 54, true); }
                    else if (grid6.Height > 100 && grid7.Height < 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 200, true); }
                    else if (grid6.Height > 100)
                    { await grids_6_8_scrollView.ScrollToAsync(0, grids_6_8_scrollView.Y + 270, true); }
                }
            }
            else if (selection == 250 || selection == 252)
            {
                // The purchases-done row 0 image is checked before PurchaseNewSet is awaited, so
                // it is already set if that call throws. No branch in this method unchecks it.
                inAppPurchasesDone_row0.Source = "checked.png";
                await PurchaseNewSet(string.Empty);
            }
            else if (selection == 259)
            {
                // Codes 259 and 262 only toast pre-order texts; 262 appends a newline to its
                // resource string.
                await ScDialogs("ToastMessage", AppResources.YourPreOrderedSets, 2000);
            }
            else if (selection == 262)
            {
                await ScDialogs("ToastMessage", AppResources.YourPreOrderedGames + "\n", 2000);
            }
            else if (selection == 251 || selection == 253)
            {
                // Row 1 of the purchases-done list is checked first, then RefundsAndRestore is
                // awaited with false. As with row 0, nothing here clears that check.
                inAppPurchasesDone_row1.Source = "checked.png";
                await RefundsAndRestore(false);
            }
            else if (selection == 257)
            {
                // Codes 257, 260 and 263 each show one purchase-list toast and change no state.
                await ScDialogs("ToastMessage", AppResources.YourInAppPurchasedGames, 2000);
            }
            else if (selection == 260)
            {
                await ScDialogs("ToastMessage", AppResources.YourPurchasedSets, 2000);
            }
            else if (selection == 263)
            {
                await ScDialogs("ToastMessage", AppResources.YourPurchasedGames, 2000);
            }
            else if (selection == 34)
            {
                // Code 34 resets the time and score labels to zero and checks the timer row, but
                // casediXWordsTimer keeps its value and no preferences are saved.
                timePlayed.Text = AppResources.Time + "  0:00";
                playScore.Text = "Score  0";
                casedxwordstimeron_row0.Source = "checked.png";
            }
            else if (selection == 300 || selection == 305)
            {
                // Codes 300 and 305 toggle the Cased iXWords timer. Turning it off replaces the
                // time and score texts with their disabled resources. Turning it on resets them to
                // zero and also clears the rules helper.
                if (casediXWordsTimer)
                {
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    casediXWordsTimer = false;
                    casedxwordstimeron_row0.Source = "unchecked.png";
                }
                else
                {
                    timePlayed.Text = AppResources.Time + "  0:00";
                    playScore.Text = "Score  0";
                    casediXWordsTimer = true;
                    casedxwordstimeron_row0.Source = "checked.png";
                    // The 302 and 307 branch clears the timer when the rules helper turns on, and
                    // this line does the reverse. So after either toggle the timer and the rules
                    // helper are never both true.
                    casediXWordsRulesHelper = false;
                    casedxwordsruleshelper_row2.Source = "unchecked.png";
                }
                // Preferences are saved on both paths, after every field and image has its new
                // value.
                await Gamer_Prefs_Update();
            }
            else if (selection == 31)
            {
                // Code 31 clears the rules helper and checks the matching-words row, yet leaves
                // casediXWordsMatchingWordsHelper unchanged and saves nothing.
                casediXWordsRulesHelper = false;
                casedxwordsruleshelper_row2.Source = "unchecked.png";
                casedxwordsscrolleron_row1.Source = "checked.png";
            }
            else if (selection == 301 || selection == 306)
            {
                // Codes 301 and 306 toggle the matching-words helper. Turning it off walks the
                // tapable words grid and repaints any label whose text colour equals RGB 255, 235,
                // 102 back to white. Every child must be a Label, because the foreach cast throws
                // InvalidCastException on any other view.
                if (casediXWordsMatchingWordsHelper)
                {
                    casediXWordsMatchingWordsHelper = false;
                    casedxwordsscrolleron_row1.Source = "unchecked.png";
                    foreach (Xamarin.Forms.Label label in casedGamesTapableWordsList_Grid.Children)
                    {
                        // Xamarin.Forms Color compares by component values, so only labels in
                        // exactly that colour change; a label in any other colour keeps it.
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                    }
                }
                else
                {
                    // Turning the helper on clears the rules helper but leaves the timer as it is,
                    // so the timer and the matching-words helper may both be on.
                    casediXWordsRulesHelper = false;
                    casedxwordsruleshelper_row2.Source = "unchecked.png";
                    casediXWordsMatchingWordsHelper = true;
                    casedxwordsscrolleron_row1.Source = "checked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 32)
            {
                // Code 32 clears the matching-words flag and moves the check images, but
                // casediXWordsRulesHelper itself is not set and nothing is saved.
                casediXWordsMatchingWordsHelper = false;
                casedxwordsscrolleron_row1.Source = "unchecked.png";
                casedxwordsruleshelper_row2.Source = "checked.png";
            }
            else if (selection == 302 || selection == 307)
            {
                // Codes 302 and 307 toggle the rules helper. Turning it off touches only its own
                // flag and image. Turning it on clears both the matching-words helper and the
                // timer, so of the three options the rules helper is always alone.
                if (casediXWordsRulesHelper)
                {
                    casediXWordsRulesHelper = false;
                    casedxwordsruleshelper_row2.Source = "unchecked.png";
                }
                else
                {
                    casediXWordsMatchingWordsHelper = false;
                    casedxwordsscrolleron_row1.Source = "unchecked.png";
                    casediXWordsRulesHelper = true;
                    casedxwordsruleshelper_row2.Source = "checked.png";
                    // Disabling the timer here shows the same disabled time and score texts as the
                    // timer's own off path.
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    casediXWordsTimer = false;
                    casedxwordstimeron_row0.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 33)
            {
                // Code 33 only checks the sound-effects image; casediXWordsSoundEffects is not
                // changed.
                casedxwordssoundeffects_row6.Source = "checked.png";
            }
            else if (selection == 303 || selection == 308)
            {
                // Codes 303 and 308 toggle sound effects. Turning effects off leaves the shared
                // volume untouched; only the on path writes it.
                if (casediXWordsSoundEffects)
                {
                    casediXWordsSoundEffects = false;
                    casedxwordssoundeffects_row6.Source = "unchecked.png";
                }
                else
                {
                    casediXWordsSoundEffects = true;
                    casedxwordssoundeffects_row6.Source = "checked.png";
                    // The slider's double Value is narrowed to float; a slider at 0.5 gives 0.5f.
                    // Later slider moves are not applied by this branch, only the value at the
                    // moment effects turn on.
                    Audio.Manager.EffectsVolume = (float)casediXWordsSoundEffectsVolume_Slider.Value;
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 3044)
            {
                casedxwordsbgaudio_row7.Source = "checked.png";
            }
            else if (selection == 304 || selection == 309)
            {
                // Codes 304 and 309 toggle background audio. The flag flips and is saved whatever
                // game is active, but music is stopped or started only while gameTypeSelected is
                // CasediXWords. With another type active, only the flag and its image change.
                if (casediXWordsBgAudio)
                {
                    casediXWordsBgAudio = false;
                    casedxwordsbgaudio_row7.Source = "unchecked.png";
                    if (gameTypeSelected == "CasediXWords")
                    { Audio.Manager.StopBackgroundMusic(); }
                }
                else
                {
                    casediXWordsBgAudio = true;
                    casedxwordsbgaudio_row7.Source = "checked.png";
                    if (gameTypeSelected == "CasediXWords")
                    { SoundChannelsStart(); }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 350 || selection == 352 || selection == 351 || selection == 353)
            {
            }
            else if (selection == 44)
            {
                // The Coded iXWords block repeats the Cased iXWords rules with its own fields.
                // Code 44 resets the labels and checks the timer row without touching
                // codediXWordsTimer or saving.
                timePlayed.Text = AppResources.Time + "  0:00";
                playScore.Text = "Score  0";
                codedxwordstimeron_row0.Source = "checked.png";
            }
            else if (selection == 400 || selection == 405)
            {
                // This timer toggle works the same way: off shows disabled texts, and on resets
                // the texts to zero and clears codediXWordsRulesHelper.
                if (codediXWordsTimer)
                {
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    codediXWordsTimer = false;
                    codedxwordstimeron_row0.Source = "unchecked.png";
                }
                else
                {
                    timePlayed.Text = AppResources.Time + "  0:00";
                    playScore.Text = "Score  0";
                    codediXWordsTimer = true;
                    codedxwordstimeron_row0.Source = "checked.png";
                    codediXWordsRulesHelper = false;
                    codedxwordsruleshelper_row2.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 41)
            {
                // Code 41 clears the Coded iXWords rules helper and checks the matching-words row
                // without setting its flag or saving.
                codediXWordsRulesHelper = false;
                codedxwordsruleshelper_row2.Source = "unchecked.png";
                codedxwordsscrolleron_row1.Source = "checked.png";
            }
            else if (selection == 401 || selection == 406)
            {
                // Turning the Coded iXWords matching-words helper off repaints labels in grid9
                // rather than in the tapable words grid. grid9's children must all be Labels for
                // the cast in this loop.
                if (codediXWordsMatchingWordsHelper)
                {
                    codediXWordsMatchingWordsHelper = false;
                    codedxwordsscrolleron_row1.Source = "unchecked.png";
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                    }
                }
                else
                {
                    // Enabling clears only the rules helper; the Coded iXWords timer may stay on
                    // alongside it.
                    codediXWordsRulesHelper = false;
                    codedxwordsruleshelper_row2.Source = "unchecked.png";
                    codediXWordsMatchingWordsHelper = true;
                    codedxwordsscrolleron_row1.Source = "checked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 42)
            {
                codediXWordsMatchingWordsHelper = false;
                codedxwordsscrolleron_row1.Source = "unchecked.png";
                codedxwordsruleshelper_row2.Source = "checked.png";
            }
            else if (selection == 402 || selection == 407)
            {
                // Enabling the rules helper clears the matching-words helper and the timer, the
                // same exclusivity as in the Cased iXWords block.
                if (codediXWordsRulesHelper)
                {
                    codediXWordsRulesHelper = false;
                    codedxwordsruleshelper_row2.Source = "unchecked.png";
                }
                else
                {
                    codediXWordsMatchingWordsHelper = false;
                    codedxwordsscrolleron_row1.Source = "unchecked.png";
                    codediXWordsRulesHelper = true;
                    codedxwordsruleshelper_row2.Source = "checked.png";
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    codediXWordsTimer = false;
                    codedxwordstimeron_row0.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 43)
            {
                // Code 43 only checks the image; codediXWordsSoundEffects keeps its value.
                codedxwordssoundeffects_row6.Source = "checked.png";
            }
            else if (selection == 403 || selection == 408)
            {
                if (codediXWordsSoundEffects)
                {
                    codediXWordsSoundEffects = false;
                    codedxwordssoundeffects_row6.Source = "unchecked.png";
                }
                else
                {
                    codediXWordsSoundEffects = true;
                    codedxwordssoundeffects_row6.Source = "checked.png";
                    // Only the on path copies this slider into the shared EffectsVolume, so
                    // switching effects on picks up the slider's current position.
                    Audio.Manager.EffectsVolume = (float)codediXWordsSoundEffectsVolume_Slider.Value;
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 4044)
            {
                codedxwordsbgaudio_row7.Source = "checked.png";
            }
            else if (selection == 404 || selection == 409)
            {
                // Background music reacts only when CodediXWords is the active type; otherwise
                // only the flag and its image change before the save.
                if (codediXWordsBgAudio)
                {
                    codediXWordsBgAudio = false;
                    codedxwordsbgaudio_row7.Source = "unchecked.png";
                    if (gameTypeSelected == "CodediXWords")
                    { Audio.Manager.StopBackgroundMusic(); }
                }
                else
                {
                    codediXWordsBgAudio = true;
                    codedxwordsbgaudio_row7.Source = "checked.png";
                    if (gameTypeSelected == "CodediXWords")
                    { SoundChannelsStart(); }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 45)
            {
                // Code 45 only checks the random keyboard image; all five keyboard flags are
                // unchanged.
                codedxwordsrandkeyboard_row7.Source = "checked.png";
            }
            else if (selection == 450 || selection == 455)
            {
                // Codes 450 to 454 and 455 to 459 choose one of five keyboard layouts as a radio
                // group: the chosen flag is set and the other four are cleared along with their
                // images. If the chosen one is already on, the block is skipped but preferences
                // are still saved; with random already on, code 450 changes nothing and then
                // saves.
                if (!codedxwordsrandkeyboard)
                {
                    codedxwordsrandkeyboard = true;
                    codedxwordsrandkeyboard_row7.Source = "checked.png";
                    codedxwordsletterweightkeyboard = false;
                    codedxwordsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedxwordsalphakeyboard = false;
                    codedxwordsalphakeyboard_row9.Source = "unchecked.png";
                    codedxwordsqwertykeyboard = false;
                    codedxwordsqwertykeyboard_row10.Source = "unchecked.png";
                    codedxwordsazertykeyboard = false;
                    codedxwordsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 46)
            {
                codedxwordsletterweightkeyboard_row8.Source = "checked.png";
            }
            else if (selection == 451 || selection == 456)
            {
                // For the letter-weight layout, row 8 is turned on and rows 7 and 9 to 11 are
                // turned off.
                if (!codedxwordsletterweightkeyboard)
                {
                    codedxwordsrandkeyboard = false;
                    codedxwordsrandkeyboard_row7.Source = "unchecked.png";
                    codedxwordsletterweightkeyboard = true;
                    codedxwordsletterweightkeyboard_row8.Source = "checked.png";
                    codedxwordsalphakeyboard = false;
                    codedxwordsalphakeyboard_row9.Source = "unchecked.png";
                    codedxwordsqwertykeyboard = false;
                    codedxwordsqwertykeyboard_row10.Source = "unchecked.png";
                    codedxwordsazertykeyboard = false;
                    codedxwordsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 47)
            {
                codedxwordsalphakeyboard_row9.Source = "checked.png";
            }
            else if (selection == 452 || selection == 457)
            {
                // For the alphabetical layout, row 9 is turned on and rows 7, 8, 10 and 11 are
                // turned off.
                if (!codedxwordsalphakeyboard)
                {
                    codedxwordsrandkeyboard = false;
                    codedxwordsrandkeyboard_row7.Source = "unchecked.png";
                    codedxwordsletterweightkeyboard = false;
                    codedxwordsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedxwordsalphakeyboard = true;
                    codedxwordsalphakeyboard_row9.Source = "checked.png";
                    codedxwordsqwertykeyboard = false;
                    codedxwordsqwertykeyboard_row10.Source = "unchecked.png";
                    codedxwordsazertykeyboard = false;
                    codedxwordsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 48)
            {
                codedxwordsqwertykeyboard_row10.Source = "checked.png";
            }
            else if (selection == 453 || selection == 458)
            {
                // For the QWERTY layout, row 10 is turned on and rows 7 to 9 and 11 are turned
                // off.
                if (!codedxwordsqwertykeyboard)
                {
                    codedxwordsrandkeyboard = false;
                    codedxwordsrandkeyboard_row7.Source = "unchecked.png";
                    codedxwordsletterweightkeyboard = false;
                    codedxwordsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedxwordsalphakeyboard = false;
                    codedxwordsalphakeyboard_row9.Source = "unchecked.png";
                    codedxwordsqwertykeyboard = true;
                    codedxwordsqwertykeyboard_row10.Source = "checked.png";
                    codedxwordsazertykeyboard = false;
                    codedxwordsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 49)
            {
                codedxwordsazertykeyboard_row11.Source = "checked.png";
            }
            else if (selection == 454 || selection == 459)
            {
                // For the AZERTY layout, row 11 is turned on and rows 7 to 10 are turned off, so
                // exactly one of the five stays true.
                if (!codedxwordsazertykeyboard)
                {
                    codedxwordsrandkeyboard = false;
                    codedxwordsrandkeyboard_row7.Source = "unchecked.png";
                    codedxwordsletterweightkeyboard = false;
                    codedxwordsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedxwordsalphakeyboard = false;
                    codedxwordsalphakeyboard_row9.Source = "unchecked.png";
                    codedxwordsqwertykeyboard = false;
                    codedxwordsqwertykeyboard_row10.Source = "unchecked.png";
                    codedxwordsazertykeyboard = true;
                    codedxwordsazertykeyboard_row11.Source = "checked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 480 || selection == 482 || selection == 481 || selection == 483)
            {
            }
            else if (selection == 54)
            {
                // Codes 54, 500 and 505 follow the Cased iXWords timer pattern with the Cased
                // Perfects fields; code 54 neither changes casedPerfectsTimer nor saves.
                timePlayed.Text = AppResources.Time + "  0:00";
                playScore.Text = "Score  :  0";
                casedperfectstimeron_row0.Source = "checked.png";
            }
            else if (selection == 500 || selection == 505)
            {
                // Turning the Cased Perfects timer on clears casedPerfectsRulesHelper, and the 502
                // and 507 branch clears the timer in turn.
                if (casedPerfectsTimer)
                {
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    casedPerfectsTimer = false;
                    casedperfectstimeron_row0.Source = "unchecked.png";
                }
                else
                {
                    timePlayed.Text = AppResources.Time + "  0:00";
                    playScore.Text = "Score  :  0";
                    casedPerfectsTimer = true;
                    casedperfectstimeron_row0.Source = "checked.png";
                    casedPerfectsRulesHelper = false;
                    casedperfectsruleshelper_row2.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 51)
            {
                // Code 51 clears the rules helper and checks the matching-words row only; nothing
                // is saved.
                casedPerfectsRulesHelper = false;
                casedperfectsruleshelper_row2.Source = "unchecked.png";
                casedperfectsscrolleron_row1.Source = "checked.png";
            }
            else if (selection == 501 || selection == 506)
            {
                if (casedPerfectsMatchingWordsHelper)
                {
                    casedPerfectsMatchingWordsHelper = false;
                    casedperfectsscrolleron_row1.Source = "unchecked.png";
                    // The loop uses the same casedGamesTapableWordsList_Grid as Cased iXWords, so
                    // turning off either Cased matching-words helper repaints the same labels.
                    foreach (Xamarin.Forms.Label label in casedGamesTapableWordsList_Grid.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                    }
                }
                else
                {
                    casedPerfectsRulesHelper = false;
                    casedperfectsruleshelper_row2.Source = "unchecked.png";
                    casedPerfectsMatchingWordsHelper = true;
                    casedperfectsscrolleron_row1.Source = "checked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 52)
            {
                casedPerfectsMatchingWordsHelper = false;
                casedperfectsscrolleron_row1.Source = "unchecked.png";
                casedperfectsruleshelper_row2.Source = "checked.png";
            }
            else if (selection == 502 || selection == 507)
            {
                // The Cased Perfects rules helper keeps the same exclusivity: on clears matching
                // words and the timer, and off changes only itself.
                if (casedPerfectsRulesHelper)
                {
                    casedPerfectsRulesHelper = false;
                    casedperfectsruleshelper_row2.Source = "unchecked.png";
                }
                else
                {
                    casedPerfectsMatchingWordsHelper = false;
                    casedperfectsscrolleron_row1.Source = "unchecked.png";
                    casedPerfectsRulesHelper = true;
                    casedperfectsruleshelper_row2.Source = "checked.png";
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    casedPerfectsTimer = false;
                    casedperfectstimeron_row0.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 53)
            {
                casedperfectssoundeffects_row6.Source = "checked.png";
            }
            else if (selection == 503 || selection == 508)
            {
                // Codes 503 and 508 toggle Cased Perfects sound effects. Only the on path sets
                // EffectsVolume, from this game type's own slider.
                if (casedPerfectsSoundEffects)
                {
                    casedPerfectsSoundEffects = false;
                    casedperfectssoundeffects_row6.Source = "unchecked.png";
                }
                else
                {
                    casedPerfectsSoundEffects = true;
                    casedperfectssoundeffects_row6.Source = "checked.png";
                    Audio.Manager.EffectsVolume = (float)casedPerfectsSoundEffectsVolume_Slider.Value;
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 5044)
            {
                // Code 5044 only checks the background-audio image for Cased Perfects.
                casedperfectsbgaudio_row7.Source = "checked.png";
            }
            else if (selection == 504 || selection == 509)
            {
                // Music reacts only while CasedPerfects is the selected type; the stored flag
                // flips and is saved either way.
                if (casedPerfectsBgAudio)
                {
                    casedPerfectsBgAudio = false;
                    casedperfectsbgaudio_row7.Source = "unchecked.png";
                    if (gameTypeSelected == "CasedPerfects")
                    { Audio.Manager.StopBackgroundMusic(); }
                }
                else
                {
                    casedPerfectsBgAudio = true;
                    casedperfectsbgaudio_row7.Source = "checked.png";
                    if (gameTypeSelected == "CasedPerfects")
                    { SoundChannelsStart(); }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 550 || selection == 552 || selection == 551 || selection == 553)
            {
            }
            else if (selection == 64)
            {
                // Code 64 resets the time and score texts and checks the timer row, leaving
                // codedPerfectsTimer and the saved preferences as they are.
                timePlayed.Text = AppResources.Time + "  0:00";
                playScore.Text = "Score  0";
                codedperfectstimeron_row0.Source = "checked.png";
            }
            else if (selection == 600 || selection == 605)
            {
                if (codedPerfectsTimer)
                {
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    codedPerfectsTimer = false;
                    codedperfectstimeron_row0.Source = "unchecked.png";
                }
                else
                {
                    timePlayed.Text = AppResources.Time + "  0:00";
                    playScore.Text = "Score  0";
                    codedPerfectsTimer = true;
                    codedperfectstimeron_row0.Source = "checked.png";
                    codedPerfectsRulesHelper = false;
                    codedperfectsruleshelper_row2.Source = "unchecked.png";
                    // Turning the Coded Perfects timer on also walks grid9. Labels in RGB 255,
                    // 235, 102 go white, and labels whose ClassId prefix before the first comma is
                    // label_number have their text masked to a question mark. Every child needs a
                    // non-null ClassId containing a comma, since IndexOf returning -1 makes
                    // Substring throw ArgumentOutOfRangeException.
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                        // In this example, the ClassId label_number,7 has its comma at index 12,
                        // so Substring(0, 12) gives label_number and the text becomes a question
                        // mark. The ClassId cell,3 yields cell, and that label keeps its text.
                        if (label.ClassId.Substring(0, label.ClassId.IndexOf(',')) == "label_number")
                        { label.Text = "?"; }
                    }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 61)
            {
                // Code 61 clears the Coded Perfects rules helper and moves the check to the
                // matching-words row without setting that flag or saving.
                codedPerfectsRulesHelper = false;
                codedperfectsruleshelper_row2.Source = "unchecked.png";
                codedperfectsscrolleron_row1.Source = "checked.png";
            }
            else if (selection == 601 || selection == 606)
            {
                // Turning matching words off only repaints highlighted grid9 labels. Turning it on
                // also masks every label_number text, as the timer-on path does.
                if (codedPerfectsMatchingWordsHelper)
                {
                    codedPerfectsMatchingWordsHelper = false;
                    codedperfectsscrolleron_row1.Source = "unchecked.png";
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                    }
                }
                else
                {
                    codedPerfectsMatchingWordsHelper = true;
                    codedPerfectsRulesHelper = false;
                    codedperfectsruleshelper_row2.Source = "unchecked.png";
                    codedperfectsscrolleron_row1.Source = "checked.png";
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                        if (label.ClassId.Substring(0, label.ClassId.IndexOf(',')) == "label_number")
                        { label.Text = "?"; }
                    }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 62)
            {
                // Code 62 clears the matching-words flag and checks the rules-helper image,
                // leaving codedPerfectsRulesHelper and saved preferences unchanged.
                codedPerfectsMatchingWordsHelper = false;
                codedperfectsscrolleron_row1.Source = "unchecked.png";
                codedperfectsruleshelper_row2.Source = "checked.png";
            }
            else if (selection == 602 || selection == 607)
            {
                // Turning the rules helper off masks the label_number texts with a question mark;
                // turning it on, below, reveals them instead.
                if (codedPerfectsRulesHelper)
                {
                    codedPerfectsRulesHelper = false;
                    codedperfectsruleshelper_row2.Source = "unchecked.png";
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                        if (label.ClassId.Substring(0, label.ClassId.IndexOf(',')) == "label_number")
                        { label.Text = "?"; }
                    }
                }
                else
                {
                    // Enabling the rules helper clears matching words and the timer, then rewrites
                    // grid9 labels, so the timer and the revealed numbers are never on together
                    // after this branch.
                    codedPerfectsMatchingWordsHelper = false;
                    codedperfectsscrolleron_row1.Source = "unchecked.png";
                    codedPerfectsRulesHelper = true;
                    codedperfectsruleshelper_row2.Source = "checked.png";
                    timePlayed.Text = AppResources.Time + "  :  " + AppResources.TimeDisabled;
                    playScore.Text = "Score  :  " + AppResources.ScoreDisabled;
                    codedPerfectsTimer = false;
                    codedperfectstimeron_row0.Source = "unchecked.png";
                    foreach (Xamarin.Forms.Label label in grid9.Children)
                    {
                        if (label.TextColor == Color.FromRgb(255, 235, 102))
                        { label.TextColor = Color.White; }
                        // The revealed text is everything after the first comma: label_number,7
                        // shows 7, and label_number,12,x would show 12,x because only the first
                        // comma splits.
                        if (label.ClassId.Substring(0, label.ClassId.IndexOf(',')) == "label_number")
                        { label.Text = label.ClassId.Substring(1 + label.ClassId.IndexOf(',')); }
                    }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 63)
            {
                // Code 63 sets codedPerfectsSoundEffects as well as its image, without saving
                // preferences.
                codedPerfectsSoundEffects = true;
                codedperfectssoundeffects_row6.Source = "checked.png";
            }
            else if (selection == 603 || selection == 608)
            {
                // Codes 603 and 608 toggle Coded Perfects sound effects, writing EffectsVolume
                // from this type's slider only when turning them on.
                if (codedPerfectsSoundEffects)
                {
                    codedPerfectsSoundEffects = false;
                    codedperfectssoundeffects_row6.Source = "unchecked.png";
                }
                else
                {
                    codedPerfectsSoundEffects = true;
                    codedperfectssoundeffects_row6.Source = "checked.png";
                    Audio.Manager.EffectsVolume = (float)codedPerfectsSoundEffectsVolume_Slider.Value;
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 6044)
            {
                // Code 6044 only checks the Coded Perfects background-audio image.
                codedperfectsbgaudio_row7.Source = "checked.png";
            }
            else if (selection == 604 || selection == 609)
            {
                // Music stops or starts only while CodedPerfects is the selected type; the flag is
                // saved whichever type is active.
                if (codedPerfectsBgAudio)
                {
                    codedPerfectsBgAudio = false;
                    codedperfectsbgaudio_row7.Source = "unchecked.png";
                    if (gameTypeSelected == "CodedPerfects")
                    { Audio.Manager.StopBackgroundMusic(); }
                }
                else
                {
                    codedPerfectsBgAudio = true;
                    codedperfectsbgaudio_row7.Source = "checked.png";
                    if (gameTypeSelected == "CodedPerfects")
                    { SoundChannelsStart(); }
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 65)
            {
                // Code 65 only checks the random keyboard image for Coded Perfects; its flags are
                // unchanged.
                codedperfectsrandkeyboard_row7.Source = "checked.png";
            }
            else if (selection == 650 || selection == 655)
            {
                // The Coded Perfects keyboards form the same five-way radio group as the Coded
                // iXWords ones, with separate fields, so choosing a layout for one type never
                // changes the other's.
                if (!codedperfectsrandkeyboard)
                {
                    codedperfectsrandkeyboard = true;
                    codedperfectsrandkeyboard_row7.Source = "checked.png";
                    codedperfectsletterweightkeyboard = false;
                    codedperfectsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedperfectsalphakeyboard = false;
                    codedperfectsalphakeyboard_row9.Source = "unchecked.png";
                    codedperfectsqwertykeyboard = false;
                    codedperfectsqwertykeyboard_row10.Source = "unchecked.png";
                    codedperfectsazertykeyboard = false;
                    codedperfectsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 66)
            {
                codedperfectsletterweightkeyboard_row8.Source = "checked.png";
            }
            else if (selection == 651 || selection == 656)
            {
                if (!codedperfectsletterweightkeyboard)
                {
                    codedperfectsrandkeyboard = false;
                    codedperfectsrandkeyboard_row7.Source = "unchecked.png";
                    codedperfectsletterweightkeyboard = true;
                    codedperfectsletterweightkeyboard_row8.Source = "checked.png";
                    codedperfectsalphakeyboard = false;
                    codedperfectsalphakeyboard_row9.Source = "unchecked.png";
                    codedperfectsqwertykeyboard = false;
                    codedperfectsqwertykeyboard_row10.Source = "unchecked.png";
                    codedperfectsazertykeyboard = false;
                    codedperfectsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 67)
            {
                codedperfectsalphakeyboard_row9.Source = "checked.png";
            }
            else if (selection == 652 || selection == 657)
            {
                if (!codedperfectsalphakeyboard)
                {
                    codedperfectsrandkeyboard = false;
                    codedperfectsrandkeyboard_row7.Source = "unchecked.png";
                    codedperfectsletterweightkeyboard = false;
                    codedperfectsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedperfectsalphakeyboard = true;
                    codedperfectsalphakeyboard_row9.Source = "checked.png";
                    codedperfectsqwertykeyboard = false;
                    codedperfectsqwertykeyboard_row10.Source = "unchecked.png";
                    codedperfectsazertykeyboard = false;
                    codedperfectsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 68)
            {
                codedperfectsqwertykeyboard_row10.Source = "checked.png";
            }
            else if (selection == 653 || selection == 658)
            {
                if (!codedperfectsqwertykeyboard)
                {
                    codedperfectsrandkeyboard = false;
                    codedperfectsrandkeyboard_row7.Source = "unchecked.png";
                    codedperfectsletterweightkeyboard = false;
                    codedperfectsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedperfectsalphakeyboard = false;
                    codedperfectsalphakeyboard_row9.Source = "unchecked.png";
                    codedperfectsqwertykeyboard = true;
                    codedperfectsqwertykeyboard_row10.Source = "checked.png";
                    codedperfectsazertykeyboard = false;
                    codedperfectsazertykeyboard_row11.Source = "unchecked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 69)
            {
                codedperfectsazertykeyboard_row11.Source = "checked.png";
            }
            else if (selection == 654 || selection == 659)
            {
                if (!codedperfectsazertykeyboard)
                {
                    codedperfectsrandkeyboard = false;
                    codedperfectsrandkeyboard_row7.Source = "unchecked.png";
                    codedperfectsletterweightkeyboard = false;
                    codedperfectsletterweightkeyboard_row8.Source = "unchecked.png";
                    codedperfectsalphakeyboard = false;
                    codedperfectsalphakeyboard_row9.Source = "unchecked.png";
                    codedperfectsqwertykeyboard = false;
                    codedperfectsqwertykeyboard_row10.Source = "unchecked.png";
                    codedperfectsazertykeyboard = true;
                    codedperfectsazertykeyboard_row11.Source = "checked.png";
                }
                await Gamer_Prefs_Update();
            }
            else if (selection == 680 || selection == 682 || selection == 681 || selection == 683)
            {
            }
            else if (selection == 701)
            {
                // Code 701 awaits ScoresDisplay and changes no settings.
                await ScoresDisplay();
            }
            else if (selection == 702)
            {
                // Code 702 shows a single toast and changes no state.
                await ScDialogs("ToastMessage", AppResources.iXWordsGameCenterComingSoon, 4000);
            }
            else if (selection == 703)
            {
                // The reset is awaited before ScoresDisplay, so the display reads the cleared
                // scores and win stacks rather than the old ones.
                await ResetScoresAndWinStacksProcedure();
                await ScoresDisplay();
            }
            else if (selection == 1102)
            {
                // Codes 1102, 1202, 1302 and 1402 first await PreferencesScreenDirectAccess and
                // only then toast the rules-helper notice for one game type, so the toast follows
                // the screen change.
                await PreferencesScreenDirectAccess();
                await ScDialogs("ToastMessage", AppResources.ActiveRulesDiscoveryHelperCasediXWords, 4000);
            }
            else if (selection == 1202)
            {
                await PreferencesScreenDirectAccess();
                await ScDialogs("ToastMessage", AppResources.ActiveRulesDiscoveryHelperCodediXWords, 4000);
            }
            else if (selection == 1302)
            {
                await PreferencesScreenDirectAccess();
                await ScDialogs("ToastMessage", AppResources.ActiveRulesDiscoveryHelperCasedPerfects, 4000);
            }
            else if (selection == 1402)
            {
                await PreferencesScreenDirectAccess();
                await ScDialogs("ToastMessage", AppResources.ActiveRulesDiscoveryHelperCodedPerfects, 4000);
            }
            // This runs after every branch, including unmatched codes and codes whose branch is
            // empty, so each call refreshes scores2_Label with the awaited text from
            // Scores2_Label_activeRulesSet.
            scores2_Label.Text = await Scores2_Label_activeRulesSet();
            // The result is the same fixed text on every completed path, so callers cannot learn
            // from it which branch ran.
            return "Done";
        }
    }
}
