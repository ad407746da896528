/*
 * Holds one change-tracking row: the operation, type id, object id and its change version.
 */
namespace Bravatec.Core.Models.Sql.ArtificialIntelligence
{
    public class ChangeTracking
    {
        public string Operation { get; set; }
        public int Type_Id { get; set; }
        public long Id { get; set; }
        public long Sys_Change_Version { get; set; }
    }
}
