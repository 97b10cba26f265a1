using Host;
using Xamarin.Forms;

/// <summary>Plays the cased games from the host as a player does.</summary>
static class Play
{
    public static readonly Color Highlight = Color.FromRgb(255, 235, 102);

    /// <summary>The solution's words (upper case) with their cells "column,row", rows then columns.</summary>
    public static List<(string Word, List<string> Cells)> Words(Phone phone)
    {
        string grid = phone.Get<string>("gridNew");
        int n = phone.Get<int>("colsnb");
        var words = new List<(string, List<string>)>();
        void Scan(Func<int, int, (int Column, int Row)> cell)
        {
            for (int line = 0; line < n; line++)
            {
                var run = new List<(int, int)>();
                for (int i = 0; i <= n; i++)
                {
                    var (c, r) = i < n ? cell(line, i) : (-1, -1);
                    if (i < n && grid[r * n + c] != ' ') { run.Add((c, r)); continue; }
                    if (run.Count > 1)
                        words.Add((string.Concat(run.Select(x => grid[x.Item2 * n + x.Item1])).ToUpper(), run.Select(x => (x.Item1 + 1) + "," + (x.Item2 + 1)).ToList()));
                    run.Clear();
                }
            }
        }
        Scan((line, i) => (i, line));
        Scan((line, i) => (line, i));
        return words;
    }

    public static List<string> Highlighted(Phone phone) => phone.Loop.Invoke(() =>
        phone.Field<Grid>("grid1").Children.Where(c => c.BackgroundColor == Highlight).Select(c => c.ClassId).ToList());

    /// <summary>Taps the word's first cell until its run is highlighted, then the word in the list.</summary>
    public static void Place(Phone phone, string word, List<string> cells)
    {
        for (int tries = 0; tries < 2 && !Highlighted(phone).SequenceEqual(cells); tries++)
            phone.Execute("tap " + cells[0]);
        phone.Loop.Invoke(() =>
        {
            var label = phone.Field<Grid>("casedGamesTapableWordsList_Grid").Children
                .First(v => v.IsVisible && v.ClassId != "label_word_strike" && ((Label)v).Text == word);
            Phone.Tap(label);
            return 0;
        });
    }

    /// <summary>Places every word but the last ones given, then those.</summary>
    public static void Solve(Phone phone, int wordsLeft = 0)
    {
        var words = Words(phone);
        foreach (var (word, cells) in words.Take(words.Count - wordsLeft))
            Place(phone, word, cells);
    }
}
