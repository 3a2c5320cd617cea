using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Graphics;
using Android.Widget;
using AndroidHost;
using Xunit;
using static aguide.Tests.App;

namespace aguide.Tests
{
    // The taming page's inputs, settings boxes, timers and alarms (issue 8), on Rex at level 1 from the bundled data:
    // torpor 1550 draining 2.8 a second, food rate 0.277752, total food of the first food 720.
    public class InputTimerTests
    {
        static void Rex(string dataDir = null)
        {
            Start(dataDir);
            Do("pick searchableSpinner Rex");
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
        }

        // What a text view shows from now on, each text with the number of sounds played before it. A timer's tick
        // sets its texts, then may ring: a ring shows in the count of the next text.
        static List<(string text, int sounds)> Watch(int id)
        {
            var seen = new List<(string, int)>();
            Device.Run(() => Activity.FindViewById<TextView>(id).TextChanged += (s, e) => seen.Add((((TextView)s).Text, Device.Sounds.Count)));
            return seen;
        }

        static (string text, int sounds)[] Seen(List<(string text, int sounds)> seen)
        {
            (string, int)[] copy = null;
            Device.Run(() => copy = seen.ToArray());
            return copy;
        }

        static string[] Texts(List<(string text, int sounds)> seen) => Seen(seen).Select(x => x.text).ToArray();

        // The texts shown up to the tick that rang.
        static string[] ShownBeforeRing(List<(string text, int sounds)> seen)
        {
            Until(() => Seen(seen).Any(x => x.sounds > 0));
            return Seen(seen).TakeWhile(x => x.sounds == 0).Select(x => x.text).ToArray();
        }

        // J12: typing the level, the taming and food rates and the damage values recalculates at once.
        [Fact]
        public void J12_TypedInputsRecalculateAtOnce()
        {
            Rex();
            Do("tap jsonLabTamingSettings", "type levelEdit 150");
            Assert.Equal("65", Text(Resource.Id.editTextFood1));
            Assert.Equal("05:12:01", Text(Resource.Id.totalfoodText1));
            Assert.Equal("172", Text(Resource.Id.slingamount));
            Assert.Equal("Taming XP: 2544", Text(Resource.Id.textViewtotalxptext2));
            Do("type foodrateenter 2");
            Assert.Equal("02:36:00", Text(Resource.Id.totalfoodText1));
            Do("type tamingenter 3");
            Assert.Equal("22", Text(Resource.Id.editTextFood1));
            Do("type tamingenter 1,5");   // a decimal comma: 51850 / 3 / 400 -> 44
            Assert.Equal("44", Text(Resource.Id.editTextFood1));
            Do("type wilddmgEdit 200", "type tamedmgEdit 200");
            Assert.Equal("86", Text(Resource.Id.slingamount));
            Assert.Equal("688", Text(Resource.Id.fistsamount));
        }

        // J12 (the code's checks): a zero rate waits for more typing, a leading separator or a bad level falls back to 1.
        [Fact]
        public void J12_InvalidInputsFallBackAsTheChecksSay()
        {
            Rex();
            Do("tap jsonLabTamingSettings", "type tamingenter 0");
            Assert.Equal("0", Text(Resource.Id.tamingenter));
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
            Do("type tamingenter .5");
            Assert.Equal("1", Text(Resource.Id.tamingenter));
            Do("type levelEdit abc");
            Assert.Equal("1", Text(Resource.Id.levelEdit));
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
        }

        // J10's trigger: the hatch multiplier divides the incubation, the mature multiplier the growth.
        [Fact]
        public void J10_HatchAndMatureMultipliersRecalculateBreedingTimes()
        {
            Rex();
            Do("tap breedingTextView");
            Assert.Equal("Incubation: 00d 05h 00m", Text(Resource.Id.breedingtotaltimeincubation));
            string growup = Text(Resource.Id.breedingtotaltimegrowup), baby = Text(Resource.Id.breedingbabytimetext);
            Do("type hatchmultiEdit 10");
            Assert.Equal("Incubation: 00d 00h 30m", Text(Resource.Id.breedingtotaltimeincubation));
            Assert.Equal(baby, Text(Resource.Id.breedingbabytimetext));
            Do("type maturemultiEdit 20");
            Assert.Equal("Incubation: 00d 00h 30m", Text(Resource.Id.breedingtotaltimeincubation));
            Assert.NotEqual(baby, Text(Resource.Id.breedingbabytimetext));
            Assert.NotEqual(growup, Text(Resource.Id.breedingtotaltimegrowup));
        }

