// Stands in for Mono.Android's Android.Graphics (Color, Bitmap) and Android.Text / Android.Text.Style (SpannableString, ForegroundColorSpan, TextChangedEventArgs).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;
        public Color(int argb) { this.argb = (uint)argb; }
        Color(uint argb) { this.argb = argb; }

        public byte A => (byte)(argb >> 24);
        public int ToArgb() => (int)argb;

        public static Color Green => new Color(0xFF008000);
        public static Color OrangeRed => new Color(0xFFFF4500);
        public static Color Orange => new Color(0xFFFFA500);
        public static Color White => new Color(0xFFFFFFFF);
        public static Color Red => new Color(0xFFFF0000);

        static readonly Dictionary<string, uint> names = new()
        {
            ["black"] = 0xFF000000, ["darkgray"] = 0xFF444444, ["gray"] = 0xFF888888, ["lightgray"] = 0xFFCCCCCC,
            ["white"] = 0xFFFFFFFF, ["red"] = 0xFFFF0000, ["green"] = 0xFF00FF00, ["blue"] = 0xFF0000FF,
            ["yellow"] = 0xFFFFFF00, ["cyan"] = 0xFF00FFFF, ["magenta"] = 0xFFFF00FF, ["aqua"] = 0xFF00FFFF,
            ["fuchsia"] = 0xFFFF00FF, ["darkgrey"] = 0xFF444444, ["grey"] = 0xFF888888, ["lightgrey"] = 0xFFCCCCCC,
            ["lime"] = 0xFF00FF00, ["maroon"] = 0xFF800000, ["navy"] = 0xFF000080, ["olive"] = 0xFF808000,
            ["purple"] = 0xFF800080, ["silver"] = 0xFFC0C0C0, ["teal"] = 0xFF008080,
        };

        // As Android's Color.parseColor: #RRGGBB, #AARRGGBB or a colour name; anything else throws.
        public static Color ParseColor(string colorString)
        {
            if (colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9)
                && uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                return new Color(colorString.Length == 7 ? v | 0xFF000000 : v);
            if (names.TryGetValue(colorString.ToLowerInvariant(), out uint n)) return new Color(n);
            throw new ArgumentException("Unknown color");
        }

        public override string ToString() => A == 0xFF ? "#" + (argb & 0xFFFFFF).ToString("X6") : "#" + argb.ToString("X8");
    }

    /// <summary>
    /// Holds no pixels or size in this stub, unlike Android's Bitmap.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object { }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        public SpannableString(string source) { text = source; }
        public int Length() => text.Length;
        /// <summary>
        /// Only the range is checked and the span is not kept, unlike Android, where the span
        /// colours that part of the text when shown.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
        }
        public override string ToString() => text;
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color; }
        public Android.Graphics.Color ForegroundColor { get; }
    }
}
