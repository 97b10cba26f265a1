/*
 * Fills the scores grid for the game type in gameTypeSelected, then shows its scroll view. Text
 * files are read through fileService: a comma-separated score list for the chosen type, a
 * one-value-per-line stats file for that type, and the same stats files for four fixed game types,
 * which feed all-game totals. Existing grid labels are removed first. Then one row of four labels
 * is added per score line, followed by nine full-width summary rows placed after the score rows by
 * way of the class field i. The method also writes the class fields i, percentage,
 * allGames_Victories and allGames_Played, and may clear rateThisApp and start the rating prompt
 * before returning the constant string "Done".
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using xwords04.Resx;

namespace xwords04
{
	public partial class xwords04Page : ContentPage
	{
		/// <summary>
		/// All six files are loaded before grid15 is cleared, so a failed load leaves the old grid
		/// in place. A parse error in a stats file surfaces only after the score rows have already
		/// been added.
		/// </summary>
		private async Task<string> scoresSetupForAChosenGametype()
		{
			// Each line of the scores file must hold at least four comma-separated fields, since
			// fields 1 to 3 are shown; field 0 is not shown, the row number is used instead. A
			// trailing newline leaves an empty last line, which fails on scoreFields[1].
			string[] scoresRows = (await fileService.LoadTextAsync(gameTypeSelected.ToLower() + "_scores.txt")).Split('\n');
			// The chosen type's stats file is read by entry index. Entries 0 to 3 feed the four
			// streak rows, entry 4 is shown as games won, entries 4 plus 5 as games played, and
			// entry 6 as the last score, so the file needs at least seven entries.
			string[] winAndLosingStack = (await fileService.LoadTextAsync(gameTypeSelected.ToLower() + "_winnandlosingstack.txt")).Split('\n');
			// The four fixed-type stats files are loaded whatever type is chosen, so when the
			// chosen type is one of these, its file is read twice. Only entries 4 and 5 of each
			// are used, for the all-games rows.
			string[] winAndLosingStack_CasediXWords = (await fileService.LoadTextAsync(("CasediXWords".ToLower() + "_winnandlosingstack.txt"))).Split('\n');
			string[] winAndLosingStack_CodediXWords = (await fileService.LoadTextAsync(("CodediXWords".ToLower() + "_winnandlosingstack.txt"))).Split('\n');
			string[] winAndLosingStack_CasedPerfects = (await fileService.LoadTextAsync(("CasedPerfects".ToLower() + "_winnandlosingstack.txt"))).Split('\n');
			string[] winAndLosingStack_CodedPerfects = (await fileService.LoadTextAsync(("CodedPerfects".ToLower() + "_winnandlosingstack.txt"))).Split('\n');

			string[] scoreFields = String.Empty.Split(',');
			// Enumerable.Reverse buffers the children before yielding any, so removing from
			// grid15.Children inside this loop does not disturb the enumeration. Because foreach
			// casts each child to Label, every child present here must be a Label.
			foreach (Label vue in grid15.Children.Reverse())
				grid15.Children.Remove(vue);
			// i is a class field, not a local. After the loop it equals scoresRows.Length, and the
			// summary rows are placed at i + 1 to i + 9. For example, with 10 score lines, rows 0
			// to 9 hold scores, row 10 stays empty and the summaries take rows 11 to 19.
			i = 0;
			for (i = 0; i < scoresRows.Length; i++)
			{
				scoreFields = scoresRows[i].Split(',');
				Label lbl0 = new Label { Text = (i + 1).ToString(), FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
				// Android is given the font file and family joined by '#', while iOS takes the
				// family name alone. Any other platform keeps the default font. The same choice is
				// repeated for every label below.
				if (activePlatform == "iOS")
					lbl0.FontFamily = "Lobster-Regular";
				else if (activePlatform == "Android")
					lbl0.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
				// Row 0 is one size step larger than the other rows: Large versus Medium on
				// tablets, Medium versus Small elsewhere. The same rule is applied to all four
				// columns of the row.
				if (i == 0)
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl0.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
					else
						lbl0.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl0.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
					else
						lbl0.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				}
				grid15.Children.Add(lbl0, 0, i);

				// Fields 1 to 3 go to columns 1 to 3 unchanged, so column c shows field c of the
				// line.
				Label lbl1 = new Label { Text = scoreFields[1], FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
				if (activePlatform == "iOS")
					lbl1.FontFamily = "Lobster-Regular";
				else if (activePlatform == "Android")
					lbl1.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
				if (i == 0)
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl1.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
					else
						lbl1.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl1.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
					else
						lbl1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				}
				grid15.Children.Add(lbl1, 1, i);

				Label lbl2 = new Label { Text = scoreFields[2], FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
				if (activePlatform == "iOS")
					lbl2.FontFamily = "Lobster-Regular";
				else if (activePlatform == "Android")
					lbl2.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
				if (i == 0)
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl2.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
					else
						lbl2.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl2.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
					else
						lbl2.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				}
				grid15.Children.Add(lbl2, 2, i);

				Label lbl3 = new Label { Text = scoreFields[3], FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
				if (activePlatform == "iOS")
					lbl3.FontFamily = "Lobster-Regular";
				else if (activePlatform == "Android")
					lbl3.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
				if (i == 0)
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl3.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
					else
						lbl3.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				}
				else
				{
					if (Device.Idiom == TargetIdiom.Tablet)
						lbl3.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
					else
						lbl3.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				}
				grid15.Children.Add(lbl3, 3, i);
			}

			// lbl8 is the only summary row that uses the larger heading size. The summary rows
			// after it use the same sizes as ordinary score rows.
			Label lbl8 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl8.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl8.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl8.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
			else
				lbl8.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			// Entry 6 must parse as an integer, or int.Parse throws. A value of zero or below
			// shows the None text instead of the number.
			if (int.Parse(winAndLosingStack[6]) > 0)
				lbl8.Text = AppResources.LastScore + " = " + winAndLosingStack[6];
			else
				lbl8.Text = AppResources.LastScore + " = " + AppResources.None;
			grid15.Children.Add(lbl8, 0, i + 1);
			// Each summary label spans all four columns, so its text runs the full width of the
			// table instead of sitting in column 0.
			Grid.SetColumnSpan(lbl8, 4);

			Label lbl8a = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl8a.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl8a.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl8a.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl8a.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			// When scores2_Label's text contains a dash, only the part before it is kept, and the
			// one character just before the dash is dropped too. For "Abc - x" the dash is at
			// index 4, and Substring(0, 3) gives "Abc". A dash at index 0 would ask for length -1
			// and throw. The same trimming is repeated for lbl9 to lbl12.
			if (scores2_Label.Text.IndexOf('-') > -1)
				lbl8a.Text = scores2_Label.Text.Substring(0, scores2_Label.Text.IndexOf('-') - 1) + " " + AppResources.Games + " " + AppResources.Played + " = " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5]));
			else
				lbl8a.Text = scores2_Label.Text + " " + AppResources.Games + " " + AppResources.Played + " = " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5]));
			// Games played for the chosen type is entry 4 plus entry 5, each parsed as int. The
			// same sum is computed again for lbl8b and for the percentage.
			grid15.Children.Add(lbl8a, 0, i + 2);
			Grid.SetColumnSpan(lbl8a, 4);

			Label lbl8b = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl8b.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl8b.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl8b.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl8b.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			// won / (won + lost) is computed in double, so 0 of 0 yields NaN instead of throwing.
			// The text is cut to five characters, not rounded. For example, 2 of 3 gives
			// 66.666666..., which becomes "  (66.66%)"; 1 of 1 gives "100", which becomes "
			// (100%)"; NaN gives an empty string.
			percentage = (((Double)int.Parse(winAndLosingStack[4]) / (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5]))) * 100).ToString();
			if (percentage.Length > 5)
				percentage = "  (" + percentage.Substring(0, 5) + "%)";
			else if (percentage != "NaN")
				percentage = "  (" + percentage + "%)";
			else
				percentage = String.Empty;
			// Only these four type names get a won line. For any other gameTypeSelected, lbl8b is
			// still added to the grid, with no text.
			if (gameTypeSelected == "CasediXWords")
				lbl8b.Text = AppResources.CasediXWordsWon + " = " + winAndLosingStack[4] + " " + AppResources.Of + " " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5])) + percentage;
			else if (gameTypeSelected == "CodediXWords")
				lbl8b.Text = AppResources.CodediXWordsWon + " = " + winAndLosingStack[4] + " " + AppResources.Of + " " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5])) + percentage;
			else if (gameTypeSelected == "CasedPerfects")
				lbl8b.Text = AppResources.CasedPerfectsWon + " = " + winAndLosingStack[4] + " " + AppResources.Of + " " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5])) + percentage;
			else if (gameTypeSelected == "CodedPerfects")
				lbl8b.Text = AppResources.CodedPerfectsWon + " = " + winAndLosingStack[4] + " " + AppResources.Of + " " + (int.Parse(winAndLosingStack[4]) + int.Parse(winAndLosingStack[5])) + percentage;
			grid15.Children.Add(lbl8b, 0, i + 3);
			Grid.SetColumnSpan(lbl8b, 4);

			Label lbl9 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl9.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl9.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl9.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl9.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

			// The four streak rows show entries 0 to 3 of the chosen type's file as raw text,
			// without parsing them.
			if (scores2_Label.Text.IndexOf('-') > -1)
				lbl9.Text = scores2_Label.Text.Substring(0, scores2_Label.Text.IndexOf('-') - 1) + " " + AppResources.CurrentWinStack + " = " + winAndLosingStack[0];
			else
				lbl9.Text = scores2_Label.Text + " " + AppResources.CurrentWinStack + " = " + winAndLosingStack[0];
			grid15.Children.Add(lbl9, 0, i + 4);
			Grid.SetColumnSpan(lbl9, 4);

			Label lbl10 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl10.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl10.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl10.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl10.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			if (scores2_Label.Text.IndexOf('-') > -1)
				lbl10.Text = scores2_Label.Text.Substring(0, scores2_Label.Text.IndexOf('-') - 1) + " " + AppResources.BestWinStack + " = " + winAndLosingStack[1];
			else
				lbl10.Text = scores2_Label.Text + " " + AppResources.BestWinStack + " = " + winAndLosingStack[1];
			grid15.Children.Add(lbl10, 0, i + 5);
			Grid.SetColumnSpan(lbl10, 4);

			Label lbl11 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl11.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl11.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl11.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl11.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			if (scores2_Label.Text.IndexOf('-') > -1)
				lbl11.Text = scores2_Label.Text.Substring(0, scores2_Label.Text.IndexOf('-') - 1) + " " + AppResources.CurrentLosingStack + " = " + winAndLosingStack[2];
			else
				lbl11.Text = scores2_Label.Text + " " + AppResources.CurrentLosingStack + " = " + winAndLosingStack[2];
			grid15.Children.Add(lbl11, 0, i + 6);
			Grid.SetColumnSpan(lbl11, 4);

			Label lbl12 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl12.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl12.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl12.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl12.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			if (scores2_Label.Text.IndexOf('-') > -1)
				lbl12.Text = scores2_Label.Text.Substring(0, scores2_Label.Text.IndexOf('-') - 1) + " " + AppResources.WorstLosingStack + " = " + winAndLosingStack[3];
			else
				lbl12.Text = scores2_Label.Text + " " + AppResources.WorstLosingStack + " = " + winAndLosingStack[3];
			grid15.Children.Add(lbl12, 0, i + 7);
			Grid.SetColumnSpan(lbl12, 4);

			Label lbl13 = new Label();
			// Games played over all types sums entries 4 and 5 of each of the four fixed-type
			// files. The chosen type's own stats array is not used here.
			lbl13.Text = AppResources.AllGames + " " + AppResources.Played + " = " + (int.Parse(winAndLosingStack_CasediXWords[4]) + int.Parse(winAndLosingStack_CasediXWords[5]) + int.Parse(winAndLosingStack_CodediXWords[4]) + int.Parse(winAndLosingStack_CodediXWords[5]) + int.Parse(winAndLosingStack_CasedPerfects[4]) + int.Parse(winAndLosingStack_CasedPerfects[5]) + int.Parse(winAndLosingStack_CodedPerfects[4]) + int.Parse(winAndLosingStack_CodedPerfects[5]));
			lbl13.FontAttributes = FontAttributes.Bold;
			lbl13.HorizontalTextAlignment = TextAlignment.Center;
			lbl13.VerticalTextAlignment = TextAlignment.Center;
			lbl13.TextColor = Color.Black;
			lbl13.BackgroundColor = Color.FromRgba(255, 245, 235, 255);

			if (activePlatform == "iOS")
				lbl13.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl13.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl13.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl13.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

			grid15.Children.Add(lbl13, 0, i + 8);
			Grid.SetColumnSpan(lbl13, 4);

			Label lbl14 = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.Black, BackgroundColor = Color.FromRgba(255, 245, 235, 255) };
			if (activePlatform == "iOS")
				lbl14.FontFamily = "Lobster-Regular";
			else if (activePlatform == "Android")
				lbl14.FontFamily = "Lobster-Regular.ttf#Lobster-Regular";
			if (Device.Idiom == TargetIdiom.Tablet)
				lbl14.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			else
				lbl14.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			// allGames_Victories and allGames_Played are class fields, so these totals keep their
			// values after the method returns. Played is built as victories plus the four entry-5
			// values, which matches the sum shown in lbl13.
			allGames_Victories = int.Parse(winAndLosingStack_CasediXWords[4]) + int.Parse(winAndLosingStack_CodediXWords[4]) + int.Parse(winAndLosingStack_CasedPerfects[4]) + int.Parse(winAndLosingStack_CodedPerfects[4]);
			allGames_Played = allGames_Victories + int.Parse(winAndLosingStack_CasediXWords[5]) + int.Parse(winAndLosingStack_CodediXWords[5]) + int.Parse(winAndLosingStack_CasedPerfects[5]) + int.Parse(winAndLosingStack_CodedPerfects[5]);
			// The percentage is formatted the same way as above. NaN, and so no percentage, arises
			// when allGames_Played and allGames_Victories are both 0.
			percentage = (((Double)allGames_Victories / (allGames_Played)) * 100).ToString();
			if (percentage.Length > 5)
				percentage = "  (" + percentage.Substring(0, 5) + "%)";
			else if (percentage != "NaN")
				percentage = "  (" + percentage + "%)";
			else
				percentage = String.Empty;
			lbl14.Text = AppResources.AllGamesWon + " = " + allGames_Victories.ToString() + " " + AppResources.Of + " " + allGames_Played.ToString() + percentage;
			grid15.Children.Add(lbl14, 0, i + 9);
			Grid.SetColumnSpan(lbl14, 4);

			// The scroll view is reset to the top without animation before it is made visible, so
			// a table rebuilt for another type is shown from its first row.
			await grid_15_scrollView.ScrollToAsync(0, 0, false);
			grid_15_scrollView.IsVisible = true;

			if (rateThisApp)
			{
				// The flag is cleared before awaiting RateThisAppIniter, so a second call that
				// starts during that await does not run the rating prompt again.
				rateThisApp = false;
				await RateThisAppIniter();
			}
			// The result is always "Done". Callers learn of completion from the Task, not from the
			// text.
			return "Done";
		}
	}
}