        // J03: the typed inputs are saved when home is left by the drawer, not on quit, and a new start restores them.
        [Fact]
        public void J03_TypedInputsRestoredAfterLeavingHomeAndRestart()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Rex(dir);
            Do("tap jsonLabTamingSettings", "type levelEdit 120", "quit");
            Start(dir, consent: false);
            Assert.Equal("1", Text(Resource.Id.levelEdit));

            Do("pick searchableSpinner Rex", "tap jsonLabTamingSettings", "type levelEdit 120", "type tamingenter 3", "type foodrateenter 2",
               "type wilddmgEdit 250", "type tamedmgEdit 300", "tap breedingTextView", "type hatchmultiEdit 10", "type maturemultiEdit 20");
            int[] ids = { Resource.Id.levelEdit, Resource.Id.tamingenter, Resource.Id.foodrateenter, Resource.Id.wilddmgEdit, Resource.Id.tamedmgEdit,
                Resource.Id.hatchmultiEdit, Resource.Id.maturemultiEdit, Resource.Id.editTextFood1, Resource.Id.totalfoodText1,
                Resource.Id.slingamount, Resource.Id.fistsamount, Resource.Id.breedingtotaltimeincubation, Resource.Id.breedingtotaltimegrowup };
            var before = ids.Select(Text).ToArray();
            Assert.Equal(new[] { "120", "3", "2", "250", "300", "10", "20" }, before.Take(7));
            Do("menu nav_maps", "quit");

            Start(dir, consent: false);
            Assert.Equal("Rex", Text(Resource.Id.searchableSpinner));
            Assert.Equal(before, ids.Select(Text).ToArray());
        }

        // J17: singleplayer mode changes the results and shows its spinner, whose choice sets the rates and the damage.
        [Fact]
        public void J17_SingleplayerModeAndSpinner()
        {
            Rex();
            Do("tap jsonLabTamingSettings");
            Assert.False(Shown(Resource.Id.spinnerexmaps));
            Do("tap checkBoxSingleplayer");
            Assert.True(Shown(Resource.Id.spinnerexmaps));
            Assert.Equal("4", Text(Resource.Id.editTextFood1));
            Do("pick spinnerexmaps Singleplayer x3 Taming / x2 Damage");
            Assert.Equal("3", Text(Resource.Id.tamingenter));
            Assert.Equal("1.5", Text(Resource.Id.foodrateenter));
            Assert.Equal("2", Text(Resource.Id.editTextFood1));
            Assert.Equal("9", Text(Resource.Id.slingamount));
            Do("tap checkBoxSingleplayer");
            Assert.False(Shown(Resource.Id.spinnerexmaps));
            Assert.Equal("1", Text(Resource.Id.tamingenter));
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
            Assert.Equal("18", Text(Resource.Id.slingamount));
        }

        // J18: mobile and Switch exclude each other, set their taming multiplier, and mobile shows the taming skill and the mobile food.
        [Fact]
        public void J18_MobileAndSwitch()
        {
            Rex();
            Do("tap jsonLabTamingSettings", "tap checkBoxSingleplayer", "tap cbMobilecheck");
            Assert.StartsWith("[ ]", Text(Resource.Id.checkBoxSingleplayer));
            Assert.Equal("0.875", Text(Resource.Id.tamingenter));
            Assert.True(Shown(Resource.Id.TamingSkillspinner));
            Assert.Equal("Kibble", Text(Resource.Id.perstatFoodText1));
            Assert.Equal("14", Text(Resource.Id.editTextFood1));
            Do("tap checkBoxSwitch");
            Assert.StartsWith("[ ]", Text(Resource.Id.cbMobilecheck));
            Assert.False(Shown(Resource.Id.TamingSkillspinner));
            Assert.Equal("0.5", Text(Resource.Id.tamingenter));
            Assert.Equal("24", Text(Resource.Id.editTextFood1));
            Do("tap checkBoxSwitch");
            Assert.Equal("1", Text(Resource.Id.tamingenter));
            Assert.Equal("Exceptional Kibble", Text(Resource.Id.perstatFoodText1));
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
        }

