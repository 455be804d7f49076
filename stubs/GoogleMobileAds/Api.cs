// Stand-in for Google Mobile Ads (GoogleMobileAds.Api). There is no ad network here: each request
// is logged and no ad ever fills.
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        TopRight
    }

    public class AdSize
    {
        /// <summary>
        /// Width and height are not kept here.
        /// </summary>
        public AdSize(int width, int height)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Debug.Log("Ads: banner " + adUnitId + " requested; none fills here");
        }

        public void Destroy()
        {
            UnityEngine.Debug.Log("Ads: banner " + adUnitId + " removed");
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Debug.Log("Ads: interstitial " + adUnitId + " requested; none fills here");
        }

        /// <summary>
        /// Always false in this stub, while the real one turns true once an ad has loaded.
        /// </summary>
        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
            UnityEngine.Debug.Log("Ads: interstitial " + adUnitId + " shown");
        }
    }
}
