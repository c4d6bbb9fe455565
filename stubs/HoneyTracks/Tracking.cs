// Stand-in for the HoneyTracks analytics SDK for Unity (HoneyTracks.Config, HoneyTracks.Tracking).
// Nothing is sent anywhere: Track* buffer events, Commit logs them and empties the buffer.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace HoneyTracks
{
    public class Config
    {
        /// <summary>
        /// ApiKey and Language are stored but never read here, because nothing goes to the
        /// HoneyTracks service, and Commit logs only Space and UniqueCustomerIdentifier.
        /// </summary>
        public string ApiKey;
        public string Language;
        public string Space;
        public string UniqueCustomerIdentifier;
    }

    public class Tracking
    {
        private static Tracking s_instance;

        private readonly Config m_config;
        private readonly List<string> m_buffer = new List<string>();

        private Tracking(Config config)
        {
            m_config = config;
        }

        /// <summary>Makes the tracker; until then GetInstance returns null.</summary>
        public static Tracking Create(Config config)
        {
            s_instance = new Tracking(config);
            return s_instance;
        }

        public static Tracking GetInstance()
        {
            return s_instance;
        }

        public void TrackLogin()
        {
            add("Login");
        }

        public void TrackLogout()
        {
            add("Logout");
        }

        public void TrackUserCustomStaticClassification(string classification)
        {
            add("UserCustomStaticClassification " + classification);
        }

        public void TrackFeatureUsage(string feature, string key, string value, int amount)
        {
            add("FeatureUsage " + feature + " " + key + "=" + value + " amount " + amount);
        }

        public void TrackVirtualGoodsFeaturePurchase(string item, string value, double price, int amount)
        {
            add("VirtualGoodsFeaturePurchase " + item + " " + value + " price " + price.ToString(CultureInfo.InvariantCulture) + " amount " + amount);
        }

        public void TrackVirtualCurrencyPurchase(int amount, string currency, string paymentType, float price,
            string priceCurrency, float revenue, string revenueCurrency)
        {
            add("VirtualCurrencyPurchase " + amount + " " + currency + " by " + paymentType + " price " +
                price.ToString(CultureInfo.InvariantCulture) + " " + priceCurrency + " revenue " +
                revenue.ToString(CultureInfo.InvariantCulture) + " " + revenueCurrency);
        }

        public void Commit()
        {
            foreach (string e in m_buffer)
                Debug.Log("HoneyTracks [" + m_config.Space + "] " + m_config.UniqueCustomerIdentifier + ": " + e);
            m_buffer.Clear();
        }

        private void add(string e)
        {
            m_buffer.Add(e);
        }

        // ---- Test hook: not part of HoneyTracks ----

        /// <summary>No tracker again, as before Create.</summary>
        public static void TestReset()
        {
            s_instance = null;
        }
    }
}
