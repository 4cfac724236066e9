/*
 * Activity panel identifiers: None 0, ActivityListPanel 1, ActivityDetailPanel 2.
 */
namespace E
{
    public enum ActivityPanel
    {
        None = 0,
        ActivityListPanel = 1,
        ActivityDetailPanel = 2
    }
}
