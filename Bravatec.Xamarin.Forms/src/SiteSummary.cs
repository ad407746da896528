/*
 * Pairs a site's integer id with its text description.
 */
namespace Bravatec.Xamarin.Forms
{
	public class SiteSummary
	{
		public int SiteId {get;set;}
		public string Description {get;set;}
	}
}
