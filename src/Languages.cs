/*
 * Holds the translated interface texts for nine language codes and copies one language's texts
 * into public string fields. Each language is a flat string array in the static Texte table.
 * Languages_switch picks the array for Language, falling back to English, and walks it with one
 * running index, so the order of assignments in that method must match the order of entries in
 * every array. Two kinds of field are built rather than copied: textViewArt joins a diet prefix
 * with a word chosen by Art, and the section headers get an open or hidden arrow from the hide
 * flags. The constructor runs the switch once, and the fields only change when Languages_switch
 * runs again after an input changes.
 */
using System.Collections.Generic;

namespace aguide
{
    /// <summary>
    /// The UI texts of the nine languages offered by the language picker. MainActivity sets
    /// Language, Art and the hide flags, calls Languages_switch and then reads the texts. An
    /// unknown language code gives the English texts.
    /// </summary>
    public class Languages
    {
        // Inputs, written by MainActivity
        public string Language = "en";
        /// <summary>
        /// Languages_switch compares Art, case-sensitively, against the three German diet words
        /// only. Any other value, including an English word such as "Carnivore", is appended to the
        /// prefix as it is. A null Art adds nothing, so the result is just the prefix, for example
        /// "Diet: ".
        /// </summary>
        public string Art;
        public string DinoName;
        /// <summary>
        /// Each flag affects one header only: hideSaddle, hideKibble, hideStarve, hideNarco,
        /// hideSummary and hideBreeding go to the saddle, kibble, starve, narcotics, summary and
        /// breeding headers. True gives a "► " prefix and false gives "▼ ". Changing a flag has no
        /// effect until Languages_switch runs again.
        /// </summary>
        public bool hideSummary, hideKibble, hideSaddle, hideStarve, hideNarco, hideBreeding;

        // Texts, filled by Languages_switch. The lines match the groups of the tables below.
        public string LevelText, DinoChoice, textViewfoodrate, textViewtamingmulti, textViewKnock, textViewWeapon, textViewMelee, textViewCurrentTorpor;
        /// <summary>
        /// The three checkBox texts are the labels for narcoberries, bio toxin and the ascerbic
        /// mushroom, copied from entries 14 to 16.
        /// </summary>
        public string buttonGiveNacro, textViewNarcoGive, textViewTargetFood, textViewStarvedIn, textViewCurrentFood, textViewMaxFood, checkBoxNarcotic, checkBoxBioToxin, checkBoxAscerbic;
        public string textViewFavoriteKibble, textViewproducesKibble, textViewAddRemoveFood, hatchmultitext, maturemultitext, textViewCarryable, textViewGathering, dinonametranslate;
        public string Alarm, AlarmMin, AlarmSet, Start, Stop, buttonWiki, Breeding, Singleplayer, Mobile, SwitchConsole, torporx, TamingBoost;
        public string Taming, buttonCarryable, DinoStatsButton, buttonKibble, Engrams, ArkMap, Commands, PatchNotes, MoreTools, buttonRate;
        /// <summary>
        /// CurrentTorpornull and CurrentFoodnull hold the warning texts for torpor reaching 0 and
        /// for food running low. Reminder and Bewerten are the "Later" and "Rate" choices that
        /// follow them in the table.
        /// </summary>
        public string BufferText, CurrentTorpornull, CurrentFoodnull, Reminder, Bewerten;
        /// <summary>
        /// This is never copied straight from a table. It is the diet prefix plus either a
        /// translated diet word or the raw Art value.
        /// </summary>
        public string textViewArt;
        /// <summary>
        /// All of these except TamingSettings get an arrow prefix through Kopf, so their text
        /// always starts with "► " or "▼ " followed by a space.
        /// </summary>
        public string textViewSaddle, textViewKibbleRezepte, TamingSettings, textViewStarveTimer, textViewNarcoticTimer, textViewsum, textViewtimesofbreeding;
        /// <summary>
        /// Torpor keeps its {0} to {6} placeholders here and is not formatted in this class. The
        /// other texts in this group are labels, and several of them end with ": ".
        /// </summary>
        public string FavorsFood, TotalFood, FoodRate, Effectiveness, LvLAfter, BonusLvL, MaxLvL, XPLvL, Torpor, narcos, berrys, biotoxin, Name_Mushroom, XPtext;
        /// <summary>
        /// These are the labels for the breeding stages and totals. Some end with a bare colon and
        /// others with ": ", as each table has them.
        /// </summary>
        public string baby_time, juvenile_time, adolescent, temprange, total_incubation, total_pregnancy, total_breeding;
        /// <summary>
        /// These are the last four entries of each table, read at indices 84 to 87.
        /// </summary>
        public string Name_for, Name_Saddle, Name_PlatformSaddle, Name_noKibble;

