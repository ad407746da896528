/*
 * A plain data holder of public fields describing a user record, with ids, an active flag, a site,
 * name and contact details, and parent text.
 */
namespace Bravatec.Xamarin.Forms
{
    public class Descendant
    {
        public int MultiUserId;
        public int MultiId;
        public int Active;
        public int SiteId;
        public string Title;
        public string Firstname;
        public string Initials;
        public string Surname;
        public string Telephone;
        public string Mobile;
        public string Email;
        public string UserName;
        public string Position;
        public string HIDString;
        public string Parent;
    }
}
