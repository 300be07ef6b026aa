// Stand-in for the ad networks' SDK: no ad network is reached, so no ad is ever ready.
namespace Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string network)
        {
            return false;
        }
    }
}