        // Texts can be read before the first language pick, so they start in English.
        public Languages()
        {
            // At this point Language is still "en", Art is null and every hide flag is false. So
            // the first run gives the English texts, textViewArt "Diet: " and all headers with "▼
            // ".
            Languages_switch();
        }

        /// <summary>
        /// This is the only method that fills the text fields, and it overwrites every one of them
        /// on each call. A reader that changes Language, Art or a hide flag must call it again to
        /// see the change.
        /// </summary>
        public void Languages_switch()
        {
            // The null test must come first, because Dictionary.TryGetValue throws
            // ArgumentNullException for a null key. The dictionary uses the default case-sensitive
            // string comparer, so "EN" or "pt-BR" miss the lookup and get English.
            if (Language == null || !Texte.TryGetValue(Language, out string[] t))
            {
                // The fallback always has an entry, because "en" is one of the keys in the Texte
                // initializer.
                t = Texte["en"];
            }
            // i is the single cursor into the chosen array. Every read below advances it, so
            // inserting a field or a table entry in one place shifts every later text unless both
            // sides change together.
            int i = 0;

            // Entries 0 to 7: the level, dino choice, food rate, taming multiplier, knock-out,
            // weapon damage, melee damage and current torpor labels.
            LevelText = t[i++]; DinoChoice = t[i++]; textViewfoodrate = t[i++]; textViewtamingmulti = t[i++]; textViewKnock = t[i++]; textViewWeapon = t[i++]; textViewMelee = t[i++]; textViewCurrentTorpor = t[i++];
            // Entries 8 to 16: the narcotic give button, the amount, the food targets and the
            // three narcotic checkbox labels.
            buttonGiveNacro = t[i++]; textViewNarcoGive = t[i++]; textViewTargetFood = t[i++]; textViewStarvedIn = t[i++]; textViewCurrentFood = t[i++]; textViewMaxFood = t[i++]; checkBoxNarcotic = t[i++]; checkBoxBioToxin = t[i++]; checkBoxAscerbic = t[i++];
            // Entries 17 to 24: the kibble, food editing, hatch and mature speed, carry, gathering
            // and name-language texts.
            textViewFavoriteKibble = t[i++]; textViewproducesKibble = t[i++]; textViewAddRemoveFood = t[i++]; hatchmultitext = t[i++]; maturemultitext = t[i++]; textViewCarryable = t[i++]; textViewGathering = t[i++]; dinonametranslate = t[i++];
            // Entries 25 to 36: the twelve alarm, mode and multiplier texts, from Alarm through
            // TamingBoost.
            Alarm = t[i++]; AlarmMin = t[i++]; AlarmSet = t[i++]; Start = t[i++]; Stop = t[i++]; buttonWiki = t[i++]; Breeding = t[i++]; Singleplayer = t[i++]; Mobile = t[i++]; SwitchConsole = t[i++]; torporx = t[i++]; TamingBoost = t[i++];
            // Entries 37 to 46: the ten menu and button texts, from Taming through buttonRate.
            Taming = t[i++]; buttonCarryable = t[i++]; DinoStatsButton = t[i++]; buttonKibble = t[i++]; Engrams = t[i++]; ArkMap = t[i++]; Commands = t[i++]; PatchNotes = t[i++]; MoreTools = t[i++]; buttonRate = t[i++];
            // Entries 47 to 51. After this line i is 52, which is where the diet prefix sits.
            BufferText = t[i++]; CurrentTorpornull = t[i++]; CurrentFoodnull = t[i++]; Reminder = t[i++]; Bewerten = t[i++];

            // Diet: the prefix, then the words for Fleischfresser, Pflanzenfresser and
            // Allesfresser. Any other value of Art is shown as it is.
            string diet = t[i++];
            // The prefix was read from entry 52, so t[i] to t[i + 2] are entries 53 to 55. For
            // example, with Language "de" and Art "Allesfresser", textViewArt becomes "Ernährung:
            // " + "Allesfresser". With Language "en" and the same Art, it becomes "Diet:
            // Omnivore".
            switch (Art)
            {
                case "Fleischfresser": textViewArt = diet + t[i]; break;
                case "Pflanzenfresser": textViewArt = diet + t[i + 1]; break;
                case "Allesfresser": textViewArt = diet + t[i + 2]; break;
                // This branch also covers a null Art, which concatenates as an empty string and
                // leaves only the prefix.
                default: textViewArt = diet + Art; break;
            }
            // The switch only reads relative to i and never moves it, so the three diet words are
            // skipped here whichever case ran. Without this step, the saddle header would read
            // "Carnivore" and every later field would be shifted by three.
            i += 3;

            // Section headers show whether their section is open (▼) or hidden (►).
            textViewSaddle = Kopf(hideSaddle, t[i++]); textViewKibbleRezepte = Kopf(hideKibble, t[i++]); TamingSettings = t[i++]; textViewStarveTimer = Kopf(hideStarve, t[i++]);
            // The line above reads entries 56 to 58, and TamingSettings at 58 gets no arrow. This
            // line reads 59 to 62. For example, with hideNarco true in English,
            // textViewNarcoticTimer is "► Narcotics timer".
            textViewNarcoticTimer = Kopf(hideNarco, t[i++]); textViewsum = Kopf(hideSummary, t[i++]); textViewtimesofbreeding = Kopf(hideBreeding, t[i++]);

            // Entries 63 to 76. Torpor is entry 71 and keeps its placeholders unformatted. narcos,
            // berrys, biotoxin and Name_Mushroom are the plain words at 72 to 75.
            FavorsFood = t[i++]; TotalFood = t[i++]; FoodRate = t[i++]; Effectiveness = t[i++]; LvLAfter = t[i++]; BonusLvL = t[i++]; MaxLvL = t[i++]; XPLvL = t[i++]; Torpor = t[i++]; narcos = t[i++]; berrys = t[i++]; biotoxin = t[i++]; Name_Mushroom = t[i++]; XPtext = t[i++];
            // Entries 77 to 83, the stage labels followed by the incubation, gestation and total
            // breeding times.
            baby_time = t[i++]; juvenile_time = t[i++]; adolescent = t[i++]; temprange = t[i++]; total_incubation = t[i++]; total_pregnancy = t[i++]; total_breeding = t[i++];
            // Entries 84 to 87. i ends at 88, the length of each table, so a table with fewer
            // entries makes one of these reads throw IndexOutOfRangeException.
            Name_for = t[i++]; Name_Saddle = t[i++]; Name_PlatformSaddle = t[i++]; Name_noKibble = t[i++];
        }

