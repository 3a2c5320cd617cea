using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Widget;
using AndroidHost;
using Xunit;
using static aguide.Tests.App;

namespace aguide.Tests
{
    // The taming page: picking a creature and its calculation (Berechnungen -> Dinoberechnung -> foodchangercalc).
    public class CalcTests
    {
        static void Pick(string dino, string level) => Do("pick searchableSpinner " + dino, "type levelEdit " + level);

        // J05: a pick shows the creature's diet, favourite food, food names and pictures, and resets the custom results.
        [Fact]
        public void J05_PickShowsCreatureAndResetsCustomResults()
        {
            Start();
            Pick("Rex", "150");
            Do("type UPkat 100");
            Assert.Equal("19.29", Text(Resource.Id.nummerbox1));
            Do("pick searchableSpinner Parasaur");
            Assert.Equal("Diet: Herbivore", Text(Resource.Id.textView10));
            Assert.Equal("Favorite food: Simple Kibble", Text(Resource.Id.dinonamenachfrage));
            Assert.Equal("Mejoberry", Text(Resource.Id.perstatFoodText2));
            Assert.EndsWith("/Mejoberry.png", Text(Resource.Id.perstatfoodButton2));
            Assert.Contains("Parasaur", Text(Resource.Id.img_dino));
            Assert.Equal("0", Text(Resource.Id.nummerbox1));
            Assert.Equal("00:00:00", Text(Resource.Id.cutext3));
            Assert.Equal("0", Text(Resource.Id.cusfodEdit));
        }

