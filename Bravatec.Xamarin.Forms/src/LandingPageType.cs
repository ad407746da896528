/*
 * Enumerates eight landing page kinds with default values, so List is 0 and Register is 7.
 */
namespace Bravatec.Xamarin.Forms
{
    public enum LandingPageType
    {
        List,
        TextImage,
        SiteFinder,
        WebViewer,
        Contact,
        GridList,
        FeaturesV2,
        Register
    }
}
