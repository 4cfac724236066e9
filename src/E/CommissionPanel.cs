/*
 * Commission panel identifiers numbered 0 to 3, with None as 0.
 */
namespace E
{
    public enum CommissionPanel
    {
        None = 0,
        Commission = 1,
        SearchCommissionDetails = 2,
        SearchCommissionResultDetails = 3
    }
}
