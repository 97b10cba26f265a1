// Part of the phone's stand-in: the screen as text. The visible labels, buttons, entries, pickers
// and sliders in page order, a grid of plain cells a line per row, and grid1 as the player sees it:
// # a blank cell, _ a hidden letter, a number a coded cell, a letter a placed one; [x] marks the
// highlighted run and {x} the orange cell. Views are shown by text; "name:" is the field name.
using System.Text;
using Xamarin.Forms;

namespace Host
{
    static class Screen
    {
        static readonly Color Highlight = Color.FromRgb(255, 235, 102);
        static readonly Color Orange = Color.FromRgba(255, 205, 0, 255);

        public static string Render(Phone phone)
        {
            var text = new StringBuilder();
            Write(phone, phone.Page.Content, text);
            return text.ToString().TrimEnd() + "\n";
        }

        static IEnumerable<Element> Children(Element element) => ((IElementController)element).LogicalChildren;

        static bool Shown(Element element) => !(element is VisualElement visual) || visual.IsVisible;

        /// <summary>The visible views, in page order.</summary>
        public static IEnumerable<View> VisibleViews(Element element)
        {
            if (!Shown(element)) yield break;
            if (element is View view) yield return view;
            foreach (var child in Children(element))
                foreach (var v in VisibleViews(child))
                    yield return v;
        }

        static void Write(Phone phone, Element element, StringBuilder text)
        {
            if (element == null || !Shown(element)) return;
            if (element is Grid grid && phone.NameOf(grid) == "grid1") { WriteGrid1(grid, text); return; }
            var children = Children(element).ToList();
            if (element is Grid cells && children.Count > 0 && children.All(c => c is Label || c is Image || c is Button))
            {
                foreach (var row in children.Where(Shown).GroupBy(Grid.GetRow).OrderBy(r => r.Key))
                {
                    string line = string.Join(" | ", row.GroupBy(Grid.GetColumn).OrderBy(c => c.Key)
                        .Select(c => string.Join(" ", c.Select(v => Leaf(phone, (View)v)).Where(s => s != null))).Where(s => s.Length > 0));
                    if (line.Length > 0) text.AppendLine(line);
                }
                return;
            }
            if (element is View leaf && children.Count == 0)
            {
                string shown = Leaf(phone, leaf);
                if (shown != null) text.AppendLine(shown);
                return;
            }
            foreach (var child in children) Write(phone, child, text);
        }

        static string Leaf(Phone phone, View view)
        {
            string name = phone.NameOf(view);
            string prefix = name != null ? name + ": " : string.Empty;
            switch (view)
            {
                case Label label:
                    string labelText = label.Text?.Trim();
                    if (string.IsNullOrEmpty(labelText) || label.TextColor == Color.Transparent) return null;
                    if (label.ClassId == "label_word_strike" || label.ClassId?.StartsWith("label_letter_strike") == true) labelText = "~" + labelText + "~";
                    else if (label.TextColor == Highlight) labelText = "*" + labelText + "*";
                    return prefix + labelText;
                case Button button: return "[" + button.Text + "]";
                case Entry entry: return "<entry " + prefix + entry.Text + ">";
                case Picker picker:
                    return "<picker " + prefix + string.Join("  ", picker.Items.Select((item, i) => i + ") " + item + (i == picker.SelectedIndex ? " (picked)" : string.Empty))) + ">";
                case Slider slider: return "<slider " + prefix + slider.Value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + ">";
                case Image image:
                    string file = (image.Source as FileImageSource)?.File;
                    if (file == "checked.png") return "[x]";
                    if (file == "unchecked.png") return "[ ]";
                    return image.GestureRecognizers.Count > 0 ? "(" + (name ?? file) + ")" : null;
                default: return null;
            }
        }

        /// <summary>Columns and rows are numbered from 1 as the cells' ClassId "column,row" is.</summary>
        static void WriteGrid1(Grid grid, StringBuilder text)
        {
            var cells = grid.Children.OfType<Label>().ToList();
            if (cells.Count == 0) return;
            int columns = cells.Max(Grid.GetColumn) + 1;
            text.AppendLine("    " + string.Concat(Enumerable.Range(1, columns).Select(c => c.ToString().PadLeft(2).PadRight(4))));
            foreach (var row in cells.GroupBy(Grid.GetRow).OrderBy(r => r.Key))
            {
                text.Append((row.Key + 1).ToString().PadLeft(2) + "  ");
                foreach (var cell in row.OrderBy(Grid.GetColumn))
                {
                    string content = cell.Text == " " ? "#"
                        : cell.HorizontalTextAlignment == TextAlignment.Start ? cell.Text
                        : cell.TextColor == Color.Transparent ? "_" : cell.Text;
                    if (cell.BackgroundColor == Orange) content = "{" + content + "}";
                    else if (cell.BackgroundColor == Highlight) content = "[" + content + "]";
                    else content = " " + content + " ";
                    text.Append(content.PadRight(4));
                }
                text.AppendLine();
            }
        }
    }
}
