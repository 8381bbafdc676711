// Stand-in for the Google Mobile Ads plug-in's ad classes: no network, a load succeeds at once, and
// each call prints what it did.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        private readonly int width, height;

        private AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }

    public class AdRequest
    {
        private readonly List<string> testDevices;

        private AdRequest(List<string> testDevices)
        {
            this.testDevices = testDevices;
        }

        public override string ToString()
        {
            return "test devices: " + (testDevices.Count == 0 ? "none" : string.Join(", ", testDevices));
        }

        public class Builder
        {
            private readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(new List<string>(testDevices));
            }
        }
    }

    public class BannerView
    {
        /// <summary>
        /// AdPosition is declared in the game's own sources, which build on this library, so the
        /// position comes in as an enum value.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            Console.WriteLine("Banner " + adUnitId + " created: " + adSize + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("Banner loaded (" + request + ")");
        }

        public void Show()
        {
            Console.WriteLine("Banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("Banner hidden");
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("Interstitial " + adUnitId + " requested and loaded (" + request + ")");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("Interstitial " + adUnitId + " shown");
        }

        /// <summary>
        /// Only clears the flag and prints; the real InterstitialAd also releases its native ad
        /// object.
        /// </summary>
        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("Interstitial " + adUnitId + " destroyed");
        }
    }
}