        // J06: the results follow Dinoberechnung's formulas, computed by hand from src/Assets (evotamingmulti 2, so the
        // taming speed m = 1 * 1 * 2; Affinityboost 0; taming and food rate 1; damage 100 %; TorporValues as in the data).
        [Fact]
        public void J06_TamingCalculationFollowsFormulasForTwoCreatures()
        {
            Start();
            // Rex level 150: foodrate 0.277752, baseaffinity 6850, affinityperlevel 300, basetorpor 1550, basetorporrate -2.8,
            // torporperlevel 0.06, ineffectbyaff 0.5; foods (food, affinity) 1 (80,400) 3 (50,50) 5 (50,150) 6 (25,20) 7 (50,375) 8 (50,300).
            // affinity = (150*300 + 6850) / 100 * 100 / 2 = 25925 -> counts ceil(25925/400)=65, /50 -> 519, /150 -> 173, /20 -> 1297, /375 -> 70, /300 -> 87.
            // time 1 = 65*80 / 0.277752 = 18721.7 s; torpor = ceil(1550 + 1550*0.06*149) = 15407; rate = -2.8 + 149^0.800403041 / (22.39671632 / -2.8) = -9.661;
            // awake 15407 / 9.661 = 1594.7 s; narcotics ceil(15407/40) = 386, 8 s each = 3088 s;
            // narcotic range ceil((18721.7*9.661 - 15407) / (40 + 8*9.661)) = 1411 - ceil(18721.7*9.661 / 117.29) = 1543;
            // slingshot ceil(15407/90) = 172, club ceil(15407/18.75/0.66/0.8) = 1557, tripwire ceil(15407/120) = 129 -> even 130, Tuso ceil(15407/10) = 1541 s;
            // effectiveness: 65 times e -= e^2 * 0.5 / 400 / 2 / 100 -> 96.09 %, bonus floor(150 * 0.5 * 0.9609) = 72, max 222 + BonusLevel 88.
            Pick("Rex", "150");
            Assert.Equal(new[] { "65", "0", "519", "0", "173", "1297", "70", "87" }, Foods());
            Assert.Equal("05:12:01", Text(Resource.Id.totalfoodText1));
            Assert.Equal("15407", Text(Resource.Id.editTextSupply));
            Assert.Equal("Awake in: 00:26:34", Text(Resource.Id.bufferTimertextview));
            Assert.Equal("1411-1543", Text(Resource.Id.WaitTimeNar));
            Assert.Equal("Torpor: 15407\nTorpor rate: -9.66/s\nAwake in: 00:26:34\nFull torpor:\n00:51:28 (386 Narcotics)", Text(Resource.Id.breedingname2).Split("\n").Take(5).Aggregate((a, b) => a + "\n" + b));
            Assert.Equal(("172", "1557", "130", "00:25:41"), (Text(Resource.Id.slingamount), Text(Resource.Id.maceamount), Text(Resource.Id.tripwireamount), Text(Resource.Id.tusotime)));
            Assert.Equal("Effectiveness: 96.09% \nLevel after taming: 150 --> 222 (+72 bonus levels) \nMax level: 222 --> 310 (+88 XP levels)", Text(Resource.Id.breedingtimes));
            // The summary shows while the breeding times (their header closed at start) are folded.
            Assert.True(Shown(Resource.Id.breedingtimes) && Shown(Resource.Id.breedingname2));
            Assert.False(Shown(Resource.Id.hatchmultiEdit));
            Assert.Equal("-5200", Text(Resource.Id.foodtotalText));

            // Parasaur level 1: foodrate 0.339504, baseaffinity 1650, affinityperlevel 90, basetorpor 150, basetorporrate -0.6, ineffectbyaff 1.5;
            // foods 1 (80,400) 2 (30,20) 4 (20,15) 5 (40,120). affinity = (90 + 1650) / 2 = 870 -> 3, 44, 58, 8.
            // time 1 = 3*80 / 0.339504 = 706.9 s; torpor 150 (level 1 adds nothing), rate -0.6, awake 250 s; narcotics ceil(150/40) = 4, 32 s;
            // range ceil((706.9*0.6 - 150) / 44.8) = 7 - ceil(424.1 / 44.8) = 10; slingshot 2, tripwire 2, Tuso 15 s;
            // effectiveness 3 times e -= e^2 * 1.5 / 400 / 2 / 100 -> 99.44 %, bonus floor(0.5 * 0.9944) = 0.
            Pick("Parasaur", "1");
            Assert.Equal(new[] { "3", "44", "0", "58", "8", "0", "0", "0" }, Foods());
            Assert.Equal("00:11:46", Text(Resource.Id.totalfoodText1));
            Assert.Equal("Torpor: 150\nTorpor rate: -0.6/s\nAwake in: 00:04:10\nFull torpor:\n00:00:32 (4 Narcotics)", Text(Resource.Id.breedingname2).Split("\n").Take(5).Aggregate((a, b) => a + "\n" + b));
            Assert.Equal("7-10", Text(Resource.Id.WaitTimeNar));
            Assert.Equal(("2", "2", "00:00:15"), (Text(Resource.Id.slingamount), Text(Resource.Id.tripwireamount), Text(Resource.Id.tusotime)));
            Assert.Equal("Effectiveness: 99.44% \nLevel after taming: 1 --> 1 (+0 bonus levels) \nMax level: 1 --> 89 (+88 XP levels)", Text(Resource.Id.breedingtimes));
            // Rows of unused foods are hidden, as their time shows 00:00:00.
            Assert.False(Shown(Resource.Id.noShowingShit3));
            Assert.True(Shown(Resource.Id.noShowingShit2));
        }

        static string[] Foods() => new[] { Resource.Id.editTextFood1, Resource.Id.editTextFood2, Resource.Id.editTextFood3, Resource.Id.editTextFood4,
            Resource.Id.editTextFood5, Resource.Id.editTextFood6, Resource.Id.editTextFood7, Resource.Id.editTextFood8 }.Select(Text).ToArray();

        // J06, a creature without torpor (Achatina, basetorpor 0): the code's own zero branch; food 1 = ceil(2050/2/1500) = 1 cake of 30,
        // shown as "-30", and the food rate 0.05 rounds to one decimal as 0 ("-0"): the code's formulas, not a fault.
        [Fact]
        public void J06_CreatureWithoutTorporShowsZeros()
        {
            Start();
            Assert.Equal("Achatina", Text(Resource.Id.searchableSpinner));
            Assert.Equal("0", Text(Resource.Id.WaitTimeNar));
            Assert.Equal("0", Text(Resource.Id.slingamount));
            Assert.Equal("00:10:00", Text(Resource.Id.totalfoodText1));
            Assert.Equal("-30", Text(Resource.Id.foodtotalText));
            Assert.Equal("Total food: 30 / Food rate: -0", Text(Resource.Id.tributegesTextView));
            Assert.True(Shown(Resource.Id.breedingtimes));
        }

