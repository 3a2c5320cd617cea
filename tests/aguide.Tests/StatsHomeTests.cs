using System.Linq;
using Android.Views;
using SearchableSpinner.Droid.Controls;
using Xunit;
using static aguide.Tests.App;

namespace aguide.Tests
{
    public class StatsHomeTests
    {
        // The home picker's names, then the native stats page (NewDinostats is off without a message of the day).
        static string[] StatsPage()
        {
            Start();
            var names = View<SpinnerSearch>(Resource.Id.searchableSpinner).Items.Select(i => i.Name).ToArray();
            Do("menu nav_dinotrainee");
            return names;
        }

        // Rex in Dinostatsdata.json: Health 1100 +220, Stamina 420 +42, Oxygen 150 +15, Food 3000 +300, Weight 500 +10, Melee 100 +5.
        static void TypeRex31() => Do("pick DinostatsSpinner Rex", "type editTextLevelDinoStat 31",
            "type editTextHealthDinoStat 2200", "type editTextStaminaDinoStat 840", "type editTextFoodDinoStat 3900",
            "type editTextWeightDinoStat 560", "type editTextMeleeDinoStat 120");

        // J41: the stats picker lists the creatures; a pick, a level and stat points show StatsBerechnen's breakdown.
        [Fact]
        public void J41_StatsPageShowsPointsPerStat()
        {
            var names = StatsPage();
            Assert.Equal(names, View<SpinnerSearch>(Resource.Id.DinostatsSpinner).Items.Select(i => i.Name));
            TypeRex31();
            // By hand: level 31 gives 30 points; health (2200 - 1100) / 220 = 5 points, 5 / 30 = 16.7% -> 17%, green.
            Assert.Equal("5 pts (17%)", Text(Resource.Id.textStatsLeftHealth2));
            Assert.Contains("#008000", Text(Resource.Id.imageView_Health));
            Assert.Equal("10 pts (33%)", Text(Resource.Id.textStatsLeftStamina2));
            Assert.Equal("4 pts (13%)", Text(Resource.Id.textStatsLeftMelee2));
            // Unspent: 30 - 5 - 10 - 0 - 3 - 6 - 4 = 2, 7%.
            Assert.Equal("2 pts (7%)", Text(Resource.Id.textStatsLeftHealth));
            Assert.Contains("- TextView: Health\n", Do("screen"));
        }

        // J41 rules: a new pick resets to the base values (also while a stat field has the focus, whose
        // TextChanged calls Stats again); oxygen base 0 hides its row; a leading "." takes the base;
        // level 0 shows the bases and no unspent points.
        [Fact]
        public void J41_StatsResetsAndBaseRules()
        {
            StatsPage();
            TypeRex31();
            Assert.Equal(ViewStates.Visible, View<View>(Resource.Id.tableRowNo02).Visibility);
            Do("type editTextHealthDinoStat 2200", "pick DinostatsSpinner Achatina");
            Assert.Equal("75", Text(Resource.Id.editTextHealthDinoStat));
            Assert.Equal("30 pts (100%)", Text(Resource.Id.textStatsLeftHealth));
            Assert.Equal("0 pts (0%)", Text(Resource.Id.textStatsLeftHealth2));
            Assert.Equal(ViewStates.Gone, View<View>(Resource.Id.tableRowNo02).Visibility);

            Do("type editTextHealthDinoStat 105", "type editTextStaminaDinoStat .5");
            Assert.Equal("100", Text(Resource.Id.editTextStaminaDinoStat));
            Assert.Equal("0 pts (0%)", Text(Resource.Id.textStatsLeftStamina2));
            Assert.Equal("2 pts (7%)", Text(Resource.Id.textStatsLeftHealth2));
            Do("type editTextHealthDinoStat 120,0");   // a decimal comma
            Assert.Equal("3 pts (10%)", Text(Resource.Id.textStatsLeftHealth2));

            Do("type editTextLevelDinoStat 0");
            Assert.Equal("0 pts (0%)", Text(Resource.Id.textStatsLeftHealth));
            Assert.Equal("75", Text(Resource.Id.editTextHealthDinoStat));
        }

        // J44: the trainee fields find the XP in dinoxpArray (30 is entry 3; BonusLevel 88).
        [Fact]
        public void J44_TraineeComputesLevelsLeft()
        {
            StatsPage();
            Do("type editTextCurrentLevel 20", "type editTextNeededXP 30");
            Assert.Equal("Trainee LvL done: 3", Text(Resource.Id.textViewDone));
            Assert.Equal("Trainee LvL left: 85", Text(Resource.Id.textViewLvlleft));
            Assert.Equal("Tamed Start LvL was: 17", Text(Resource.Id.textViewStartLvl));
            Assert.Equal("LvL after full training is: 105", Text(Resource.Id.textViewYouroChieve));

            // An XP that is no entry changes nothing; a non-number shows zeros.
            Do("type editTextNeededXP 31");
            Assert.Equal("Trainee LvL done: 3", Text(Resource.Id.textViewDone));
            Do("type editTextCurrentLevel x");
            Assert.Equal("Trainee LvL left: 0", Text(Resource.Id.textViewLvlleft));
        }

        // The home page's views as the screen shows them. textView7 (shared by the XP, a label and the egg
        // temperature; the last writer differs between a user's pick and a refill) is left out, and so is the focus.
        static string Home() => string.Join("\n", Do("screen").Split('\n').Skip(1)
            .Where(l => !l.TrimStart().Split(' ')[0].EndsWith(":"))
            .Where(l => !l.StartsWith("textView7 "))
            .Select(l => l.Replace(" (focused)", "")));

        // J38: back home by the drawer, by back and from the wiki shows the page as it was: creature, level,
        // singleplayer choice and its rates, torpor box, data status and results.
        [Fact]
        public void J38_HomeKeepsCreatureLevelAndResults()
        {
            Start();
            Do("pick searchableSpinner Rex", "type levelEdit 150", "tap jsonLabTamingSettings", "tap checkBoxSingleplayer",
                "pick spinnerexmaps Singleplayer x3 Taming / x2 Damage", "tap checkboxtorporx");
            string before = Home();
            Assert.Contains("levelEdit EditText: 150", before);
            Assert.Contains("tamingenter EditText: 3", before);
            Assert.Contains("checkboxtorporx CheckBox: [x]", before);
            Assert.Contains("text1_2 TextView: Status: Cache", before);

            Do("menu nav_dinotrainee", "menu nav_home");
            Assert.Equal(before, Home());

            Do("menu nav_maps", "back");
            Assert.Equal(before, Home());

            Do("type levelEdit 77");
            before = Home();
            Do("tap buttonwiki", "back");
            Assert.Equal(before, Home());
            // The inputs are wired again.
            Do("type levelEdit 100");
            Assert.NotEqual(before, Home());
        }
    }
}
