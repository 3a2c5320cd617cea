/*
 * Loads three JSON documents (creature list, creature data and creature stats) and turns them into
 * the shared fields the rest of the activity reads. DinoarrayOnline waits, reads a remote version
 * array, downloads and saves the three documents when the version or flags call for it, then hands
 * off to saveset. DinoarrayLocal parses each document from its saved file or from the bundled
 * asset, builds the parallel name/id arrays and runs the start-up initialisers on the main thread.
 * Spinner_Sorting needs dinospinner and dinolisteidori filled in matching order first, and
 * Dinodaten_Online reads one creature's values from jsondinodata. DinoarrayVersion and
 * DeleteJsonFirst carry state between the online and local paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Widget;
using Android.Content.PM;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Core.View;
using Android.Runtime;
using Android.Text;
using AndroidX.AppCompat.Widget;
using Android.Content;
using System.IO;
using System.Net.Http;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Android.Views;
using System.Net.Http.Headers;
using Microsoft.AppCenter.Crashes;
using Polly;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, global::ConsentLibrary.ConsentFormListener
    {

        /// <summary>
        /// Shows a toast only while OnlyOnceMessage is true and clears that flag after posting, so
        /// repeated calls (such as from retry callbacks) produce a single toast until the flag is
        /// set true again elsewhere.
        /// </summary>
        public static void ShowToast(string text, bool IsLengthShort = false)
        {
            if (OnlyOnceMessage)
            {
                try
                {
                    // A handler on the main looper lets this be called from background threads,
                    // such as the retry callback in GetURI, while the toast is still built on the
                    // UI thread.
                    var handler = new Android.OS.Handler(Looper.MainLooper);
                    Java.Lang.Runnable showToast = new Java.Lang.Runnable(() => {
                        var toastDuration = IsLengthShort == true ? ToastLength.Short : ToastLength.Long;

                        Android.Widget.Toast.MakeText(Android.App.Application.Context, text, toastDuration).Show();
                    }
                    );
                    handler.Post(showToast);
                    // The flag is cleared as soon as the runnable is queued, not when the toast
                    // appears.
                    OnlyOnceMessage = false;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Subscribed by DinoarrayOnline after a failed fetch; on the first change that reports
        /// usable access it reruns DinoarrayOnline on a new task and unsubscribes, so one reconnect
        /// gives one retry, and a further failure subscribes it again.
        /// </summary>
        void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            var access = e.NetworkAccess;
            var profiles = e.ConnectionProfiles;

            // Unknown access is treated like internet access, so a retry is attempted when the
            // state cannot be determined.
            if (access == NetworkAccess.Internet || access == NetworkAccess.ConstrainedInternet || access == NetworkAccess.Unknown)
            {
                // DinoarrayOnline is async void, so the task finishes as soon as the method
                // reaches its first await; its remaining work runs later.
                Task t = new Task(() => DinoarrayOnline());
                t.Start();

                try
                {
                    Xamarin.Essentials.Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Retries any exception from GetAsync up to 30 times, 2 seconds apart, which is up to 31
        /// attempts and about 60 seconds of waiting; if the last attempt also throws, the exception
        /// reaches the caller.
        /// </summary>
        private static async Task<string> GetURI(Uri uri)
        {
            var policy = Policy.Handle<Exception>().WaitAndRetryAsync(30, i => TimeSpan.FromSeconds(2), (exception, timeSpan, retryCount, context) =>
            {
                // The callback runs before each retry with retryCount 1 to 30, so this branch runs
                // once, after the thirtieth failure and before the final attempt.
                if (retryCount == 30)
                {
                    var ex = new Exception("Internet Issue 30x Retry");
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary.Add("Exception: " + exception.Message + " RetryCount: " + retryCount, "Error");

                    Crashes.TrackError(ex, dictionary);

                    ShowToast("No active internet connection detected. Some features are disabled.");
                }
            }
            );
            // A non-success status is not an exception, so it is not retried and yields an empty
            // string; callers pass that to JObject.Parse, which then throws into their catch
            // blocks.
            var result = string.Empty;
            var response = await policy.ExecuteAsync(() => httpClient.GetAsync(uri));
            if(response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }


        /// <summary>
        /// Turns a two-button dialog into a Task&lt;bool&gt;: the positive button completes it with
        /// true, the negative with false, and the task is returned while the dialog is still open.
        /// </summary>
        public Task<bool> AlertAsync(Android.Content.Context context, string title, string message, string positiveButton, string negativeButton)
        {
            //1
            var tcs = new TaskCompletionSource<bool>();

            //2
            using (var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context))
            {
                builder.SetTitle(title);
                builder.SetMessage(message);

                //3
                builder.SetPositiveButton(positiveButton, (sender, args) =>
                {
                    // TrySetResult rather than SetResult, so a second completion attempt is
                    // ignored instead of throwing.
                    tcs.TrySetResult(true);
                });

                //4
                builder.SetNegativeButton(negativeButton, (sender, args) =>
                {
                    tcs.TrySetResult(false);
                });

                // The dialog is shown before the builder is disposed; the button lambdas keep tcs
                // alive after this method returns.
                builder.Show();
            }
            //5
            return tcs.Task;
        }

        /// <summary>
        /// Fetches the remote version array and downloads the three documents only when the fetched
        /// version differs from DinoarrayVersion or DeleteJsonFirst is set, and the version fetch
        /// worked; DevMode forces the download. Each document is written to its file in the
        /// personal folder, which DinoarrayLocal and DinoArray_NeuEinlesen read later.
        /// </summary>
        public async void DinoarrayOnline()
        {
            // Stays "1" when the version fetch fails.
            string DinoArrayVersionData = "1";

            string dinoarray_txt_get = "";
            string dinodata_txt_get = "";
            string dinostatsdata_txt_get = "";
            bool failversion = false;
            // The first await; everything after it runs after the caller has already returned.
            await Task.Delay(10000);
            try
            {
                // Task.Run(...).Result blocks the current thread until GetURI finishes, up to
                // about a minute of retries; any failure surfaces as an exception here and is
                // handled by the catch below.
                var versionjson = JObject.Parse(Task.Run(() => GetURI(new Uri(Server("https://tamingdata.example/dinoarrayversion.json")))).Result);
                // Array layout as used here: [0] is the data version compared with
                // DinoarrayVersion, [1] is stored as AppVersionJson and shown in parentheses, [2]
                // is the leading status text; for ["5","2.1","Online"] the view shows "Online
                // (2.1)" and DinoArrayVersionData becomes "5".
                var versionarray = (JArray)versionjson["version"];

                DinoArrayVersionData = versionarray[0].ToString();
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        // Sets VersionStatus and the TextView in one assignment; a missing view or
                        // short array is ignored here.
                        FindViewById<TextView>(Resource.Id.text1_2).Text = VersionStatus = versionarray[2].ToString() + " (" + versionarray[1].ToString() + ")";
                    }
                    catch (Exception)
                    {
                    }
                });

                AppVersionJson = versionarray[1].ToString();
            }
            catch (Exception)
            {
                // Reruns this method when connectivity changes, through
                // Connectivity_ConnectivityChanged.
                Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
                failversion = true;
            }

            // && binds tighter than ||, so this reads (version differs && !failversion) ||
            // (DeleteJsonFirst && !failversion) || DevMode; in DevMode the download runs even
            // after a failed version fetch.
            if (DinoarrayVersion != DinoArrayVersionData && !failversion || DeleteJsonFirst == true && !failversion || DevMode == true)
            {
                try
                {
                    var task = Task.Run(() => GetURI(new Uri(Server("https://tamingdata.example/dinoarray.json"))));
                    // Reset before parsing, so a failed parse leaves the field null rather than
                    // holding the previous document.
                    jsonDinoArrayOnline = null;
                    jsonDinoArrayOnline = JObject.Parse(task.Result);
                    if (jsonDinoArrayOnline != null)
                    {
                        // WriteLine writes the JObject's text form plus a newline, which
                        // JObject.Parse reads back; the explicit Close is followed by Dispose at
                        // the end of the using block.
                        using (StreamWriter sw = new StreamWriter(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinoarray.txt")))
                        {
                            sw.WriteLine(jsonDinoArrayOnline);
                            try
                            {
                                sw.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // DevMode markers record which documents finished, for the toast further down.
                    if (DevMode == true)
                    {
                        dinoarray_txt_get = "correct";
                    }
                    // Documents are fetched one after another; if a later one fails, files already
                    // written stay on disk while the version is reset to "1" in the catch.
                    var task1 = Task.Run(() => GetURI(new Uri(Server("https://tamingdata.example/dinodata.json"))));
                    jsondinodataOnline = null;
                    jsondinodataOnline = JObject.Parse(task1.Result);
                    if (jsondinodataOnline != null)
                    {
                        using (StreamWriter sw = new StreamWriter(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinodata.txt")))
                        {
                            sw.WriteLine(jsondinodataOnline);
                            try
                            {
                                sw.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    if (DevMode == true)
                    {
                        dinodata_txt_get = "correct";
                    }
                    var task2 = Task.Run(() => GetURI(new Uri(Server("https://tamingdata.example/dinostatsdata.json"))));
                    jsondinostatsdataOnline = null;
                    jsondinostatsdataOnline = JObject.Parse(task2.Result);
                    if (jsondinostatsdataOnline != null)
                    {
                        using (StreamWriter sw = new StreamWriter(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinostatsdata.txt")))
                        {
                            sw.WriteLine(jsondinostatsdataOnline);
                            try
                            {
                                sw.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    if (DevMode == true)
                    {
                        dinostatsdata_txt_get = "correct";
                    }
                    // The version and DeleteJsonFirst are updated only after all three files are
                    // written, so a partial download is repeated on the next run.
                    DinoarrayVersion = DinoArrayVersionData;
                    DeleteJsonFirst = false;

                }
                catch (Exception ex)
                {
                    // Resubscribes so the whole download is retried after the next connectivity
                    // change.
                    Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary.Add("Online GET Data", "Error");

                    Crashes.TrackError(ex, dictionary);
                    // DeleteJsonFirst makes DinoarrayLocal ignore the saved files and read the
                    // bundled assets, and the version "1" makes the next online run download
                    // again.
                    DeleteJsonFirst = true;
                    failversion = true;
                    DinoArrayVersionData = "1";
                    DinoarrayVersion = DinoArrayVersionData;
                }
                // An empty marker in this toast shows which document did not complete.
                if (DevMode == true)
                {
                    RunOnUiThread(() =>
                    {
                        Android.Widget.Toast.MakeText(this, "DevMode Active Online Data - " + dinoarray_txt_get + " - " + dinodata_txt_get + " - " + dinostatsdata_txt_get,
                    ToastLength.Long).Show();
                    });
                }

                // failversion is still false only when the version fetch and all three downloads
                // succeeded, so Clear_Glide_Cache runs only after fresh data was saved.
                if (failversion == false)
                {
                    try
                    {
                        Clear_Glide_Cache();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // saveset runs on the main thread whether or not a download happened, unless otherSide
            // is true.
            if (otherSide == false)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    saveset();
                });
            }
        }

        /// <summary>
        /// For each document, reads the saved file when it exists and DeleteJsonFirst is false,
        /// otherwise the bundled asset; a parse failure jumps to the outer catch and skips the
        /// remaining documents and the status text. It then builds the name and id arrays and
        /// queues the start-up initialisers on the main thread, which run even when loading failed.
        /// </summary>
        public async void DinoarrayLocal()
        {

            // Looked up before the first await and used later inside the main-thread lambda.
            TextView VersionTextView = FindViewById<TextView>(Resource.Id.text1_2);

            int counter = 0;

            String DinoArrayVersionData = "1";

            string dinoarray_txt = "";
            string dinodata_txt = "";
            string dinostatsdata_txt = "";


            string DinoArray = "";
            string DinoData = "";
            string DinostatsData = "";

            //Local Try
            try
            {
                if (File.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinoarray.txt")) && DeleteJsonFirst == false)
                {
                    try
                    {
                        // If this read fails, DinoArray stays empty, so JObject.Parse below throws
                        // and control moves to the outer catch.
                        DinoArray = await File.ReadAllTextAsync(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinoarray.txt"));
                    }
                    catch (Exception ex)
                    {
                        DeleteJsonFirst = true;
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                        //Fehler Report
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinoarray.txt Saved JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }
                else
                {
                    try
                    {
                        using (var reader = new StreamReader(Assets.Open("Dinoarray.json")))
                        {
                            DinoArray = reader.ReadToEnd();
                        }
                        // Bundled data counts as version "1", so the next online run downloads
                        // whenever the server version differs.
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                    }
                    catch (Exception ex)
                    {
                        DinoArray = "";

                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinoarray.json Local JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }




                jsonDinoArray = null;
                // JObject.Parse throws on empty text, such as after a failed asset read, leaving
                // jsonDinoArray null; the array-building step below then fails and is skipped.
                jsonDinoArray = JObject.Parse(DinoArray);
                if (DevMode == true)
                {
                    dinoarray_txt = "found";
                }

                //2

                if (File.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinodata.txt")) && DeleteJsonFirst == false)
                {
                    try
                    {
                        // DeleteJsonFirst may already have been set during this call, in which
                        // case this document comes from the asset instead of the saved file.
                        DinoData = await File.ReadAllTextAsync(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinodata.txt"));
                    }
                    catch (Exception ex)
                    {
                        DeleteJsonFirst = true;
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                        //Fehler Report
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinodata.txt Saved JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }
                else
                {
                    try
                    {
                        using (var reader = new StreamReader(Assets.Open("Dinodata.json")))
                        {
                            DinoData = reader.ReadToEnd();
                        }
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                    }
                    catch (Exception ex)
                    {
                        DinoData = "";

                        //Fehler Report
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinodata.json Local JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }






                //2

                jsondinodata = null;
                // As with the first document, an empty string here sends control to the outer
                // catch and leaves jsondinodata null.
                jsondinodata = JObject.Parse(DinoData);

                if (DevMode == true)
                {
                    dinodata_txt = "found";
                }

                //3

                if (File.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinostatsdata.txt")) && DeleteJsonFirst == false)
                {
                    try
                    {
                        DinostatsData = await File.ReadAllTextAsync(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinostatsdata.txt"));
                    }
                    catch (Exception ex)
                    {
                        DeleteJsonFirst = true;
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                        //Fehler Report
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinostatsdata.txt Saved JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }
                else
                {
                    try
                    {
                        using (var reader = new StreamReader(Assets.Open("Dinostatsdata.json")))
                        {
                            DinostatsData = reader.ReadToEnd();
                        }
                        DinoArrayVersionData = "1";
                        DinoarrayVersion = DinoArrayVersionData;
                    }
                    catch (Exception ex)
                    {
                        DinostatsData = "";
                        //Fehler Report
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("Dinostatsdata.json Local JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }





                //3

                jsondinostatsdata = null;
                // Only when this third parse succeeds does the code reach the "Cache" status text
                // below.
                jsondinostatsdata = JObject.Parse(DinostatsData);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Shows the AppVersionJson value held at this moment, which can be empty if no
                    // online fetch has set it yet.
                    VersionTextView.Text = VersionStatus = "Status: Cache (" + AppVersionJson + ")";
                });

                if (DevMode == true)
                {
                    dinostatsdata_txt = "found";
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading marks the saved files to be skipped next time and
                // resets the version to "1", so the next online run downloads all three documents.
                DeleteJsonFirst = true;
                DinoArrayVersionData = "1";
                DinoarrayVersion = DinoArrayVersionData;
                //Fehler Report
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add("Local Data Failed", "Error");

                Crashes.TrackError(ex, dictionary);
            }


            //Notification Show on Phone
            if (DevMode == true)
            {
                RunOnUiThread(() =>
                {
                    Android.Widget.Toast.MakeText(this, "DevMode Active Local Data - " + dinoarray_txt + " - " + dinodata_txt + " - " + dinostatsdata_txt,
                ToastLength.Long).Show();
                });
            }

            try
            {

                // Builds three parallel arrays indexed like dinoliste; counter always equals i.
                // For dinoliste ["a"], dinoliste2 {"a": ["x","y","z"]} and DinoArrayLangPosition
                // 2, the arrays get dinospinner[0] = "z", kibblefortrans[0] = "y" and
                // dinolisteidori[0] = "a".
                var dinoliste = (JArray)jsonDinoArray["dinoliste"];
                jsonkibblestrans = jsonDinoArray;

                // The arrays are replaced before filling, so if a lookup throws partway, the later
                // entries stay null and the empty catch hides the failure.
                dinospinner = new string[dinoliste.Count];
                dinolisteidori = new string[dinoliste.Count];
                kibblefortrans = new string[dinoliste.Count];


                for (int i = 0; i < dinoliste.Count; i++)
                {
                    dinospinner[counter] = jsonDinoArray["dinoliste2"][jsonDinoArray["dinoliste"][i].ToString()][DinoArrayLangPosition].ToString();
                    kibblefortrans[counter] = jsonDinoArray["dinoliste2"][jsonDinoArray["dinoliste"][i].ToString()][1].ToString();
                    dinolisteidori[counter] = jsonDinoArray["dinoliste"][i].ToString();
                    counter++;
                }

            }
            catch (Exception)
            {

            }
            //Hier Erste Startdaten
            MainThread.BeginInvokeOnMainThread(() =>
            {

                // This initialisation order runs after the arrays are built; Spinner_Sorting
                // depends on them.
                jsonBonusLevel();

                TamingSkillDatenEinlesen();

                SingleplayerDatenEinlesen();

                Spinner_Sorting();

                inapp_imp();

            });

        }

        /// <summary>
        /// Rebuilds only the creature-name arrays from the saved file (ignoring DeleteJsonFirst) or
        /// the bundled asset, then sorts them; it runs on whichever thread resumes after the await.
        /// </summary>
        public async void DinoArray_NeuEinlesen ()
        {
            String DinoArray = "";

            int counter = 0;

            try
            {
                if (File.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinoarray.txt")))
                {
                    // An empty string from a failed asset read makes the parse below throw, which
                    // reaches the outer catch.
                    DinoArray = await File.ReadAllTextAsync(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Dinoarray.txt"));
                }
                else
                {
                    try
                    {
                        using (var reader = new StreamReader(Assets.Open("Dinoarray.json")))
                        {
                            DinoArray = reader.ReadToEnd();
                        }
                    }
                    catch (Exception ex)
                    {
                        Dictionary<string, string> dictionary = new Dictionary<string, string>();
                        dictionary.Add("DinoArray_NeuEinlesen Local JSON", "Error");

                        Crashes.TrackError(ex, dictionary);
                    }
                }

                // There is no reset to null here, so a failed parse keeps the previous
                // jsonDinoArray.
                jsonDinoArray = JObject.Parse(DinoArray);
                var dinoliste = (JArray)jsonDinoArray["dinoliste"];

                dinospinner = new string[dinoliste.Count];
                dinolisteidori = new string[dinoliste.Count];
                kibblefortrans = new string[dinoliste.Count];

                for (int i = 0; i < dinoliste.Count; i++)
                {
                    dinospinner[counter] = jsonDinoArray["dinoliste2"][jsonDinoArray["dinoliste"][i].ToString()][DinoArrayLangPosition].ToString();
                    kibblefortrans[counter] = jsonDinoArray["dinoliste2"][jsonDinoArray["dinoliste"][i].ToString()][1].ToString();
                    dinolisteidori[counter] = jsonDinoArray["dinoliste"][i].ToString();
                    counter++;
                }
                // Set only when the rebuild reached this point without an exception.
                DinoArrayLangReload = true;
                Spinner_Sorting();
            }
            catch (Exception ex)
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary.Add("DinoArray_NeuEinlesen", "Error");

                Crashes.TrackError(ex, dictionary);
            }
        }

        /// <summary>
        /// Sorts the display names and reorders the ids to match, writing the sorted names back
        /// into dinospinner and the ids into a new dinolisteid array. It needs dinospinner and
        /// dinolisteidori in matching order; afterwards dinospinner is sorted while dinolisteidori
        /// is not, so both callers rebuild the arrays before calling it.
        /// </summary>
        public void Spinner_Sorting()
        {
            int i = 0;
            int unsortedIndex = 0;
            int sortedIndex = 0;
            try
            {
                // dinolisteid starts as the same array as dinolisteidori, so sortedIds is filled from
                // the unsorted id order before dinolisteid is replaced.
                dinolisteid = dinolisteidori;

                // Names go into an ArrayList for sorting, while dinospinner keeps the original
                // order for the matching loop below.
                ArrayList array = new ArrayList();
                // sortedIds[k] will hold the id of the creature whose name sits at position k after
                // sorting, keeping ids paired with names.
                string[] sortedIds = new string[dinospinner.Length];
                foreach (string s in dinospinner)
                {
                    array.Add(s.ToString());
                }
                // ArrayList.Sort uses the default comparer, which compares strings according to
                // the current culture.
                array.Sort();
                foreach (string o in dinospinner)
                {

                    foreach (Object o1 in array)
                    {
                        if (o.ToString() == o1.ToString())
                        {


                            // IndexOf returns the first match, so two creatures with the same
                            // display name both write to the same slot in sortedIds, and the other slot
                            // stays null.
                            sortedIndex = Array.IndexOf(array.ToArray(), o);
                            // Example: names ["Rex","Argy"] with ids ["r","a"] sort to
                            // ["Argy","Rex"]; "Rex" (unsorted 0) gets index 1, so sortedIds[1] =
                            // "r", and "Argy" (unsorted 1) gets index 0, so sortedIds becomes
                            // ["a","r"].
                            sortedIds[sortedIndex] = dinolisteid[unsortedIndex];
                        }
                    }
                    unsortedIndex = unsortedIndex + 1;
                }
                dinolisteid = sortedIds;

                foreach (Object o in array)
                {
                    // Overwrites dinospinner in place, so any other reference to this array also
                    // sees the sorted order.
                    dinospinner[i] = o.ToString();
                    i = i + 1;
                }

                // Spinner is called only when sorting finishes without an exception.
                Spinner();
            }
            catch (Exception)
            {

            }
        }

        //NEU LADEN/////////////////////////////////////////////////////

        public void Dinodaten_Online()
        {
            // Copies one creature's food, image and taming values from jsondinodata into fields;
            // any failure jumps to the catch, which sets default taming values.
            try
            {

                // Drops the first 17 characters of dinoname to get the key; a shorter string
                // throws and leads to the defaults.
                string dinoKey = dinoname.Remove(0, 17);

                // A key that is not in jsondinodata gives null here, and the next indexing throws
                // into the catch.
                JObject dinodatajson = (JObject)jsondinodata[dinoKey];

                image_food1_json = (string)dinodatajson["image_food1"];
                image_food2_json = (string)dinodatajson["image_food2"];
                image_food3_json = (string)dinodatajson["image_food3"];
                image_food4_json = (string)dinodatajson["image_food4"];
                image_food5_json = (string)dinodatajson["image_food5"];
                image_food6_json = (string)dinodatajson["image_food6"];
                image_food7_json = (string)dinodatajson["image_food7"];
                image_food8_json = (string)dinodatajson["image_food8"];

                foodtop_json = (int)dinodatajson["foodtop"];

                image_food1_json_mobile = (string)dinodatajson["image_food1_mobile"];

                Food1_json = (double)dinodatajson["Food1"];
                Food2_json = (double)dinodatajson["Food2"];
                Food3_json = (double)dinodatajson["Food3"];
                Food4_json = (double)dinodatajson["Food4"];
                Food5_json = (double)dinodatajson["Food5"];
                Food6_json = (double)dinodatajson["Food6"];
                Food7_json = (double)dinodatajson["Food7"];
                Food8_json = (double)dinodatajson["Food8"];

                Food1_json_mobile = (double)dinodatajson["Food1_mobile"];

                Food1Aff_json = (double)dinodatajson["Food1Aff"];
                Food2Aff_json = (double)dinodatajson["Food2Aff"];
                Food3Aff_json = (double)dinodatajson["Food3Aff"];
                Food4Aff_json = (double)dinodatajson["Food4Aff"];
                Food5Aff_json = (double)dinodatajson["Food5Aff"];
                Food6Aff_json = (double)dinodatajson["Food6Aff"];
                Food7Aff_json = (double)dinodatajson["Food7Aff"];
                Food8Aff_json = (double)dinodatajson["Food8Aff"];

                Food1Aff_json_mobile = (double)dinodatajson["Food1Aff_mobile"];

                var food1name = (JArray)dinodatajson["Food1name"];
                var food2name = (JArray)dinodatajson["Food2name"];
                var food3name = (JArray)dinodatajson["Food3name"];
                var food4name = (JArray)dinodatajson["Food4name"];
                var food5name = (JArray)dinodatajson["Food5name"];
                var food6name = (JArray)dinodatajson["Food6name"];
                var food7name = (JArray)dinodatajson["Food7name"];
                var food8name = (JArray)dinodatajson["Food8name"];

                var food1name_mobile = (JArray)dinodatajson["Food1name_mobile"];

                // Foodnamelang selects one entry from each name array; an index past the end
                // throws.
                Food1name_json = food1name[Foodnamelang].ToString();
                Food2name_json = food2name[Foodnamelang].ToString();
                Food3name_json = food3name[Foodnamelang].ToString();
                Food4name_json = food4name[Foodnamelang].ToString();
                Food5name_json = food5name[Foodnamelang].ToString();
                Food6name_json = food6name[Foodnamelang].ToString();
                Food7name_json = food7name[Foodnamelang].ToString();
                Food8name_json = food8name[Foodnamelang].ToString();

                Food1name_json_mobile = food1name_mobile[Foodnamelang].ToString();

                // The catch resets only the fields from here on; food and image fields assigned
                // before a failure keep their new values, and fields after a failure point keep
                // their values from an earlier call.
                XP_json = 0;
                foodrate_json = 0;
                baseaffinity_json = 0;
                affinityperlevel_json = 0;
                basetopor_json = 0;
                basetoporrate_json = 0;
                toporperlevel_json = 0;
                ineffectbyaff_json = 0;
                projectiledamage_json = 0;
                Kibblename_json = "";
                Kibblename_json_mobile = "";
                Art_json = "";
                //Offline Daten
                XP_json = (double)dinodatajson["XP"];
                foodrate_json = (double)dinodatajson["foodrate"];
                baseaffinity_json = (double)dinodatajson["baseaffinity"];
                affinityperlevel_json = (double)dinodatajson["affinityperlevel"];
                basetopor_json = (double)dinodatajson["basetorpor"];
                basetoporrate_json = (double)dinodatajson["basetorporrate"];
                toporperlevel_json = (double)dinodatajson["torporperlevel"];
                ineffectbyaff_json = (double)dinodatajson["ineffectbyaff"];
                projectiledamage_json = (double)dinodatajson["projectiledamage"];

                var kibblename = (JArray)dinodatajson["kibblename"];
                Kibblename_json = kibblename[Foodnamelang].ToString();

                var kibblename_mobile = (JArray)dinodatajson["kibblename_mobile"];
                Kibblename_json_mobile = kibblename_mobile[Foodnamelang].ToString();

                Art_json = (string)dinodatajson["art"];
            }
            catch (Exception)
            {
                // Fallback values: XP 0, most factors 1, torporperlevel 0.06 and "n/a" names.
                XP_json = 0;
                foodrate_json = 1;
                baseaffinity_json = 1;
                affinityperlevel_json = 1;
                basetopor_json = 1;
                basetoporrate_json = 1;
                toporperlevel_json = 0.06;
                ineffectbyaff_json = 1;
                projectiledamage_json = 1;
                Kibblename_json = "n/a";
                Kibblename_json_mobile = "n/a";
                Art_json = "Fleischfresser";
            }
        }

    }
}