        // J07: kibble and saddle recipes from the data.
        [Fact]
        public void J07_KibbleAndSaddleRecipes()
        {
            Start();
            Do("pick searchableSpinner Rex");
            Assert.Equal("Kibble for:\nRex, Quetzal", Text(Resource.Id.textViewKibbleForX));
            Assert.Equal("Extra Large Egg", Text(Resource.Id.textViewEggNameX));
            Assert.Equal("Saddle (Lvl 57)", Text(Resource.Id.textViewSaddleUeberschriftX));
            Assert.Equal(("360", "Hide"), (Text(Resource.Id.textViewAnzahlMat1X), Text(Resource.Id.textViewMat1NameX)));
            Do("pick searchableSpinner Parasaur");
            Assert.Equal("Small Egg", Text(Resource.Id.textViewEggNameX));
            Assert.False(Shown(Resource.Id.textViewKibbleForX));
            Assert.Equal("Saddle (Lvl 18)", Text(Resource.Id.textViewSaddleUeberschriftX));
        }

        // J08: gathering ratings; a bar without an image is hidden.
        [Fact]
        public void J08_GatheringRatings()
        {
            Start();
            Do("pick searchableSpinner Rex");
            Assert.Equal("rating 5", Text(Resource.Id.ratingBar1));
            Assert.EndsWith("/Raw_Meat.png", Text(Resource.Id.img_ratingBar1));
            Do("pick searchableSpinner Parasaur");
            Assert.Equal("rating 3", Text(Resource.Id.ratingBar2));
            Assert.False(Shown(Resource.Id.ratingBar3));
        }

        // J09: carry icons.
        [Fact]
        public void J09_CarryIcons()
        {
            Start();
            Do("pick searchableSpinner Parasaur");
            Assert.Equal("drawable/icon_check_true", Text(Resource.Id.imageViewCarryQuetzal));
            Assert.Equal("drawable/icon_check_false", Text(Resource.Id.imageViewCarryPtera));
            Do("pick searchableSpinner Rex");
            Assert.Equal("drawable/icon_check_false", Text(Resource.Id.imageViewCarryQuetzal));
        }

        // J10: breeding times (Rex incubation 300 min) and the hatch multiplier.
        [Fact]
        public void J10_BreedingTimes()
        {
            Start();
            Do("tap breedingTextView");
            Assert.False(Shown(Resource.Id.linearLayout1));   // Achatina: hideBreeding2
            Do("pick searchableSpinner Rex");
            Assert.True(Shown(Resource.Id.linearLayout1));
            Assert.Equal("Incubation: 00d 05h 00m", Text(Resource.Id.breedingtotaltimeincubation));
            Assert.Equal("Temperature: 26 °C", Text(Resource.Id.textView6));
            Do("type hatchmultiEdit 2");
            Assert.Equal("Incubation: 00d 02h 30m", Text(Resource.Id.breedingtotaltimeincubation));
            Do("type hatchmultiEdit 2,5");   // a decimal comma
            Assert.Equal("Incubation: 00d 02h 00m", Text(Resource.Id.breedingtotaltimeincubation));
        }

        // J11: taming XP = XP*Evo/100*10*(level-1) + XP*Evo, Evo = 2: Rex 150 -> 1.6*10*149 + 160 = 2544; Parasaur 1 -> 36.
        [Fact]
        public void J11_TamingXp()
        {
            Start();
            Pick("Rex", "150");
            Assert.Equal("Taming XP: 2544", Text(Resource.Id.textViewtotalxptext2));
            Do("pick searchableSpinner Parasaur", "type levelEdit 1");
            Assert.Equal("Taming XP: 36", Text(Resource.Id.textViewtotalxptext2));
        }

        // J13: a food button selects that food: its picture is marked, and the summary uses it (Rex 150 raw meat: 519 * 50 = 25950).
        [Fact]
        public void J13_FoodButtonSwitchesShownFood()
        {
            Start();
            Pick("Rex", "150");
            Do("tap perstatfoodButton3");
            Assert.Equal(Resource.Drawable.foodselected, View<ImageView>(Resource.Id.food3PictureView).BackgroundResource);
            Assert.Equal(Resource.Drawable.foodunselected, View<ImageView>(Resource.Id.food1PictureView).BackgroundResource);
            Assert.Equal("-25950", Text(Resource.Id.foodtotalText));
            Assert.NotEqual("1411-1543", Text(Resource.Id.WaitTimeNar));
            Do("tap perstatfoodButton1");
            Assert.Equal("-5200", Text(Resource.Id.foodtotalText));
            Assert.Equal("1411-1543", Text(Resource.Id.WaitTimeNar));
        }

