/*
 * Two codes: CommissiomPanel 1, SearchCommissiom 2; 0 has no name.
 */
namespace E
{
    public enum ICommissiomType
    {
        CommissiomPanel = 1,
        SearchCommissiom = 2
    }
}