        // J19: the elixir lowers the affinity needed and turns its text green until the next pick; torpor-x scales the weapon hits by 2.5.
        [Fact]
        public void J19_AffinityBoostAndTorporX()
        {
            Rex();
            Do("tap jsonLabTamingSettings", "tap checkBoxAffinityboost");
            Assert.StartsWith("With -", Text(Resource.Id.tatsacheAffinity));
            Assert.Equal(Color.ParseColor("green"), View<TextView>(Resource.Id.tatsacheAffinity).TextColor);
            Assert.Equal("7", Text(Resource.Id.editTextFood1));
            Do("tap checkboxtorporx");
            Assert.Equal("44", Text(Resource.Id.slingamount));
            Do("tap checkboxtorporx");
            Assert.Equal("18", Text(Resource.Id.slingamount));
            Do("pick searchableSpinner Achatina", "pick searchableSpinner Rex");
            Assert.StartsWith("[ ]", Text(Resource.Id.checkBoxAffinityboost));
            Assert.StartsWith("Without -", Text(Resource.Id.tatsacheAffinity));
            Assert.Equal("9", Text(Resource.Id.editTextFood1));
        }

        // J24: the narcotics timer starts from the torpor field the calculation filled, drains it each second in hh:mm:ss, and Stop resets it.
        [Fact]
        public void J24_NarcoticsTimerCountsDown()
        {
            Rex();
            Do("tap textViewNarcoticsTimer");
            Assert.Equal("1550", Text(Resource.Id.editTextSupply));
            Assert.EndsWith("00:09:13", Text(Resource.Id.bufferTimertextview));
            Do("type editTextSupply 100");
            var torpor = Watch(Resource.Id.editTextSupply);
            var left = Watch(Resource.Id.bufferTimertextview);
            Do("tap btnTimerStart1");
            Until(() => Texts(left).Length >= 2);
            Do("tap btnTimerStop1");
            Assert.Equal(new[] { "97.2", "94.4" }, Texts(torpor).Take(2));
            Assert.Equal(new[] { "00:00:34", "00:00:33" }, Texts(left).Take(2).Select(t => t[^8..]));
            Assert.Equal("1550", Text(Resource.Id.editTextSupply));
            Assert.EndsWith("00:09:13", Text(Resource.Id.bufferTimertextview));
        }

        // J24 (the start's checks): a pick stops a running timer, and a creature without torpor gets none.
        [Fact]
        public void J24_TimerStartsOnlyWhenAllowedAndStopsOnPick()
        {
            Rex();
            Do("tap textViewNarcoticsTimer", "type editTextSupply 100", "tap btnTimerStart1");
            Until(() => Text(Resource.Id.editTextSupply) != "100");
            Do("pick searchableSpinner Achatina", "type editTextSupply 100", "tap btnTimerStart1");
            Thread.Sleep(1500);
            Assert.Equal("100", Text(Resource.Id.editTextSupply));
            Assert.Equal("", Text(Resource.Id.bufferTimertextview));
            Assert.Equal("0", Text(Resource.Id.textViewSupply));
            Do("pick searchableSpinner Rex", "type editTextSupply .", "tap btnTimerStart1");   // no number: no timer
            Thread.Sleep(1500);
            Assert.Equal(".", Text(Resource.Id.editTextSupply));
        }

        // J25: one narcotic given with no box adds 5 torpor a tick instead of the drain; with two boxes checked nothing is given.
        [Fact]
        public void J25_GiveNarcotics()
        {
            Rex();
            Do("tap textViewNarcoticsTimer", "type editTextSupply 100");
            var torpor = Watch(Resource.Id.editTextSupply);
            Do("tap btnTimerStart1", "type editTextRemoveNarco 1", "tap btngivenacro");
            Until(() => Texts(torpor).Length >= 2);
            Do("tap btnTimerStop1");
            Assert.Equal(new[] { "105", "110" }, Texts(torpor).Take(2));

            Do("type editTextSupply 100", "tap checkBoxNarcotic", "tap checkBoxBioToxin");
            torpor = Watch(Resource.Id.editTextSupply);
            Do("tap btnTimerStart1", "type editTextRemoveNarco 1", "tap btngivenacro");
            Until(() => Texts(torpor).Length >= 2);
            Do("tap btnTimerStop1");
            Assert.Equal(new[] { "97.2", "94.4" }, Texts(torpor).Take(2));
        }