        // J14: custom counts recalculate (Rex 150, 100 raw meat: 100*50/0.277752 s, 5000/25925 = 19.29 %, 100 times
        // e -= e^2*0.5/50/2/100 -> 66.58 %, floor(150*0.5*0.6658) = 49), are capped (999 -> 519, the others "0") and
        // follow a level change (level 100: 5000/18425 = 27.14 %, floor(100*0.5*0.6658) = 33).
        [Fact]
        public void J14_CustomCountsRecalculateAndRespectCaps()
        {
            Start();
            Pick("Rex", "150");
            Assert.Equal("519", Text(Resource.Id.KategorieBase));
            Do("type UPkat 100");
            Assert.Equal(("05:00:01", "19.29", "66.58", "49", "5000"), (Text(Resource.Id.cutext3), Text(Resource.Id.nummerbox1),
                Text(Resource.Id.nummerbox2), Text(Resource.Id.nummerbox3), Text(Resource.Id.cusfodEdit)));
            Do("type UPkat 999");
            Assert.Equal(("519", "0", "100"), (Text(Resource.Id.UPkat), Text(Resource.Id.IPkat), Text(Resource.Id.nummerbox1)));
            Assert.Equal("25:57:08", Text(Resource.Id.cutext3));
            Do("type UPkat 100", "type levelEdit 100");
            Assert.Equal(("27.14", "66.58", "33"), (Text(Resource.Id.nummerbox1), Text(Resource.Id.nummerbox2), Text(Resource.Id.nummerbox3)));
        }

        // J15: an add button adds what the mix still lacks of that food: the creature's whole amount on an empty mix
        // (Rex 150: 65 kibbles, with the mix's results those of the single-food rows), ceil((25925 - 100*50) / 400) = 53
        // after 100 raw meat, nothing once the mix is complete.
        [Fact]
        public void J15_AddFoodAddsCreaturesAmount()
        {
            Start();
            Pick("Rex", "150");
            Do("tap btnAddFood1");
            Assert.Equal(("65", "05:12:01", "100", "96.09", "72"), (Text(Resource.Id.IPkat), Text(Resource.Id.cutext1),
                Text(Resource.Id.nummerbox1), Text(Resource.Id.nummerbox2), Text(Resource.Id.nummerbox3)));
            Do("tap btnAddFood1");
            Assert.Equal("65", Text(Resource.Id.IPkat));
            Do("type IPkat 0", "type UPkat 100", "tap btnAddFood1");
            Assert.Equal(("53", "100"), (Text(Resource.Id.IPkat), Text(Resource.Id.nummerbox1)));
            Do("type IPkat 1.5", "tap btnAddFood1");   // no whole number: counts as 0
            Assert.Equal("53", Text(Resource.Id.IPkat));
        }

        // J16: the taming-skill spinner (mobile mode) multiplies the affinity per item: Rex 150 mobile kibble (300 affinity),
        // taming 0.875: 51850 / (0.875*2) / 300 -> 99; skill 2 (value 3) -> ceil(98.76 / 3) = 33.
        [Fact]
        public void J16_TamingSkillChangesResults()
        {
            Start();
            Pick("Rex", "150");
            Do("tap jsonLabTamingSettings", "tap cbMobilecheck");
            Assert.Equal("99", Text(Resource.Id.editTextFood1));
            Do("pick TamingSkillspinner Taming Skill 2");
            Assert.Equal("33", Text(Resource.Id.editTextFood1));
        }

        // J20: the bonus level from the data (dinoxp.BonusLevel 88) in the max level.
        [Fact]
        public void J20_BonusLevelFromData()
        {
            Start();
            Pick("Quetzal", "100");
            // Quetzal 100: affinity (100*390 + 8000) / 2 = 23500, 59 kibbles; the level after taming + 88.
            Assert.Equal("59", Text(Resource.Id.editTextFood1));
            var lines = Text(Resource.Id.breedingtimes).Split('\n');
            int after = int.Parse(lines[1].Split("--> ")[1].Split(' ')[0]);
            Assert.Equal("Max level: " + after + " --> " + (after + 88) + " (+88 XP levels)", lines[2]);
        }

