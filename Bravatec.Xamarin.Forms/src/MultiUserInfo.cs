/*
 * A data holder for a user's name, position and nullable ids.
 */
namespace Bravatec.Xamarin.Forms
{
    public class MultiUserInfo
    {
        public string Firstname;
        public string Surname;
        public string Position;
        public int? PositionId;
        public int? MultiUserId;
    }
}