        /// <summary>
        /// Builds a header from its hide flag. True, meaning the section is hidden, gives "► " +
        /// text, and false gives "▼ " + text. For example, hideSaddle false in German gives "▼
        /// Sattel".
        /// </summary>
        private static string Kopf(bool versteckt, string text)
        {
            return (versteckt ? "► " : "▼ ") + text;
        }

        // One table per language, in the order Languages_switch reads them. Torpor is a format
        // string with {0} total torpor, {1} torpor rate per second, {2} time until awake and
        // {3}-{6} the narcotics, berries, bio toxin and mushrooms lines. Texts followed by a
        // value end with their separator.
        private static readonly Dictionary<string, string[]> Texte = new Dictionary<string, string[]>
        {
            ["en"] = new[]
            {
                "Level", "Choose dino", "Food rate", "Taming multiplier", "Knock out", "Weapon damage %", "Melee damage %", "Current torpor",
                "Give", "Amount", "Target food", "Starving in", "Current food", "Max food", "Narcoberries", "Bio Toxin", "Ascerbic Mushroom",
                "Favorite kibble", "Its egg makes kibble", "Add / remove food", "Egg hatch speed", "Baby mature speed", "Can be carried by", "Gathering", "Dino names in English",
                "Alarm", "min before", "Set", "Start", "Stop", "Wiki", "Breeding", "Single player", "Mobile", "Switch", "Torpor multiplier", "Sanguine Elixir (+30% taming)",
                "Taming", "Carryable", "Dino stats", "Kibble recipes", "Engrams", "Maps", "Commands", "Patch notes", "More tools", "Rate this app",
                "Awake in: ", "Torpor is 0 - the dino wakes up!", "Food is running low - feed now!", "Later", "Rate",
                "Diet: ", "Carnivore", "Herbivore", "Omnivore",
                "Saddle", "Kibble recipes", "Taming settings", "Starve timer", "Narcotics timer", "Summary", "Breeding times",
                "Favorite food: ", "Total food: ", "Food rate: ", "Effectiveness: ", "Level after taming: ", "bonus levels", "Max level: ", "XP levels",
                "Torpor: {0}\nTorpor rate: {1}/s\nAwake in: {2}\nFull torpor:\n{3}\n{4}\n{5}\n{6}", "Narcotics", "Narcoberries", "Bio Toxin", "Mushrooms", "Taming XP: ",
                "Baby:", "Juvenile:", "Adolescent:", "Temperature: ", "Incubation: ", "Gestation: ", "Total breeding time: ",
                "Kibble for:", "Saddle", "Platform saddle", "No saddle"
            },
            ["de"] = new[]
            {
                "Level", "Dino wählen", "Futterrate", "Zähmungsmultiplikator", "Betäuben", "Waffenschaden %", "Nahkampfschaden %", "Aktuelle Betäubung",
                "Geben", "Menge", "Zielfutter", "Hunger in", "Aktuelles Futter", "Max. Futter", "Narkobeeren", "Biotoxin", "Ascerbic-Pilz",
                "Lieblings-Kibble", "Sein Ei ergibt Kibble", "Futter hinzufügen / entfernen", "Brutgeschwindigkeit", "Reifegeschwindigkeit", "Tragbar von", "Sammeln", "Dinonamen auf Englisch",
                "Alarm", "Min. vorher", "Setzen", "Start", "Stopp", "Wiki", "Zucht", "Einzelspieler", "Mobil", "Switch", "Betäubungsmultiplikator", "Sanguine-Elixier (+30 % Zähmung)",
                "Zähmen", "Tragbar", "Dino-Werte", "Kibble-Rezepte", "Engramme", "Karten", "Befehle", "Patchnotes", "Weitere Tools", "App bewerten",
                "Wach in: ", "Betäubung ist 0 - der Dino wacht auf!", "Futter wird knapp - jetzt füttern!", "Später", "Bewerte",
                "Ernährung: ", "Fleischfresser", "Pflanzenfresser", "Allesfresser",
                "Sattel", "Kibble-Rezepte", "Zähmungseinstellungen", "Hunger-Timer", "Narkotika-Timer", "Zusammenfassung", "Zuchtzeiten",
                "Lieblingsfutter: ", "Futter gesamt: ", "Futterrate: ", "Effektivität: ", "Level nach Zähmung: ", "Bonuslevel", "Max. Level: ", "XP-Level",
                "Betäubung: {0}\nAbbau: {1}/s\nWach in: {2}\nVolle Betäubung:\n{3}\n{4}\n{5}\n{6}", "Narkotika", "Narkobeeren", "Biotoxin", "Pilze", "Zähmungs-XP: ",
                "Baby:", "Jungtier:", "Heranwachsend:", "Temperatur: ", "Brutzeit: ", "Tragzeit: ", "Zuchtzeit gesamt: ",
                "Kibble für:", "Sattel", "Plattformsattel", "Kein Sattel"
            },
            ["es"] = new[]
            {
                "Nivel", "Elegir dino", "Tasa de comida", "Multiplicador de doma", "Noquear", "Daño de arma %", "Daño cuerpo a cuerpo %", "Letargo actual",
                "Dar", "Cantidad", "Comida objetivo", "Hambre en", "Comida actual", "Comida máx.", "Narcobayas", "Biotoxina", "Seta ascérbica",
                "Kibble favorito", "Su huevo da kibble", "Añadir / quitar comida", "Velocidad de eclosión", "Velocidad de madurez", "Lo pueden cargar", "Recolección", "Nombres de dinos en inglés",
                "Alarma", "min antes", "Fijar", "Iniciar", "Parar", "Wiki", "Cría", "Un jugador", "Móvil", "Switch", "Multiplicador de letargo", "Elixir sanguíneo (+30 % doma)",
                "Doma", "Transportables", "Estadísticas", "Recetas de kibble", "Engramas", "Mapas", "Comandos", "Notas del parche", "Más herramientas", "Valorar la app",
                "Despierta en: ", "Letargo en 0: ¡el dino despierta!", "Queda poca comida: ¡aliméntalo ya!", "Más tarde", "Valora",
                "Dieta: ", "Carnívoro", "Herbívoro", "Omnívoro",
                "Montura", "Recetas de kibble", "Ajustes de doma", "Temporizador de hambre", "Temporizador de narcóticos", "Resumen", "Tiempos de cría",
                "Comida favorita: ", "Comida total: ", "Tasa de comida: ", "Efectividad: ", "Nivel tras domar: ", "niveles extra", "Nivel máx.: ", "niveles por XP",
                "Letargo: {0}\nPérdida: {1}/s\nDespierta en: {2}\nLetargo completo:\n{3}\n{4}\n{5}\n{6}", "narcóticos", "narcobayas", "biotoxinas", "setas", "XP de doma: ",
                "Bebé:", "Juvenil:", "Adolescente:", "Temperatura: ", "Incubación: ", "Gestación: ", "Tiempo total de cría: ",
                "Kibble para:", "Montura", "Montura de plataforma", "Sin montura"
            },
            ["fr"] = new[]
            {
                "Niveau", "Choisir le dino", "Taux de nourriture", "Multiplicateur d'apprivoisement", "Assommer", "Dégâts d'arme %", "Dégâts de mêlée %", "Torpeur actuelle",
                "Donner", "Quantité", "Nourriture cible", "Affamé dans", "Nourriture actuelle", "Nourriture max.", "Narcobaies", "Biotoxine", "Champignon ascerbique",
                "Kibble préféré", "Son œuf donne du kibble", "Ajouter / retirer nourriture", "Vitesse d'éclosion", "Vitesse de maturation", "Transportable par", "Récolte", "Noms des dinos en anglais",
                "Alarme", "min avant", "Régler", "Démarrer", "Arrêter", "Wiki", "Élevage", "Solo", "Mobile", "Switch", "Multiplicateur de torpeur", "Élixir sanguin (+30 % apprivoisement)",
                "Apprivoisement", "Transportables", "Stats des dinos", "Recettes de kibble", "Engrammes", "Cartes", "Commandes", "Notes de mise à jour", "Plus d'outils", "Noter l'appli",
                "Réveil dans : ", "Torpeur à 0 : le dino se réveille !", "Nourriture faible : nourris-le maintenant !", "Plus tard", "Noter",
                "Régime : ", "Carnivore", "Herbivore", "Omnivore",
                "Selle", "Recettes de kibble", "Réglages d'apprivoisement", "Minuteur de faim", "Minuteur de narcotiques", "Résumé", "Temps d'élevage",
                "Nourriture préférée : ", "Nourriture totale : ", "Taux de nourriture : ", "Efficacité : ", "Niveau après apprivoisement : ", "niveaux bonus", "Niveau max. : ", "niveaux XP",
                "Torpeur : {0}\nBaisse : {1}/s\nRéveil dans : {2}\nTorpeur complète :\n{3}\n{4}\n{5}\n{6}", "narcotiques", "narcobaies", "biotoxines", "champignons", "XP d'apprivoisement : ",
                "Bébé :", "Juvénile :", "Adolescent :", "Température : ", "Incubation : ", "Gestation : ", "Durée totale d'élevage : ",
                "Kibble pour :", "Selle", "Selle plateforme", "Pas de selle"
            },
            ["it"] = new[]
            {
                "Livello", "Scegli dino", "Tasso di cibo", "Moltiplicatore di addomesticamento", "Stordire", "Danno arma %", "Danno corpo a corpo %", "Torpore attuale",
                "Dai", "Quantità", "Cibo obiettivo", "Fame tra", "Cibo attuale", "Cibo max", "Narcobacche", "Biotossina", "Fungo ascerbico",
                "Kibble preferito", "Il suo uovo dà kibble", "Aggiungi / togli cibo", "Velocità di schiusa", "Velocità di crescita", "Trasportabile da", "Raccolta", "Nomi dei dino in inglese",
                "Allarme", "min prima", "Imposta", "Avvia", "Ferma", "Wiki", "Allevamento", "Giocatore singolo", "Mobile", "Switch", "Moltiplicatore di torpore", "Elisir sanguigno (+30% addomesticamento)",
                "Addomesticamento", "Trasportabili", "Statistiche dino", "Ricette kibble", "Engrammi", "Mappe", "Comandi", "Note di patch", "Altri strumenti", "Valuta l'app",
                "Sveglio tra: ", "Torpore a 0: il dino si sveglia!", "Cibo in esaurimento: nutrilo ora!", "Più tardi", "Valuta",
                "Dieta: ", "Carnivoro", "Erbivoro", "Onnivoro",
                "Sella", "Ricette kibble", "Impostazioni di addomesticamento", "Timer fame", "Timer narcotici", "Riepilogo", "Tempi di allevamento",
                "Cibo preferito: ", "Cibo totale: ", "Tasso di cibo: ", "Efficacia: ", "Livello dopo l'addomesticamento: ", "livelli bonus", "Livello max: ", "livelli XP",
                "Torpore: {0}\nCalo: {1}/s\nSveglio tra: {2}\nTorpore pieno:\n{3}\n{4}\n{5}\n{6}", "narcotici", "narcobacche", "biotossine", "funghi", "XP di addomesticamento: ",
                "Cucciolo:", "Giovane:", "Adolescente:", "Temperatura: ", "Incubazione: ", "Gestazione: ", "Tempo totale di allevamento: ",
                "Kibble per:", "Sella", "Sella piattaforma", "Nessuna sella"
            },
            ["pl"] = new[]
            {
                "Poziom", "Wybierz dino", "Tempo jedzenia", "Mnożnik oswajania", "Ogłuszanie", "Obrażenia broni %", "Obrażenia wręcz %", "Aktualne odrętwienie",
                "Podaj", "Ilość", "Docelowe jedzenie", "Głód za", "Aktualne jedzenie", "Maks. jedzenie", "Narkojagody", "Biotoksyna", "Grzyb ascerbiczny",
                "Ulubiony kibble", "Jego jajo daje kibble", "Dodaj / usuń jedzenie", "Szybkość wylęgania", "Szybkość dorastania", "Mogą go nosić", "Zbieranie", "Nazwy dino po angielsku",
                "Alarm", "min przed", "Ustaw", "Start", "Stop", "Wiki", "Hodowla", "Gra solo", "Mobile", "Switch", "Mnożnik odrętwienia", "Eliksir krwi (+30% oswajania)",
                "Oswajanie", "Przenoszenie", "Statystyki dino", "Przepisy kibble", "Engramy", "Mapy", "Komendy", "Informacje o łatkach", "Więcej narzędzi", "Oceń aplikację",
                "Obudzi się za: ", "Odrętwienie na 0 - dino się budzi!", "Mało jedzenia - nakarm teraz!", "Później", "Oceń",
                "Dieta: ", "Mięsożerca", "Roślinożerca", "Wszystkożerca",
                "Siodło", "Przepisy kibble", "Ustawienia oswajania", "Licznik głodu", "Licznik narkotyków", "Podsumowanie", "Czasy hodowli",
                "Ulubione jedzenie: ", "Jedzenie łącznie: ", "Tempo jedzenia: ", "Skuteczność: ", "Poziom po oswojeniu: ", "poziomów bonusowych", "Maks. poziom: ", "poziomów z XP",
                "Odrętwienie: {0}\nSpadek: {1}/s\nObudzi się za: {2}\nPełne odrętwienie:\n{3}\n{4}\n{5}\n{6}", "narkotyków", "narkojagód", "biotoksyn", "grzybów", "XP za oswojenie: ",
                "Młode:", "Podrostek:", "Nastolatek:", "Temperatura: ", "Inkubacja: ", "Ciąża: ", "Całkowity czas hodowli: ",
                "Kibble dla:", "Siodło", "Siodło platformowe", "Brak siodła"
            },
            ["pt-br"] = new[]
            {
                "Nível", "Escolher dino", "Taxa de comida", "Multiplicador de domesticação", "Nocautear", "Dano da arma %", "Dano corpo a corpo %", "Torpor atual",
                "Dar", "Quantidade", "Comida alvo", "Fome em", "Comida atual", "Comida máx.", "Narcobagas", "Biotoxina", "Cogumelo ascérbico",
                "Kibble favorito", "Seu ovo gera kibble", "Adicionar / remover comida", "Velocidade de eclosão", "Velocidade de maturação", "Pode ser carregado por", "Coleta", "Nomes dos dinos em inglês",
                "Alarme", "min antes", "Definir", "Iniciar", "Parar", "Wiki", "Criação", "Um jogador", "Celular", "Switch", "Multiplicador de torpor", "Elixir sanguíneo (+30% domesticação)",
                "Domesticação", "Carregáveis", "Atributos dos dinos", "Receitas de kibble", "Engramas", "Mapas", "Comandos", "Notas de atualização", "Mais ferramentas", "Avaliar o app",
                "Acorda em: ", "Torpor em 0: o dino está acordando!", "Comida acabando: alimente agora!", "Mais tarde", "Avalie",
                "Dieta: ", "Carnívoro", "Herbívoro", "Onívoro",
                "Sela", "Receitas de kibble", "Ajustes de domesticação", "Timer de fome", "Timer de narcóticos", "Resumo", "Tempos de criação",
                "Comida favorita: ", "Comida total: ", "Taxa de comida: ", "Eficácia: ", "Nível após domar: ", "níveis bônus", "Nível máx.: ", "níveis por XP",
                "Torpor: {0}\nQueda: {1}/s\nAcorda em: {2}\nTorpor completo:\n{3}\n{4}\n{5}\n{6}", "narcóticos", "narcobagas", "biotoxinas", "cogumelos", "XP de domesticação: ",
                "Bebê:", "Juvenil:", "Adolescente:", "Temperatura: ", "Incubação: ", "Gestação: ", "Tempo total de criação: ",
                "Kibble para:", "Sela", "Sela de plataforma", "Sem sela"
            },
            ["ru"] = new[]
            {
                "Уровень", "Выбор дино", "Расход еды", "Множитель приручения", "Оглушение", "Урон оружия %", "Урон в ближнем бою %", "Текущее оцепенение",
                "Дать", "Количество", "Целевая еда", "Голод через", "Текущая еда", "Макс. еда", "Наркоягоды", "Биотоксин", "Едкий гриб",
                "Любимый корм", "Его яйцо даёт корм", "Добавить / убрать еду", "Скорость вылупления", "Скорость взросления", "Кто может нести", "Сбор ресурсов", "Имена дино на английском",
                "Сигнал", "мин до", "Установить", "Старт", "Стоп", "Вики", "Разведение", "Одиночная игра", "Мобильная", "Switch", "Множитель оцепенения", "Эликсир крови (+30% приручения)",
                "Приручение", "Переноска", "Статы дино", "Рецепты корма", "Энграммы", "Карты", "Команды", "Патчноуты", "Другие инструменты", "Оценить приложение",
                "Очнётся через: ", "Оцепенение 0 - дино просыпается!", "Мало еды - покормите сейчас!", "Позже", "Оцените",
                "Питание: ", "Хищник", "Травоядный", "Всеядный",
                "Седло", "Рецепты корма", "Настройки приручения", "Таймер голода", "Таймер наркотиков", "Сводка", "Время разведения",
                "Любимый корм: ", "Всего еды: ", "Расход еды: ", "Эффективность: ", "Уровень после приручения: ", "бонусных уровней", "Макс. уровень: ", "уровней за опыт",
                "Оцепенение: {0}\nСпад: {1}/с\nОчнётся через: {2}\nПолное оцепенение:\n{3}\n{4}\n{5}\n{6}", "наркотиков", "наркоягод", "биотоксинов", "грибов", "Опыт за приручение: ",
                "Детёныш:", "Молодняк:", "Подросток:", "Температура: ", "Инкубация: ", "Беременность: ", "Общее время разведения: ",
                "Корм для:", "Седло", "Седло-платформа", "Нет седла"
            },
            ["tr"] = new[]
            {
                "Seviye", "Dino seç", "Yemek oranı", "Evcilleştirme çarpanı", "Bayıltma", "Silah hasarı %", "Yakın dövüş hasarı %", "Mevcut baygınlık",
                "Ver", "Miktar", "Hedef yemek", "Açlığa kalan", "Mevcut yemek", "Maks. yemek", "Narko dutu", "Biyotoksin", "Ascerbic mantarı",
                "Favori kibble", "Yumurtası kibble verir", "Yemek ekle / çıkar", "Kuluçka hızı", "Büyüme hızı", "Taşıyabilenler", "Toplama", "Dino adları İngilizce",
                "Alarm", "dk önce", "Ayarla", "Başlat", "Durdur", "Wiki", "Üreme", "Tek oyunculu", "Mobil", "Switch", "Baygınlık çarpanı", "Kan iksiri (+%30 evcilleştirme)",
                "Evcilleştirme", "Taşınabilir", "Dino istatistikleri", "Kibble tarifleri", "Engramlar", "Haritalar", "Komutlar", "Yama notları", "Diğer araçlar", "Uygulamayı değerlendir",
                "Uyanmasına kalan: ", "Baygınlık 0 - dino uyanıyor!", "Yemek azalıyor - şimdi besle!", "Sonra", "Değerlendir",
                "Beslenme: ", "Etçil", "Otçul", "Hepçil",
                "Eyer", "Kibble tarifleri", "Evcilleştirme ayarları", "Açlık zamanlayıcısı", "Narkotik zamanlayıcısı", "Özet", "Üreme süreleri",
                "Favori yemek: ", "Toplam yemek: ", "Yemek oranı: ", "Verimlilik: ", "Evcilleştirme sonrası seviye: ", "bonus seviye", "Maks. seviye: ", "XP seviyesi",
                "Baygınlık: {0}\nAzalma: {1}/sn\nUyanmasına kalan: {2}\nTam baygınlık:\n{3}\n{4}\n{5}\n{6}", "narkotik", "narko dutu", "biyotoksin", "mantar", "Evcilleştirme XP: ",
                "Bebek:", "Genç:", "Ergen:", "Sıcaklık: ", "Kuluçka: ", "Gebelik: ", "Toplam üreme süresi: ",
                "Kibble şunlar için:", "Eyer", "Platform eyeri", "Eyer yok"
            },
        };
    }
}
