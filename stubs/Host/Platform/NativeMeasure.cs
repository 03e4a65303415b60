// Stand-in for the measure of Android's native views: the size a text, a button or an input would take, from its font size.
using System;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.Host.Platform
{
    internal static class NativeMeasure
    {
        /// <summary>An average glyph is taken as 0.55 of the font size wide; a line as 1.2 of it high.</summary>
        public static SizeRequest Measure(VisualElement view, double widthConstraint, double heightConstraint)
        {
            switch (view)
            {
                case Label label:
                    return Text(LabelText(label), label.FontSize, widthConstraint, 0, 0);
                case Button button:
                    return Text(button.Text, button.FontSize, widthConstraint, 32, 24, 48);
                case Entry entry:
                    return Input(entry.Text ?? entry.Placeholder, entry.FontSize, widthConstraint);
                case Editor editor:
                    return Input(editor.Text ?? editor.Placeholder, editor.FontSize, widthConstraint);
                case SearchBar searchBar:
                    return Input(searchBar.Text ?? searchBar.Placeholder, searchBar.FontSize, widthConstraint);
                case Picker picker:
                    // The item's ToString is shown and ItemDisplayBinding is ignored, though
                    // Xamarin.Forms uses that binding to make a picker's item text.
                    return Input(picker.SelectedItem?.ToString() ?? picker.Title, picker.FontSize, widthConstraint);
                case DatePicker datePicker:
                    return Input(datePicker.Date.ToString(datePicker.Format), datePicker.FontSize, widthConstraint);
                case TimePicker timePicker:
                    // The picker's Format is ignored, so 9:05 reads 09:05:00, where Xamarin.Forms
                    // formats the shown time with Format.
                    return Input(timePicker.Time.ToString(), timePicker.FontSize, widthConstraint);
                case Switch _:
                    return new SizeRequest(new Size(52, 32));
                case CheckBox _:
                    return new SizeRequest(new Size(32, 32));
                case ActivityIndicator _:
                    return new SizeRequest(new Size(48, 48));
                case ProgressBar _:
                    return new SizeRequest(new Size(Bounded(widthConstraint, 100), 4));
                case Slider _:
                    return new SizeRequest(new Size(Bounded(widthConstraint, 100), 32));
                default:
                    // Images and drawn views have no size of their own until a source is decoded.
                    return new SizeRequest(new Size(0, 0));
            }
        }

        private static string LabelText(Label label)
            => label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

        private static SizeRequest Text(string text, double fontSize, double widthConstraint, double padX, double padY, double minHeight = 0)
        {
            if (fontSize <= 0)
            {
                fontSize = 14;
            }

            var lines = (text ?? string.Empty).Split('\n');
            var glyph = fontSize * 0.55;
            var available = Math.Max(glyph, Bounded(widthConstraint, double.MaxValue) - padX);
            var lineCount = 0;
            var widest = 0.0;
            foreach (var line in lines)
            {
                var width = line.Length * glyph;
                // Wrapping counts characters, not words as Android breaks them. For a label, 20
                // characters at font 14 are 20 × 7.7 = 154 wide, and with 100 available they take
                // two lines.
                var wrapped = Math.Max(1, (int)Math.Ceiling(width / available));
                lineCount += wrapped;
                widest = Math.Max(widest, Math.Min(width, available));
            }

            var height = Math.Max(minHeight, lineCount * fontSize * 1.2 + padY);
            return new SizeRequest(new Size(Math.Ceiling(widest + padX), Math.Ceiling(height)), new Size(padX, height));
        }

        private static SizeRequest Input(string text, double fontSize, double widthConstraint)
        {
            var size = Text(text, fontSize, widthConstraint, 16, 16, 48).Request;
            return new SizeRequest(new Size(Bounded(widthConstraint, Math.Max(size.Width, 200)), size.Height));
        }

        private static double Bounded(double constraint, double otherwise)
            => double.IsInfinity(constraint) || double.IsNaN(constraint) ? otherwise : constraint;
    }
}
