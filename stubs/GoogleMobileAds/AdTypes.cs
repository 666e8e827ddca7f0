// Stand-in for the Google Mobile Ads plugin's AdSize and AdRequest: empty types, as nothing here
// calls a member of them.
namespace GoogleMobileAds.Api
{
    public class AdSize { }
    public class AdRequest { }
}
