// Stands in for the EU consent form library (ConsentLibrary, Google's consent SDK port): the form shows as a dialog whose choices the host presses.
using System;
using System.Threading.Tasks;
using Android.Content;
using AndroidHost;

namespace ConsentLibrary
{
    public enum ConsentStatus { Unknown, NonPersonalized, Personalized }

    public interface ConsentFormListener
    {
        void OnConsentFormLoaded();
        void OnConsentFormError(string reason);
        void OnConsentFormOpened();
        void OnConsentFormClosed(ConsentStatus consentStatus, bool userPrefersAdFree);
    }

    public class ConsentInformation
    {
        // What the form last chose, Unknown until then; kept in the app's preferences as the SDK does.
        private readonly ISharedPreferences prefs;

        private ConsentInformation(Context context) => prefs = context.GetSharedPreferences("mobileads_consent", FileCreationMode.Private);

        internal ConsentStatus Status
        {
            get => (ConsentStatus)prefs.GetInt("consent_status", (int)ConsentStatus.Unknown);
            set => prefs.Edit().PutInt("consent_status", (int)value).Apply();
        }

        public static ConsentInformation GetInstance(Context context) => new ConsentInformation(context);

        /// <summary>
        /// No request is sent and the failure callback is never called here. The success callback
        /// gets the stored status through the UI queue, while the SDK asks its server first.
        /// </summary>
        public Task RequestConsentInfoUpdate(string[] publisherIds, Action<ConsentStatus> onConsentInfoUpdated, Action<string> onFailedToUpdateConsentInfo)
        {
            Device.Record(Device.Log, "consent info update " + string.Join(" ", publisherIds));
            ConsentStatus status = Status;
            Device.Post(() => onConsentInfoUpdated(status));
            return Task.CompletedTask;
        }
    }

    public class ConsentForm
    {
        private readonly Builder options;
        private bool loaded;

        private ConsentForm(Builder options) => this.options = options;

        /// <summary>
        /// Loading always succeeds on the next UI turn here, while the SDK loads a web page and can
        /// report OnConsentFormError.
        /// </summary>
        public void Load()
        {
            Device.Post(() =>
            {
                loaded = true;
                options.listener?.OnConsentFormLoaded();
            });
        }

        public void Show()
        {
            if (!loaded)
            {
                options.listener?.OnConsentFormError("Consent form is not ready to be displayed.");
                return;
            }
            options.listener?.OnConsentFormOpened();
            var dialog = new Android.App.AlertDialog.Builder(options.context);
            dialog.SetTitle("Ads consent");
            dialog.SetMessage("Privacy policy: " + options.privacyUrl);
            if (options.personalized)
                dialog.SetPositiveButton("Personalized", (s, e) => Close(ConsentStatus.Personalized, false));
            if (options.nonPersonalized)
                dialog.SetNegativeButton("Non-personalized", (s, e) => Close(ConsentStatus.NonPersonalized, false));
            if (options.adFree)
                dialog.SetNeutralButton("Ad-free", (s, e) => Close(ConsentStatus.Unknown, true));
            dialog.Show();
        }

        private void Close(ConsentStatus status, bool userPrefersAdFree)
        {
            ConsentInformation.GetInstance(options.context).Status = status;
            options.listener?.OnConsentFormClosed(status, userPrefersAdFree);
        }

        public class Builder
        {
            internal readonly Context context;
            internal readonly string privacyUrl;
            internal ConsentFormListener listener;
            internal bool personalized, nonPersonalized, adFree;

            public Builder(Context context, string privacyUrl)
            {
                this.context = context;
                this.privacyUrl = privacyUrl;
            }

            public Builder WithListener(ConsentFormListener listener) { this.listener = listener; return this; }

            public Builder WithPersonalizedAdsOption() { personalized = true; return this; }

            public Builder WithNonPersonalizedAdsOption() { nonPersonalized = true; return this; }

            public Builder WithAdFreeOption() { adFree = true; return this; }

            public ConsentForm Build() => new ConsentForm(this);
        }
    }
}
