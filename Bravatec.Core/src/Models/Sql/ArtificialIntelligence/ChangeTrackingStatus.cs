/*
 * Holds the latest, current and version id numbers of the change-tracking status.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class ChangeTrackingStatus
    {
        public long Latest_Version { get; set; }
        public long Current_Version { get; set; }
        public long Version_Id { get; set; }
    }
}