        // J21: each section header hides and shows its section.
        [Theory]
        [InlineData("attackTextView", "tabletextViewDinoAttackMiddle", true)]
        [InlineData("textViewNarcoticsTimer", "tabletextViewNarcoticsTimerMiddle", false)]
        [InlineData("textViewStarveTimer", "tabletextViewStarveTimerMiddle", false)]
        [InlineData("textViewKibbelRezepte", "tabletextViewKibbleTop", true)]
        [InlineData("textViewSaddle", "tabletextViewSaddle1", true)]
        [InlineData("breedingTextView", "breedtimesone", false)]
        [InlineData("jsonLabTamingSettings", "jsonLabTamingSettingsVisible", false)]
        public void J21_SectionTogglesHideAndShow(string header, string section, bool shownFirst)
        {
            Start();
            Do("pick searchableSpinner Rex");
            int id = (int)typeof(Resource.Id).GetField(section).GetValue(null);
            Assert.Equal(shownFirst, Shown(id));
            Do("tap " + header);
            Assert.Equal(!shownFirst, Shown(id));
            Do("tap " + header);
            Assert.Equal(shownFirst, Shown(id));
        }

        // J30: the start count is kept; the start that brings it above 15 asks for a rating, and an answer stops the asking.
        [Fact]
        public void J30_RateDialogAfterCountedStarts()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            string prefs = Path.Combine(dir, "shared_prefs", "acalcsettings.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(prefs));
            File.WriteAllText(prefs, "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\n<map>\n  <int name=\"RateCount2\" value=\"14\" />\n</map>\n");
            Start(dir);
            Assert.Empty(Device.Dialogs);
            Do("quit");
            Assert.Contains("\"RateCount2\" value=\"15\"", File.ReadAllText(prefs));
            Start(dir, consent: false);
            Until(() => Device.Dialogs.Count > 0);
            Device.Press("Google");
            Until(() => Device.Intents.Contains("android.intent.action.VIEW market://details?id=com.wellera.acalcguide"));
            Until(() => File.ReadAllText(prefs).Contains("\"RateCount2\" value=\"0\""));
        }

        // zeitdifferenz's edges: zero, NaN, infinities and negatives give "00:00:00" without throwing; hours are not wrapped.
        [Fact]
        public void Zeitdifferenz_Edges()
        {
            Start();
            var m = typeof(MainActivity).GetMethod("zeitdifferenz", BindingFlags.Instance | BindingFlags.NonPublic);
            string Z(double s) => (string)m.Invoke(Activity, new object[] { s });
            foreach (var s in new[] { 0, double.NaN, double.PositiveInfinity, double.NegativeInfinity, -5 })
                Assert.Equal("00:00:00", Z(s));
            Assert.Equal("01:01:01", Z(3661.9));
            Assert.Equal("100:00:00", Z(360000));
            Assert.Equal("123:45:06", Z(123 * 3600 + 45 * 60 + 6));
        }

        // Empty or invalid fields: level "", "0" or "x" -> level 1 at the next calculation (Rex 1: 7150 / 2 / 400 -> 9);
        // taming multiplier "abc" -> field "1", computed as 1 (Rex 150: 65, as with "1").
        [Fact]
        public void EmptyOrInvalidFieldsFallBack()
        {
            Start();
            Pick("Rex", "150");
            Do("type levelEdit ");
            Assert.Equal("65", Text(Resource.Id.editTextFood1));   // an empty level computes nothing
            Do("tap perstatfoodButton1");
            Assert.Equal(("1", "9"), (Text(Resource.Id.levelEdit), Text(Resource.Id.editTextFood1)));
            foreach (var level in new[] { "0", "x" })
            {
                Pick("Rex", "150");
                Do("type levelEdit " + level);
                Assert.Equal(("1", "9"), (Text(Resource.Id.levelEdit), Text(Resource.Id.editTextFood1)));
            }
            Pick("Rex", "150");
            Do("tap jsonLabTamingSettings", "type tamingenter abc");
            Assert.Equal(("1", "65"), (Text(Resource.Id.tamingenter), Text(Resource.Id.editTextFood1)));
        }
    }
}
