/*
 * Fills the kibble and saddle part of a creature detail screen from a JSON record. The one method
 * looks up 27 image views and 58 text views and takes a record from jsondinodata by a key cut from
 * dinoname. It then runs two independent try blocks. The first shows up to two lists of six kibble
 * rows, plus a translated list of what the second kibble is for. The second shows up to three
 * saddle recipes of five material rows each. Flags read from the record are kept in class members,
 * texts pick a language by the Foodnamelang index, images load asynchronously through Glide, and
 * any exception silently ends the block it occurs in.
 */
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.OS;
using System;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Newtonsoft.Json.Linq;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {
        /// <summary>
        /// The call needs dinoname, jsondinodata, Foodnamelang and lang to be set, and, when a
        /// second kibble list is shown, kibblefortrans, jsonkibblestrans, dinolisteidori and
        /// DinoArrayLangPosition as well. Views are looked up by id in the current content view. If
        /// an id is absent the view is null and its first use throws inside a try block. Nothing is
        /// returned; the effect is the visibility, text and images of these views.
        /// </summary>
        public void Dinodaten_Online_Kibble_Saddle()
        {
            // Image views: six kibble icons for the first list, six ending in 2X for the second
            // list, and five material icons for each of the three saddle recipes (no suffix, _2X
            // and _3X).
            var imageViewEggFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewEggFavoriteX);
            var imageViewEggFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewEggFavorite2X);
            var imageViewVeggieFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewVeggieFavoriteX);
            var imageViewVeggieFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewVeggieFavorite2X);
            var imageViewJerkyFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewJerkyFavoriteX);
            var imageViewJerkyFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewJerkyFavorite2X);
            var imageViewBerrieFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewBerrieFavoriteX);
            var imageViewBerrieFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewBerrieFavorite2X);
            var imageViewFiberFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewFiberFavoriteX);
            var imageViewFiberFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewFiberFavorite2X);
            var imageViewWaterFavoriteX = FindViewById<ImageView>(Resource.Id.imageViewWaterFavoriteX);
            var imageViewWaterFavorite2X = FindViewById<ImageView>(Resource.Id.imageViewWaterFavorite2X);
            var imageViewMat1X = FindViewById<ImageView>(Resource.Id.imageViewMat1X);
            var imageViewMat1_2X = FindViewById<ImageView>(Resource.Id.imageViewMat1_2X);
            var imageViewMat2X = FindViewById<ImageView>(Resource.Id.imageViewMat2X);
            var imageViewMat2_2X = FindViewById<ImageView>(Resource.Id.imageViewMat2_2X);
            var imageViewMat3X = FindViewById<ImageView>(Resource.Id.imageViewMat3X);
            var imageViewMat3_2X = FindViewById<ImageView>(Resource.Id.imageViewMat3_2X);
            var imageViewMat4X = FindViewById<ImageView>(Resource.Id.imageViewMat4X);
            var imageViewMat4_2X = FindViewById<ImageView>(Resource.Id.imageViewMat4_2X);
            var imageViewMat5X = FindViewById<ImageView>(Resource.Id.imageViewMat5X);
            var imageViewMat5_2X = FindViewById<ImageView>(Resource.Id.imageViewMat5_2X);
            var imageViewMat1_3X = FindViewById<ImageView>(Resource.Id.imageViewMat1_3X);
            var imageViewMat2_3X = FindViewById<ImageView>(Resource.Id.imageViewMat2_3X);
            var imageViewMat3_3X = FindViewById<ImageView>(Resource.Id.imageViewMat3_3X);
            var imageViewMat4_3X = FindViewById<ImageView>(Resource.Id.imageViewMat4_3X);
            var imageViewMat5_3X = FindViewById<ImageView>(Resource.Id.imageViewMat5_3X);

            // Name labels mirror the image views one to one, so each icon has a label for the same
            // kibble or material.
            var textViewEggNameX = FindViewById<TextView>(Resource.Id.textViewEggNameX);
            var textViewEggName2X = FindViewById<TextView>(Resource.Id.textViewEggName2X);
            var textViewVeggieNameX = FindViewById<TextView>(Resource.Id.textViewVeggieNameX);
            var textViewVeggieName2X = FindViewById<TextView>(Resource.Id.textViewVeggieName2X);
            var textViewJerkyNameX = FindViewById<TextView>(Resource.Id.textViewJerkyNameX);
            var textViewJerkyName2X = FindViewById<TextView>(Resource.Id.textViewJerkyName2X);
            var textViewBerrieNameX = FindViewById<TextView>(Resource.Id.textViewBerrieNameX);
            var textViewBerrieName2X = FindViewById<TextView>(Resource.Id.textViewBerrieName2X);
            var textViewFiberNameX = FindViewById<TextView>(Resource.Id.textViewFiberNameX);
            var textViewFiberName2X = FindViewById<TextView>(Resource.Id.textViewFiberName2X);
            var textViewWaterNameX = FindViewById<TextView>(Resource.Id.textViewWaterNameX);
            var textViewWaterName2X = FindViewById<TextView>(Resource.Id.textViewWaterName2X);
            var textViewMat1NameX = FindViewById<TextView>(Resource.Id.textViewMat1NameX);
            var textViewMat1Name_2X = FindViewById<TextView>(Resource.Id.textViewMat1Name_2X);
            var textViewMat2NameX = FindViewById<TextView>(Resource.Id.textViewMat2NameX);
            var textViewMat2Name_2X = FindViewById<TextView>(Resource.Id.textViewMat2Name_2X);
            var textViewMat3NameX = FindViewById<TextView>(Resource.Id.textViewMat3NameX);
            var textViewMat3Name_2X = FindViewById<TextView>(Resource.Id.textViewMat3Name_2X);
            var textViewMat4NameX = FindViewById<TextView>(Resource.Id.textViewMat4NameX); 
            var textViewMat4Name_2X = FindViewById<TextView>(Resource.Id.textViewMat4Name_2X);
            var textViewMat5NameX = FindViewById<TextView>(Resource.Id.textViewMat5NameX);
            var textViewMat5Name_2X = FindViewById<TextView>(Resource.Id.textViewMat5Name_2X);
            var textViewMat1Name_3X = FindViewById<TextView>(Resource.Id.textViewMat1Name_3X);
            var textViewMat2Name_3X = FindViewById<TextView>(Resource.Id.textViewMat2Name_3X);
            var textViewMat3Name_3X = FindViewById<TextView>(Resource.Id.textViewMat3Name_3X);
            var textViewMat4Name_3X = FindViewById<TextView>(Resource.Id.textViewMat4Name_3X);
            var textViewMat5Name_3X = FindViewById<TextView>(Resource.Id.textViewMat5Name_3X);

            // Amount labels, again one per row. In the saddle part an empty amount decides that
            // the whole row, icon and name included, stays hidden.
            var textViewAnzahlEggX = FindViewById<TextView>(Resource.Id.textViewAnzahlEggX);
            var textViewAnzahlEgg2X = FindViewById<TextView>(Resource.Id.textViewAnzahlEgg2X);
            var textViewAnzahlVeggieX = FindViewById<TextView>(Resource.Id.textViewAnzahlVeggieX);
            var textViewAnzahlVeggie2X = FindViewById<TextView>(Resource.Id.textViewAnzahlVeggie2X);
            var textViewAnzahlJerkyX = FindViewById<TextView>(Resource.Id.textViewAnzahlJerkyX);
            var textViewAnzahlJerky2X = FindViewById<TextView>(Resource.Id.textViewAnzahlJerky2X);
            var textViewAnzahlBerrieX = FindViewById<TextView>(Resource.Id.textViewAnzahlBerrieX); 
            var textViewAnzahlBerrie2X = FindViewById<TextView>(Resource.Id.textViewAnzahlBerrie2X);
            var textViewAnzahlFiberX = FindViewById<TextView>(Resource.Id.textViewAnzahlFiberX);
            var textViewAnzahlFiber2X = FindViewById<TextView>(Resource.Id.textViewAnzahlFiber2X);
            var textViewAnzahlWaterX = FindViewById<TextView>(Resource.Id.textViewAnzahlWaterX);
            var textViewAnzahlWater2X = FindViewById<TextView>(Resource.Id.textViewAnzahlWater2X);
            var textViewAnzahlMat1X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat1X);
            var textViewAnzahlMat2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat2X);
            var textViewAnzahlMat3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat3X);
            var textViewAnzahlMat4X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat4X);
            var textViewAnzahlMat5X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat5X);
            var textViewAnzahlMat1_2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat1_2X);
            var textViewAnzahlMat2_2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat2_2X);
            var textViewAnzahlMat3_2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat3_2X);
            var textViewAnzahlMat4_2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat4_2X);
            var textViewAnzahlMat5_2X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat5_2X);
            var textViewAnzahlMat1_3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat1_3X);
            var textViewAnzahlMat2_3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat2_3X);
            var textViewAnzahlMat3_3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat3_3X);
            var textViewAnzahlMat4_3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat4_3X);
            var textViewAnzahlMat5_3X = FindViewById<TextView>(Resource.Id.textViewAnzahlMat5_3X);

            // Headings of the three saddle recipes. Only the first and second get text in this
            // method; the third is only shown or hidden.
            var textViewSaddleUeberschriftX = FindViewById<TextView>(Resource.Id.textViewSaddleUeberschriftX);
            var textViewPlatformSaddleX = FindViewById<TextView>(Resource.Id.textViewPlatformSaddleX);
            var textViewTekSaddleX = FindViewById<TextView>(Resource.Id.textViewTekSaddleX);

            // Label under the second kibble list that names what that kibble is for. It is shown
            // only together with the second list.
            var textViewKibbleForX = FindViewById<TextView>(Resource.Id.textViewKibbleForX);
            // Kibble part. Any exception here, such as a missing key, a wrong JSON type or an
            // index out of range, is caught and ignored. The views keep whatever state the steps
            // before it set, and the saddle part below still runs.
            try
            {
                // The key is dinoname with its first 17 characters removed, so for a 20 character
                // name only the last 3 remain. A name shorter than 17 characters makes Remove
                // throw, which ends this block before any view changes.
                var dinoKey = dinoname.Remove(0, 17);

                // A key with no matching record ends the block through an exception, either here
                // or at the first read below.
                JObject outputDinoData = (JObject)jsondinodata[dinoKey];

                // Both flags are stored in class members, not locals. A missing flag makes the
                // bool cast throw before any view is touched.
                Kibble1Auflistung = (bool)outputDinoData["kibble1auflistung"];
                Kibble2Auflistung = (bool)outputDinoData["kibble2auflistung"];

                // First kibble list: all 18 of its views become visible and are filled from record
                // keys that have no suffix.
                if (Kibble1Auflistung == true)
                {
                    textViewAnzahlEggX.Visibility = ViewStates.Visible;
                    textViewAnzahlVeggieX.Visibility = ViewStates.Visible;
                    textViewAnzahlJerkyX.Visibility = ViewStates.Visible;
                    textViewAnzahlBerrieX.Visibility = ViewStates.Visible;
                    textViewAnzahlFiberX.Visibility = ViewStates.Visible;
                    textViewAnzahlWaterX.Visibility = ViewStates.Visible;
                    imageViewEggFavoriteX.Visibility = ViewStates.Visible;
                    imageViewVeggieFavoriteX.Visibility = ViewStates.Visible;
                    imageViewJerkyFavoriteX.Visibility = ViewStates.Visible;
                    imageViewBerrieFavoriteX.Visibility = ViewStates.Visible;
                    imageViewFiberFavoriteX.Visibility = ViewStates.Visible;
                    imageViewWaterFavoriteX.Visibility = ViewStates.Visible;
                    textViewEggNameX.Visibility = ViewStates.Visible;
                    textViewVeggieNameX.Visibility = ViewStates.Visible;
                    textViewJerkyNameX.Visibility = ViewStates.Visible;
                    textViewBerrieNameX.Visibility = ViewStates.Visible;
                    textViewFiberNameX.Visibility = ViewStates.Visible;
                    textViewWaterNameX.Visibility = ViewStates.Visible;

                    // Each icon address is the fixed asset base followed by the file name from the
                    // record, so a value such as egg.png gives the base plus egg.png. A missing
                    // value casts to null, which concatenates as empty and leaves the bare base.
                    var eggFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewEggFavorite"];
                    var veggieFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewVeggieFavorite"];
                    var jerkyFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewJerkyFavorite"];
                    var berrieFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewBerrieFavorite"];
                    var fiberFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewFiberFavorite"];
                    var waterFavoriteUrl = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewWaterFavorite"];

                    // Amounts are shown exactly as stored; no number parsing or formatting takes
                    // place.
                    textViewAnzahlEggX.Text = (string)outputDinoData["textViewAnzahlEgg"];
                    textViewAnzahlVeggieX.Text = (string)outputDinoData["textViewAnzahlVeggie"];
                    textViewAnzahlJerkyX.Text = (string)outputDinoData["textViewAnzahlJerky"];
                    textViewAnzahlBerrieX.Text = (string)outputDinoData["textViewAnzahlBerrie"];
                    textViewAnzahlFiberX.Text = (string)outputDinoData["textViewAnzahlFiber"];
                    textViewAnzahlWaterX.Text = (string)outputDinoData["textViewAnzahlWater"];

                    // One options object with Glide's load animation turned off is shared by the
                    // six requests below.
                    RequestOptions optionsKibbleX = new RequestOptions();
                    optionsKibbleX.DontAnimate();

                    // Each load runs asynchronously and is tied to this activity, so the icons
                    // appear after the method returns. A failed download does not surface as an
                    // exception here, so the catch never sees it.
                    Glide.With(this).Load(eggFavoriteUrl).Apply(optionsKibbleX).Into(imageViewEggFavoriteX);
                    Glide.With(this).Load(veggieFavoriteUrl).Apply(optionsKibbleX).Into(imageViewVeggieFavoriteX);
                    Glide.With(this).Load(jerkyFavoriteUrl).Apply(optionsKibbleX).Into(imageViewJerkyFavoriteX);
                    Glide.With(this).Load(berrieFavoriteUrl).Apply(optionsKibbleX).Into(imageViewBerrieFavoriteX);
                    Glide.With(this).Load(fiberFavoriteUrl).Apply(optionsKibbleX).Into(imageViewFiberFavoriteX);
                    Glide.With(this).Load(waterFavoriteUrl).Apply(optionsKibbleX).Into(imageViewWaterFavoriteX);

                    // Each name entry is a JSON array holding one string per language.
                    var wordArrayEggX = (JArray)outputDinoData["textViewEggName"];
                    var wordArrayVeggieX = (JArray)outputDinoData["textViewVeggieName"];
                    var wordArrayJerkyX = (JArray)outputDinoData["textViewJerkyName"];
                    var wordArrayBerrieX = (JArray)outputDinoData["textViewBerrieName"];
                    var wordArrayFiberX = (JArray)outputDinoData["textViewFiberName"];
                    var wordArrayWaterX = (JArray)outputDinoData["textViewWaterName"];

                    // Foodnamelang picks the language slot: with Foodnamelang 1 and three names in
                    // the array, the second name is shown. An index past the end throws and stops
                    // the rest of this block, so the second list stays as it was.
                    textViewEggNameX.Text = wordArrayEggX[Foodnamelang].ToString();
                    textViewVeggieNameX.Text = wordArrayVeggieX[Foodnamelang].ToString();
                    textViewJerkyNameX.Text = wordArrayJerkyX[Foodnamelang].ToString();
                    textViewBerrieNameX.Text = wordArrayBerrieX[Foodnamelang].ToString();
                    textViewFiberNameX.Text = wordArrayFiberX[Foodnamelang].ToString();
                    textViewWaterNameX.Text = wordArrayWaterX[Foodnamelang].ToString();
                }
                else
                {
                    // Without a first list its 18 views are set to Gone, so they are hidden and
                    // take no space in the layout.
                    textViewAnzahlEggX.Visibility = ViewStates.Gone;
                    textViewAnzahlVeggieX.Visibility = ViewStates.Gone;
                    textViewAnzahlJerkyX.Visibility = ViewStates.Gone;
                    textViewAnzahlBerrieX.Visibility = ViewStates.Gone;
                    textViewAnzahlFiberX.Visibility = ViewStates.Gone;
                    textViewAnzahlWaterX.Visibility = ViewStates.Gone;
                    imageViewEggFavoriteX.Visibility = ViewStates.Gone;
                    imageViewVeggieFavoriteX.Visibility = ViewStates.Gone;
                    imageViewJerkyFavoriteX.Visibility = ViewStates.Gone;
                    imageViewBerrieFavoriteX.Visibility = ViewStates.Gone;
                    imageViewFiberFavoriteX.Visibility = ViewStates.Gone;
                    imageViewWaterFavoriteX.Visibility = ViewStates.Gone;
                    textViewEggNameX.Visibility = ViewStates.Gone;
                    textViewVeggieNameX.Visibility = ViewStates.Gone;
                    textViewJerkyNameX.Visibility = ViewStates.Gone;
                    textViewBerrieNameX.Visibility = ViewStates.Gone;
                    textViewFiberNameX.Visibility = ViewStates.Gone;
                    textViewWaterNameX.Visibility = ViewStates.Gone;
                }

                // Second kibble list, filled from keys ending in 2, together with the label that
                // says what it is for.
                if (Kibble2Auflistung == true)
                {
                    textViewAnzahlEgg2X.Visibility = ViewStates.Visible;
                    textViewAnzahlVeggie2X.Visibility = ViewStates.Visible;
                    textViewAnzahlJerky2X.Visibility = ViewStates.Visible;
                    textViewAnzahlBerrie2X.Visibility = ViewStates.Visible;
                    textViewAnzahlFiber2X.Visibility = ViewStates.Visible;
                    textViewAnzahlWater2X.Visibility = ViewStates.Visible;
                    imageViewEggFavorite2X.Visibility = ViewStates.Visible;
                    imageViewVeggieFavorite2X.Visibility = ViewStates.Visible;
                    imageViewJerkyFavorite2X.Visibility = ViewStates.Visible;
                    imageViewBerrieFavorite2X.Visibility = ViewStates.Visible;
                    imageViewFiberFavorite2X.Visibility = ViewStates.Visible;
                    imageViewWaterFavorite2X.Visibility = ViewStates.Visible;
                    textViewEggName2X.Visibility = ViewStates.Visible;
                    textViewVeggieName2X.Visibility = ViewStates.Visible;
                    textViewJerkyName2X.Visibility = ViewStates.Visible;
                    textViewBerrieName2X.Visibility = ViewStates.Visible;
                    textViewFiberName2X.Visibility = ViewStates.Visible;
                    textViewWaterName2X.Visibility = ViewStates.Visible;

                    // The label is made visible before its text is built, so if the translation
                    // below throws it stays visible with the text it had before.
                    textViewKibbleForX.Visibility = ViewStates.Visible;

                    // When only the second list exists, the first list's views are still shown,
                    // but they are filled with placeholder content instead of record data.
                    if (Kibble1Auflistung == false)
                    {
                        textViewAnzahlEggX.Visibility = ViewStates.Visible;
                        textViewAnzahlVeggieX.Visibility = ViewStates.Visible;
                        textViewAnzahlJerkyX.Visibility = ViewStates.Visible;
                        textViewAnzahlBerrieX.Visibility = ViewStates.Visible;
                        textViewAnzahlFiberX.Visibility = ViewStates.Visible;
                        textViewAnzahlWaterX.Visibility = ViewStates.Visible;
                        imageViewEggFavoriteX.Visibility = ViewStates.Visible;
                        imageViewVeggieFavoriteX.Visibility = ViewStates.Visible;
                        imageViewJerkyFavoriteX.Visibility = ViewStates.Visible;
                        imageViewBerrieFavoriteX.Visibility = ViewStates.Visible;
                        imageViewFiberFavoriteX.Visibility = ViewStates.Visible;
                        imageViewWaterFavoriteX.Visibility = ViewStates.Visible;
                        textViewEggNameX.Visibility = ViewStates.Visible;
                        textViewVeggieNameX.Visibility = ViewStates.Visible;
                        textViewJerkyNameX.Visibility = ViewStates.Visible;
                        textViewBerrieNameX.Visibility = ViewStates.Visible;
                        textViewFiberNameX.Visibility = ViewStates.Visible;
                        textViewWaterNameX.Visibility = ViewStates.Visible;

                        // Every first-list icon gets the same local drawable, and no network load
                        // is started for them.
                        imageViewEggFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);
                        imageViewVeggieFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);
                        imageViewJerkyFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);
                        imageViewBerrieFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);
                        imageViewFiberFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);
                        imageViewWaterFavoriteX.SetImageResource(Resource.Drawable.guide_kibble_white_small);

                        // The names are cleared so that no text set before this call remains in
                        // the placeholder column.
                        textViewEggNameX.Text = "";
                        textViewVeggieNameX.Text = "";
                        textViewJerkyNameX.Text = "";
                        textViewBerrieNameX.Text = "";
                        textViewFiberNameX.Text = "";
                        textViewWaterNameX.Text = "";

                        // Only the egg amount shows the dash marker; the other five amounts are
                        // left blank.
                        textViewAnzahlEggX.Text = "----";
                        textViewAnzahlVeggieX.Text = "";
                        textViewAnzahlJerkyX.Text = "";
                        textViewAnzahlBerrieX.Text = "";
                        textViewAnzahlFiberX.Text = "";
                        textViewAnzahlWaterX.Text = "";
                    }

                    // Same address scheme as the first list, using keys with the suffix 2.
                    var eggFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewEggFavorite2"];
                    var veggieFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewVeggieFavorite2"];
                    var jerkyFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewJerkyFavorite2"];
                    var berrieFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewBerrieFavorite2"];
                    var fiberFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewFiberFavorite2"];
                    var waterFavorite2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData["imageViewWaterFavorite2"];

                    // Second-list amounts, shown exactly as stored.
                    textViewAnzahlEgg2X.Text = (string)outputDinoData["textViewAnzahlEgg2"];
                    textViewAnzahlVeggie2X.Text = (string)outputDinoData["textViewAnzahlVeggie2"];
                    textViewAnzahlJerky2X.Text = (string)outputDinoData["textViewAnzahlJerky2"];
                    textViewAnzahlBerrie2X.Text = (string)outputDinoData["textViewAnzahlBerrie2"];
                    textViewAnzahlFiber2X.Text = (string)outputDinoData["textViewAnzahlFiber2"];
                    textViewAnzahlWater2X.Text = (string)outputDinoData["textViewAnzahlWater2"];


                    // A separate options object for the second list, again with the load animation
                    // turned off.
                    RequestOptions optionsKibble2X = new RequestOptions();
                    optionsKibble2X.DontAnimate();

                    // As in the first list, each request fills its view later and does not hold up
                    // the rest of this method.
                    Glide.With(this).Load(eggFavorite2Url).Apply(optionsKibble2X).Into(imageViewEggFavorite2X);
                    Glide.With(this).Load(veggieFavorite2Url).Apply(optionsKibble2X).Into(imageViewVeggieFavorite2X);
                    Glide.With(this).Load(jerkyFavorite2Url).Apply(optionsKibble2X).Into(imageViewJerkyFavorite2X);
                    Glide.With(this).Load(berrieFavorite2Url).Apply(optionsKibble2X).Into(imageViewBerrieFavorite2X);
                    Glide.With(this).Load(fiberFavorite2Url).Apply(optionsKibble2X).Into(imageViewFiberFavorite2X);
                    Glide.With(this).Load(waterFavorite2Url).Apply(optionsKibble2X).Into(imageViewWaterFavorite2X);

                    // Language arrays for the second list, indexed by the same Foodnamelang as the
                    // first.
                    var wordArrayEgg2X = (JArray)outputDinoData["textViewEggName2"];
                    var wordArrayVeggie2X = (JArray)outputDinoData["textViewVeggieName2"];
                    var wordArrayJerky2X = (JArray)outputDinoData["textViewJerkyName2"];
                    var wordArrayBerrie2X = (JArray)outputDinoData["textViewBerrieName2"];
                    var wordArrayFiber2X = (JArray)outputDinoData["textViewFiberName2"];
                    var wordArrayWater2X = (JArray)outputDinoData["textViewWaterName2"];

                    // An index past an array's end throws here, before the label text below is
                    // built.
                    textViewEggName2X.Text = wordArrayEgg2X[Foodnamelang].ToString();
                    textViewVeggieName2X.Text = wordArrayVeggie2X[Foodnamelang].ToString();
                    textViewJerkyName2X.Text = wordArrayJerky2X[Foodnamelang].ToString();
                    textViewBerrieName2X.Text = wordArrayBerrie2X[Foodnamelang].ToString();
                    textViewFiberName2X.Text = wordArrayFiber2X[Foodnamelang].ToString();
                    textViewWaterName2X.Text = wordArrayWater2X[Foodnamelang].ToString();

                    //Konvertieren der Liste in Array
                    int entryIndex = 0;
                    // nameCount only serves to tell the first translated name from the rest when
                    // joining. entryIndex, declared just above, is the slot in foodtransArray for
                    // the current entry.
                    int nameCount = 0;
                    int kibbleIndex = 0;
                    // result collects the joined names, while word and kibbleWord hold the two
                    // sides of each comparison.
                    string result = "";
                    string word = "";
                    string kibbleWord = "";
                    // The stored list is comma-separated and may span lines; newlines become
                    // spaces before the split. For example "\nA,\nB" turns into " A, B" and splits
                    // into " A" and " B". Each entry is trimmed and given one leading space, as the
                    // match below prepends a space.
                    var foodforArray = ((string)outputDinoData["textViewKibbleFor"]).Replace("\n"," ").Split(",");
                    // Convert string array to list
                    var foodforlist = new List<string>(foodforArray.Length);
                    // The list copies the split array in the same order, so each entry's position
                    // matches its slot in foodtransArray.
                    foodforlist.AddRange(foodforArray);
                    // There is one slot per entry. A slot stays null until an item of
                    // kibblefortrans matches its entry.
                    string[] foodtransArray = new string[foodforArray.Length];

                    //Werte im Array werden an "," aufgeteilt und in "word" geschrieben
                    foreach (var str in foodforlist)
                    {
                        // Trimming removes both the space left by a replaced newline and any space
                        // after a comma, so "A, B" and "A,B" yield the same words.
                        word = " " + str.Trim();
                        // Every item of kibblefortrans is compared with the entry, with no early
                        // exit. If several items are equal, Array.IndexOf returns the first index
                        // for each of them, so they all write the same translation.
                        foreach (var item in kibblefortrans)
                        {
                            // Only an entry that equals a space plus an item of kibblefortrans
                            // matches. Case and inner spacing must agree exactly.
                            kibbleWord = " " + item.ToString();
                            //Vergleicht "word" mit den Werten in "kibblefortrans"
                            if (word == kibbleWord)
                            {
                                //Setzt die Nummer des Arrayplatzes herraus an dem der gleiche Wert wie "kibblefortrans" ist
                                kibbleIndex = Array.IndexOf(kibblefortrans, item);

                                //Schreibt die ID des Arrayplatzes der bestimmten Sprache in die neue Liste
                                foodtransArray[entryIndex] = jsonkibblestrans["dinoliste2"][dinolisteidori[kibbleIndex].ToString()][DinoArrayLangPosition].ToString();
                            }
                        }

                        //Zählt den Arrayplatz um pro Wert in "word" 1 hoch
                        entryIndex++;
                    }

                    //Schreibt die in in "foodtransArray" in einen String um
                    foreach (var str in foodtransArray)
                    {
                        // Every slot must have been filled by now. A null slot makes ToString
                        // throw, which ends the block and leaves the label text unchanged.
                        if (nameCount == 0)
                        {
                            // The first name is preceded by a line break and needs no separator.
                            result = "\n" + str.ToString();
                        }
                        else
                        {
                            // Every later name is appended after a comma and a space, so names A,
                            // B and C become a line break followed by A, B, C.
                            result = result + ", " + str.ToString();
                        }
                        // Counts joined names so that only the first one takes the line break.
                        nameCount++;
                    }

                    // The final text is the localized prefix lang.Name_for followed by the joined
                    // list; with names A and B it reads the prefix, a line break, then A, B.
                    textViewKibbleForX.Text = lang.Name_for + result;
                }
                else
                {
                    // Without a second list its 18 views and the for-label are hidden. The first
                    // list's state set above is left as it is.
                    textViewAnzahlEgg2X.Visibility = ViewStates.Gone;
                    textViewAnzahlVeggie2X.Visibility = ViewStates.Gone;
                    textViewAnzahlJerky2X.Visibility = ViewStates.Gone;
                    textViewAnzahlBerrie2X.Visibility = ViewStates.Gone;
                    textViewAnzahlFiber2X.Visibility = ViewStates.Gone;
                    textViewAnzahlWater2X.Visibility = ViewStates.Gone;
                    imageViewEggFavorite2X.Visibility = ViewStates.Gone;
                    imageViewVeggieFavorite2X.Visibility = ViewStates.Gone;
                    imageViewJerkyFavorite2X.Visibility = ViewStates.Gone;
                    imageViewBerrieFavorite2X.Visibility = ViewStates.Gone;
                    imageViewFiberFavorite2X.Visibility = ViewStates.Gone;
                    imageViewWaterFavorite2X.Visibility = ViewStates.Gone;
                    textViewEggName2X.Visibility = ViewStates.Gone;
                    textViewVeggieName2X.Visibility = ViewStates.Gone;
                    textViewJerkyName2X.Visibility = ViewStates.Gone;
                    textViewBerrieName2X.Visibility = ViewStates.Gone;
                    textViewFiberName2X.Visibility = ViewStates.Gone;
                    textViewWaterName2X.Visibility = ViewStates.Gone;

                    // The for-label is hidden together with the list it belongs to.
                    textViewKibbleForX.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception exError)
            {

            }

            //Für die Saddle
            try
            {
                // Saddle part. Every saddle view starts hidden, so only rows that the record turns
                // on are shown, whatever their state before the call. Because this reset runs
                // first, an exception later in the block leaves everything after the failing step
                // hidden.
                imageViewMat1X.Visibility = ViewStates.Gone;
                imageViewMat2X.Visibility = ViewStates.Gone;
                imageViewMat3X.Visibility = ViewStates.Gone;
                imageViewMat4X.Visibility = ViewStates.Gone;
                imageViewMat5X.Visibility = ViewStates.Gone;
                imageViewMat1_2X.Visibility = ViewStates.Gone;
                imageViewMat2_2X.Visibility = ViewStates.Gone;
                imageViewMat3_2X.Visibility = ViewStates.Gone;
                imageViewMat4_2X.Visibility = ViewStates.Gone;
                imageViewMat5_2X.Visibility = ViewStates.Gone;
                imageViewMat1_3X.Visibility = ViewStates.Gone;
                imageViewMat2_3X.Visibility = ViewStates.Gone;
                imageViewMat3_3X.Visibility = ViewStates.Gone;
                imageViewMat4_3X.Visibility = ViewStates.Gone;
                imageViewMat5_3X.Visibility = ViewStates.Gone;

                // All 15 material name labels start hidden.
                textViewMat1NameX.Visibility = ViewStates.Gone;
                textViewMat1Name_2X.Visibility = ViewStates.Gone;
                textViewMat2NameX.Visibility = ViewStates.Gone;
                textViewMat2Name_2X.Visibility = ViewStates.Gone;
                textViewMat3NameX.Visibility = ViewStates.Gone;
                textViewMat3Name_2X.Visibility = ViewStates.Gone;
                textViewMat4NameX.Visibility = ViewStates.Gone;
                textViewMat4Name_2X.Visibility = ViewStates.Gone;
                textViewMat5NameX.Visibility = ViewStates.Gone;
                textViewMat5Name_2X.Visibility = ViewStates.Gone;
                textViewMat1Name_3X.Visibility = ViewStates.Gone;
                textViewMat2Name_3X.Visibility = ViewStates.Gone;
                textViewMat3Name_3X.Visibility = ViewStates.Gone;
                textViewMat4Name_3X.Visibility = ViewStates.Gone;
                textViewMat5Name_3X.Visibility = ViewStates.Gone;

                // All 15 amount labels start hidden. Later in this block an amount's text is also
                // the test for showing its row.
                textViewAnzahlMat1X.Visibility = ViewStates.Gone;
                textViewAnzahlMat2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat3X.Visibility = ViewStates.Gone;
                textViewAnzahlMat4X.Visibility = ViewStates.Gone;
                textViewAnzahlMat5X.Visibility = ViewStates.Gone;
                textViewAnzahlMat1_2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat2_2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat3_2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat4_2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat5_2X.Visibility = ViewStates.Gone;
                textViewAnzahlMat1_3X.Visibility = ViewStates.Gone;
                textViewAnzahlMat2_3X.Visibility = ViewStates.Gone;
                textViewAnzahlMat3_3X.Visibility = ViewStates.Gone;
                textViewAnzahlMat4_3X.Visibility = ViewStates.Gone;
                textViewAnzahlMat5_3X.Visibility = ViewStates.Gone;

                // Headings of the second and third recipe are shown only if their flag below is
                // true.
                textViewPlatformSaddleX.Visibility = ViewStates.Gone;
                textViewTekSaddleX.Visibility = ViewStates.Gone;

                // The dash remains as the first heading whenever the first recipe is absent or the
                // block fails before the heading is set.
                textViewSaddleUeberschriftX.Text = "-";

                // Key and record are read again, the same way as in the kibble part, so this block
                // works even when that one stopped early.
                var dinoKey = dinoname.Remove(0, 17);

                JObject outputDinoData2 = (JObject)jsondinodata[dinoKey];

                // Five carry flags are stored in class members, and this method does not read them
                // again. A missing flag throws here, and since the reset has already run, the
                // whole saddle part stays hidden.
                imageViewCarryPteraX_json = (bool)outputDinoData2["carryptera"];
                imageViewCarryTapaX_json = (bool)outputDinoData2["carrytapa"];
                imageViewCarryArgentX_json = (bool)outputDinoData2["carryargent"];
                imageViewCarryQuetzalX_json = (bool)outputDinoData2["carryquetzal"];
                imageViewCarryWyvernX_json = (bool)outputDinoData2["carrywyvern"];

                // Three recipe flags decide which of the three saddle sections below are filled.
                // They are checked independently, so any combination can appear.
                SaddleAuflistung1 = (bool)outputDinoData2["SaddleAuflistung1"];
                SaddleAuflistung2 = (bool)outputDinoData2["SaddleAuflistung2"];
                SaddleAuflistung3 = (bool)outputDinoData2["SaddleAuflistung3"];

                // First recipe: a heading, five amounts, five names and five icons. Each row is
                // shown only if its amount is not empty.
                if (SaddleAuflistung1 == true)
                {
                    // The heading is the localized lang.Name_Saddle followed by the record's own
                    // heading text.
                    textViewSaddleUeberschriftX.Text = lang.Name_Saddle + (string)outputDinoData2["textViewSaddleUeberschrift"];

                    // Amount texts are set first because the visibility checks further down read
                    // them back from the views.
                    textViewAnzahlMat1X.Text = (string)outputDinoData2["textViewAnzahlMat1"];
                    textViewAnzahlMat2X.Text = (string)outputDinoData2["textViewAnzahlMat2"];
                    textViewAnzahlMat3X.Text = (string)outputDinoData2["textViewAnzahlMat3"];
                    textViewAnzahlMat4X.Text = (string)outputDinoData2["textViewAnzahlMat4"];
                    textViewAnzahlMat5X.Text = (string)outputDinoData2["textViewAnzahlMat5"];

                    // Language arrays for the five materials, one string per language as in the
                    // kibble lists.
                    var wordArrayMat1X = (JArray)outputDinoData2["textViewMat1Name"];
                    var wordArrayMat2X = (JArray)outputDinoData2["textViewMat2Name"];
                    var wordArrayMat3X = (JArray)outputDinoData2["textViewMat3Name"];
                    var wordArrayMat4X = (JArray)outputDinoData2["textViewMat4Name"];
                    var wordArrayMat5X = (JArray)outputDinoData2["textViewMat5Name"];

                    // As in the kibble part, Foodnamelang selects the language entry, and an index
                    // out of range throws and ends the block.
                    textViewMat1NameX.Text = wordArrayMat1X[Foodnamelang].ToString();
                    textViewMat2NameX.Text = wordArrayMat2X[Foodnamelang].ToString();
                    textViewMat3NameX.Text = wordArrayMat3X[Foodnamelang].ToString();
                    textViewMat4NameX.Text = wordArrayMat4X[Foodnamelang].ToString();
                    textViewMat5NameX.Text = wordArrayMat5X[Foodnamelang].ToString();

                    // Icon addresses use the same scheme of base plus file name from the record.
                    var mat1Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat1"];
                    var mat2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat2"];
                    var mat3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat3"];
                    var mat4Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat4"];
                    var mat5Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat5"];

                    // Load animation is turned off for the five material icons.
                    RequestOptions optionsMat = new RequestOptions();
                    optionsMat.DontAnimate();

                    // Icons load even for rows that end up hidden; the request still runs, but the
                    // view stays Gone.
                    Glide.With(this).Load(mat1Url).Apply(optionsMat).Into(imageViewMat1X);
                    Glide.With(this).Load(mat2Url).Apply(optionsMat).Into(imageViewMat2X);
                    Glide.With(this).Load(mat3Url).Apply(optionsMat).Into(imageViewMat3X);
                    Glide.With(this).Load(mat4Url).Apply(optionsMat).Into(imageViewMat4X);
                    Glide.With(this).Load(mat5Url).Apply(optionsMat).Into(imageViewMat5X);

                    // A row appears only if its amount text is non-empty. For example, a recipe
                    // with three materials can leave amounts 4 and 5 empty and show three rows.
                    // The name and icon of an empty row stay hidden even if the record supplies
                    // them.
                    if (textViewAnzahlMat1X.Text != "")
                    {
                        imageViewMat1X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat1X.Visibility = ViewStates.Visible;
                        textViewMat1NameX.Visibility = ViewStates.Visible;
                    }

                    // Same rule for the second material row.
                    if (textViewAnzahlMat2X.Text != "")
                    {
                        imageViewMat2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat2X.Visibility = ViewStates.Visible;
                        textViewMat2NameX.Visibility = ViewStates.Visible;
                    }

                    // Same rule for the third material row.
                    if (textViewAnzahlMat3X.Text != "")
                    {
                        imageViewMat3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat3X.Visibility = ViewStates.Visible;
                        textViewMat3NameX.Visibility = ViewStates.Visible;
                    }

                    // Same rule for the fourth material row.
                    if (textViewAnzahlMat4X.Text != "")
                    {
                        imageViewMat4X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat4X.Visibility = ViewStates.Visible;
                        textViewMat4NameX.Visibility = ViewStates.Visible;
                    }

                    // Same rule for the fifth material row.
                    if (textViewAnzahlMat5X.Text != "")
                    {
                        imageViewMat5X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat5X.Visibility = ViewStates.Visible;
                        textViewMat5NameX.Visibility = ViewStates.Visible;
                    }

                }
                else
                {
                    // Without a first recipe, only the first amount label is shown, carrying the
                    // localized lang.Name_noKibble text, and the heading keeps its dash.
                    textViewAnzahlMat1X.Visibility = ViewStates.Visible;
                    textViewAnzahlMat1X.Text = lang.Name_noKibble;
                }

                // Second recipe, read from keys ending in _2. When its flag is false nothing is
                // done here, since the reset above already hid these views.
                if (SaddleAuflistung2 == true)
                {
                    // The heading is built from the localized lang.Name_PlatformSaddle and the
                    // record's text.
                    textViewPlatformSaddleX.Text = lang.Name_PlatformSaddle + (string)outputDinoData2["textViewPlatformSaddle"];

                    // Amounts are set first again, because the row checks below read them from the
                    // views.
                    textViewAnzahlMat1_2X.Text = (string)outputDinoData2["textViewAnzahlMat1_2"];
                    textViewAnzahlMat2_2X.Text = (string)outputDinoData2["textViewAnzahlMat2_2"];
                    textViewAnzahlMat3_2X.Text = (string)outputDinoData2["textViewAnzahlMat3_2"];
                    textViewAnzahlMat4_2X.Text = (string)outputDinoData2["textViewAnzahlMat4_2"];
                    textViewAnzahlMat5_2X.Text = (string)outputDinoData2["textViewAnzahlMat5_2"];

                    // Language arrays for the second recipe's five materials.
                    var wordArrayMat1_2X = (JArray)outputDinoData2["textViewMat1Name_2"];
                    var wordArrayMat2_2X = (JArray)outputDinoData2["textViewMat2Name_2"];
                    var wordArrayMat3_2X = (JArray)outputDinoData2["textViewMat3Name_2"];
                    var wordArrayMat4_2X = (JArray)outputDinoData2["textViewMat4Name_2"];
                    var wordArrayMat5_2X = (JArray)outputDinoData2["textViewMat5Name_2"];

                    // Names are selected by Foodnamelang as in the first recipe.
                    textViewMat1Name_2X.Text = wordArrayMat1_2X[Foodnamelang].ToString();
                    textViewMat2Name_2X.Text = wordArrayMat2_2X[Foodnamelang].ToString();
                    textViewMat3Name_2X.Text = wordArrayMat3_2X[Foodnamelang].ToString();
                    textViewMat4Name_2X.Text = wordArrayMat4_2X[Foodnamelang].ToString();
                    textViewMat5Name_2X.Text = wordArrayMat5_2X[Foodnamelang].ToString();

                    // Icon addresses follow the same base plus file name scheme, using keys ending
                    // in _2.
                    var mat1_2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat1_2"];
                    var mat2_2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat2_2"];
                    var mat3_2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat3_2"];
                    var mat4_2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat4_2"];
                    var mat5_2Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat5_2"];

                    RequestOptions optionsMat2 = new RequestOptions();
                    optionsMat2.DontAnimate();

                    // Loads start for all five icons, whether or not their rows end up shown.
                    Glide.With(this).Load(mat1_2Url).Apply(optionsMat2).Into(imageViewMat1_2X);
                    Glide.With(this).Load(mat2_2Url).Apply(optionsMat2).Into(imageViewMat2_2X);
                    Glide.With(this).Load(mat3_2Url).Apply(optionsMat2).Into(imageViewMat3_2X);
                    Glide.With(this).Load(mat4_2Url).Apply(optionsMat2).Into(imageViewMat4_2X);
                    Glide.With(this).Load(mat5_2Url).Apply(optionsMat2).Into(imageViewMat5_2X);

                    // The heading is shown whenever the flag is true, even if all five amounts are
                    // empty and no row appears beneath it.
                    textViewPlatformSaddleX.Visibility = ViewStates.Visible;

                    // Same per-row rule as the first recipe: an empty amount means a hidden row.
                    if (textViewAnzahlMat1_2X.Text != "")
                    {
                        imageViewMat1_2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat1_2X.Visibility = ViewStates.Visible;
                        textViewMat1Name_2X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat2_2X.Text != "")
                    {
                        imageViewMat2_2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat2_2X.Visibility = ViewStates.Visible;
                        textViewMat2Name_2X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat3_2X.Text != "")
                    {
                        imageViewMat3_2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat3_2X.Visibility = ViewStates.Visible;
                        textViewMat3Name_2X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat4_2X.Text != "")
                    {
                        imageViewMat4_2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat4_2X.Visibility = ViewStates.Visible;
                        textViewMat4Name_2X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat5_2X.Text != "")
                    {
                        imageViewMat5_2X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat5_2X.Visibility = ViewStates.Visible;
                        textViewMat5Name_2X.Visibility = ViewStates.Visible;
                    }
                }

                // Third recipe, read from keys ending in _3. Unlike the other two it sets no
                // heading text; only the heading's visibility changes.
                if (SaddleAuflistung3 == true)
                {

                    // Amounts come first, because the row checks below depend on them.
                    textViewAnzahlMat1_3X.Text = (string)outputDinoData2["textViewAnzahlMat1_3"];
                    textViewAnzahlMat2_3X.Text = (string)outputDinoData2["textViewAnzahlMat2_3"];
                    textViewAnzahlMat3_3X.Text = (string)outputDinoData2["textViewAnzahlMat3_3"];
                    textViewAnzahlMat4_3X.Text = (string)outputDinoData2["textViewAnzahlMat4_3"];
                    textViewAnzahlMat5_3X.Text = (string)outputDinoData2["textViewAnzahlMat5_3"];

                    // Language arrays for the third recipe's materials.
                    var wordArrayMat1_3X = (JArray)outputDinoData2["textViewMat1Name_3"];
                    var wordArrayMat2_3X = (JArray)outputDinoData2["textViewMat2Name_3"];
                    var wordArrayMat3_3X = (JArray)outputDinoData2["textViewMat3Name_3"];
                    var wordArrayMat4_3X = (JArray)outputDinoData2["textViewMat4Name_3"];
                    var wordArrayMat5_3X = (JArray)outputDinoData2["textViewMat5Name_3"];

                    // Foodnamelang picks the language entry, and an out-of-range index throws and
                    // leaves the remaining rows hidden.
                    textViewMat1Name_3X.Text = wordArrayMat1_3X[Foodnamelang].ToString();
                    textViewMat2Name_3X.Text = wordArrayMat2_3X[Foodnamelang].ToString();
                    textViewMat3Name_3X.Text = wordArrayMat3_3X[Foodnamelang].ToString();
                    textViewMat4Name_3X.Text = wordArrayMat4_3X[Foodnamelang].ToString();
                    textViewMat5Name_3X.Text = wordArrayMat5_3X[Foodnamelang].ToString();

                    // Icon addresses use the same scheme as the other two recipes.
                    var mat1_3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat1_3"];
                    var mat2_3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat2_3"];
                    var mat3_3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat3_3"];
                    var mat4_3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat4_3"];
                    var mat5_3Url = "https://assets.example/custompics/assets/" + (string)outputDinoData2["imageViewMat5_3"];

                    RequestOptions optionsMat3 = new RequestOptions();
                    optionsMat3.DontAnimate();

                    // Loads are started for every icon, including rows that stay hidden.
                    Glide.With(this).Load(mat1_3Url).Apply(optionsMat3).Into(imageViewMat1_3X);
                    Glide.With(this).Load(mat2_3Url).Apply(optionsMat3).Into(imageViewMat2_3X);
                    Glide.With(this).Load(mat3_3Url).Apply(optionsMat3).Into(imageViewMat3_3X);
                    Glide.With(this).Load(mat4_3Url).Apply(optionsMat3).Into(imageViewMat4_3X);
                    Glide.With(this).Load(mat5_3Url).Apply(optionsMat3).Into(imageViewMat5_3X);

                    // The heading is shown as soon as the loads are started, whatever the number
                    // of filled rows.
                    textViewTekSaddleX.Visibility = ViewStates.Visible;

                    // Same per-row rule: only a non-empty amount makes its row visible.
                    if (textViewAnzahlMat1_3X.Text != "")
                    {
                        imageViewMat1_3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat1_3X.Visibility = ViewStates.Visible;
                        textViewMat1Name_3X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat2_3X.Text != "")
                    {
                        imageViewMat2_3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat2_3X.Visibility = ViewStates.Visible;
                        textViewMat2Name_3X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat3_3X.Text != "")
                    {
                        imageViewMat3_3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat3_3X.Visibility = ViewStates.Visible;
                        textViewMat3Name_3X.Visibility = ViewStates.Visible;
                    }

                    if (textViewAnzahlMat4_3X.Text != "")
                    {
                        imageViewMat4_3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat4_3X.Visibility = ViewStates.Visible;
                        textViewMat4Name_3X.Visibility = ViewStates.Visible;
                    }

                    // This is the last row check. No fallback follows, so an absent third recipe
                    // simply shows nothing.
                    if (textViewAnzahlMat5_3X.Text != "")
                    {
                        imageViewMat5_3X.Visibility = ViewStates.Visible;
                        textViewAnzahlMat5_3X.Visibility = ViewStates.Visible;
                        textViewMat5Name_3X.Visibility = ViewStates.Visible;
                    }
                }
            }
            catch (Exception exError)
            {

            }
        }
    }
}
