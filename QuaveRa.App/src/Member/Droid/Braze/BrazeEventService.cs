/*
 * Forwards custom user events to the Braze SDK only when at least one Braze feature switch is
 * enabled; otherwise both overloads return without logging. The Braze instance is looked up from
 * the application context on each use, and event properties are first copied into a
 * BrazeProperties object.
 */
using Android.App;
using Com.Braze.Models.Outgoing;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using System.Linq;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Droid.Braze
{
    public class BrazeEventService : IBrazeEventService
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        private static global::Com.Braze.Braze Instance => global::Com.Braze.Braze.GetInstance(Application.Context);

        public BrazeEventService(IFeatureSwitchProvider featureSwitchProvider)
        {
            _featureSwitchProvider = featureSwitchProvider;
        }

        public void PostEvent(string name)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            Instance.LogCustomEvent(name);
        }

        public void PostEvent(string name, UserEventProperties properties)
        {
            if (!_featureSwitchProvider.Braze.IsAnySwitchEnabled)
            {
                return;
            }

            Instance.LogCustomEvent(name, ToBrazeProperties(properties));
        }

        /// <summary>
        /// Returns null for a null dictionary; otherwise it drops entries with a null key or null
        /// value, so {a:1, b:null} yields properties holding only a.
        /// </summary>
        private BrazeProperties ToBrazeProperties(UserEventProperties dictionary)
        {
            if (dictionary == null)
            {
                return null;
            }

            BrazeProperties properties = new BrazeProperties();

            dictionary.Where(kvp => kvp.Key != null && kvp.Value != null).ForEach(p =>
            {
                properties.AddProperty(p.Key, p.Value);
            });

            return properties;
        }
    }
}
