/*
 * History event kinds numbered from Started = 1 up to Downloaded = 8.
 */
namespace Bravatec.Core.Enums.Sql
{
    public enum HistoryType
    {
        Started = 1,
        Complete,
        Failed,
        Queued,
        Skipped,
        Certificate,
        Viewed,
        Downloaded,
    }
}
