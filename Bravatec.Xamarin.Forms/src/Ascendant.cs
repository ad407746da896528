/*
 * A plain holder of public fields with no behaviour: five integer ids or levels and three strings.
 */
namespace Bravatec.Xamarin.Forms
{
    public class Ascendant
    {
        public int Multiuserid;

        public int MultiId;

        public int Level;

        public int PositionId;

        public int SiteId;

        public string Firstname;

        public string Surname;

        public string Position;
    }
}
