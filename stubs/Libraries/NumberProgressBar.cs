// Stands in for the NumberProgressBar control (ProgressBars): holds Max and Progress.
using Android.Content;
using Android.Views;

namespace ProgressBars
{
    public class NumberProgressBar : View
    {
        public NumberProgressBar(Context context) : base(context) { }

        public int Max { get; set; } = 100;

        public int Progress { get; set; }

        public override string Describe() => Progress + "/" + Max;
    }
}
