using System.IO;
using System.Linq;
using AndroidHost;
using SearchableSpinner.Droid.Controls;
using Xunit;
using static aguide.Tests.App;

namespace aguide.Tests
{
    public class LanguageTests
    {
        static string[] Names() => View<SpinnerSearch>(Resource.Id.searchableSpinner).Items.Select(i => i.Name).ToArray();

        // How often picking the shown creature again sets cusfodEdit (its handler, then its calculation).
        static int PickRuns()
        {
            int runs = 0;
            var field = View<Android.Widget.TextView>(Resource.Id.cusfodEdit);
            Device.Run(() => field.TextChanged += (s, e) => runs++);
            Do("pick searchableSpinner " + Text(Resource.Id.searchableSpinner));
            return runs;
        }

        // The drawer's titles as the screen shows them while it is open.
        static string Drawer()
        {
            string screen = Do("menu home", "screen");
            Do("menu home");
            return screen;
        }

        // J22: English at a first start; a pick changes the labels, drawer titles, flag, creature names and
        // food names; leaving home saves it, and the next start comes up in it.
        [Fact]
        public void J22_LanguagePickSwitchesTextsAndIsKept()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Start(dir);
            Assert.Equal("Level", Text(Resource.Id.levelofdino));
            int runs = PickRuns();
            Assert.Equal("drawable/en", Text(Resource.Id.imgFlag));
            Assert.Contains("menu nav_home: Taming", Drawer());
            Assert.Contains("Parasaur", Names());
            Assert.Equal("Favorite food: Sweet Vegetable Cake", Text(Resource.Id.dinonamenachfrage));

            Do("pick languagepicker ru");
            Until(() => Names().Contains("Паразавр"));
            Assert.Equal("Уровень", Text(Resource.Id.levelofdino));
            Assert.Equal("drawable/ru", Text(Resource.Id.imgFlag));
            Assert.Contains("menu nav_home: Приручение", Drawer());
            Assert.Equal("Любимый корм: Сладкий овощной пирог", Text(Resource.Id.dinonamenachfrage));
            Assert.Equal(runs, PickRuns());   // the reload filled the picker again: its handler still runs once

            Do("menu nav_dinostats", "quit");
            Start(dir, consent: false);
            Assert.Equal("ru", Text(Resource.Id.languagepicker));
            Assert.Equal("Уровень", Text(Resource.Id.levelofdino));
            Assert.Equal("drawable/ru", Text(Resource.Id.imgFlag));
            Assert.Contains("Паразавр", Names());
            Assert.Equal("Любимый корм: Сладкий овощной пирог", Text(Resource.Id.dinonamenachfrage));
        }

        // J23: with cbeng ticked, the next language picks list the creatures by their English names.
        [Fact]
        public void J23_TranslateNamesGivesEnglishNamesAtTheNextPick()
        {
            Start();
            Do("pick languagepicker de");
            Until(() => Names().Contains("Parasaurus"));
            Do("tap cbeng", "pick languagepicker ru");
            Until(() => Text(Resource.Id.levelofdino) == "Уровень");
            Assert.Contains("Parasaur", Names());
            Assert.DoesNotContain("Паразавр", Names());
            Do("pick languagepicker de");
            Assert.Contains("Parasaur", Names());
            Assert.Equal("Lieblingsfutter: Süßer Gemüsekuchen", Text(Resource.Id.dinonamenachfrage));
        }

        // J22 rules: the picker's order (de en es fr it pl pt-br ru tr) differs from the data's columns
        // (de en es fr it pl ru pt-br tr): each language shows its own column of creature and food names,
        // and its torpor text takes all seven values ({0}-{6}).
        [Fact]
        public void J22_EachLanguageShowsItsOwnColumnAndTorporText()
        {
            Start();
            Do("pick searchableSpinner Rex");
            var cases = new[]
            {
                ("de", "Parasaurus", "Betäubung: "), ("es", "Parasaurio", "Letargo: "), ("fr", "Parasaure", "Torpeur : "),
                ("it", "Parasauro", "Torpore: "), ("pl", "Parazaur", "Odrętwienie: "), ("pt-br", "Parassauro", "Torpor: "),
                ("ru", "Паразавр", "Оцепенение: "), ("tr", "Parasaur", "Baygınlık: "), ("en", "Parasaur", "Torpor: "),
            };
            foreach (var (code, parasaur, torpor) in cases)
            {
                Do("pick languagepicker " + code);
                Until(() => Text(Resource.Id.breedingname2).StartsWith(torpor));
                Assert.Contains(parasaur, Names());
                Assert.Contains(" Ascerbic ", Text(Resource.Id.breedingname2));   // the seventh value, {6}
            }
        }
    }
}