        // J26: the narcotics alarm rings when the time left reaches the minute typed, not before.
        [Fact]
        public void J26_NarcoticsAlarmFiresAtTheMinuteTyped()
        {
            Rex();
            Do("tap textViewNarcoticsTimer", "type editTextSupply 175", "type editTextAlarmNarco 1", "tap btnAlarmNarco");
            Assert.Equal(Color.Red, View<Button>(Resource.Id.btnAlarmNarco).TextColor);
            var left = Watch(Resource.Id.bufferTimertextview);
            Do("tap btnTimerStart1");
            Assert.Equal(new[] { "00:01:01", "00:01:00" }, ShownBeforeRing(left).Select(t => t[^8..]));
            Do("tap btnTimerStop1");
            Assert.Equal("bell_sound", Device.Sounds[0]);
        }

        // J26/J28 (the toggle): a second press disarms and writes back "1"; text that is no number arms at one minute.
        [Theory]
        [InlineData("btnAlarmNarco", Resource.Id.btnAlarmNarco, "editTextAlarmNarco", Resource.Id.editTextAlarmNarco)]
        [InlineData("btnAlarmStarve", Resource.Id.btnAlarmStarve, "editTextAlarmStarve", Resource.Id.editTextAlarmStarve)]
        public void AlarmButtonToggles(string button, int buttonId, string field, int fieldId)
        {
            Rex();
            Do("tap textViewNarcoticsTimer", "tap textViewStarveTimer", "type " + field + " 5", "tap " + button);
            Assert.Equal(Color.Red, View<Button>(buttonId).TextColor);
            Do("tap " + button);
            Assert.Equal(Color.White, View<Button>(buttonId).TextColor);
            Assert.Equal("1", Text(fieldId));
            Do("type " + field + " x", "tap " + button);
            Assert.Equal(Color.Red, View<Button>(buttonId).TextColor);
            Assert.Equal("1", Text(fieldId));
        }

        // J27: the preview shows max food minus the food to tame; the starve timer drains the current food and shows the time to starve.
        [Fact]
        public void J27_StarveTimerAndPreview()
        {
            Rex();
            Do("tap textViewStarveTimer", "type editTextMaxFood 1000", "type editTextfood 500");
            Assert.Equal("280", Text(Resource.Id.textViewTotalFoodRemaining));
            var food = Watch(Resource.Id.editTextfood);
            var starve = Watch(Resource.Id.starvedInValue);
            Do("tap btnStarveTimerStart1");
            Assert.Equal("0/720", Text(Resource.Id.numberProgressBarStarve));
            Until(() => Texts(starve).Length >= 2);
            Do("tap btnStarveTimerStop1");
            Assert.Equal(new[] { "499.72", "499.44" }, Texts(food).Take(2));
            Assert.Equal(new[] { "00:13:11", "00:13:10" }, Texts(starve).Take(2));
            Do("type editTextMaxFood 2000");
            Assert.Equal("1280", Text(Resource.Id.textViewTotalFoodRemaining));
            Do("type editTextfood .", "tap btnStarveTimerStart1");   // no number: no timer
            Thread.Sleep(1500);
            Assert.Equal(".", Text(Resource.Id.editTextfood));
        }

        // J28: the starve alarm rings when the time to starve reaches the minute typed.
        [Fact]
        public void J28_StarveAlarmFiresAtTheMinuteTyped()
        {
            Rex();
            Do("tap textViewStarveTimer", "type editTextMaxFood 1000", "type editTextfood 297.3", "type editTextAlarmStarve 1", "tap btnAlarmStarve");
            var starve = Watch(Resource.Id.starvedInValue);
            Do("tap btnStarveTimerStart1");
            Assert.Equal(new[] { "00:01:01", "00:01:00" }, ShownBeforeRing(starve));
            Do("tap btnStarveTimerStop1");
        }
    }
}
