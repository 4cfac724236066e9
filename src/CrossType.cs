/// <summary>
/// Six explicit values from 0 to 5; NotCross is 4 and Contain is 5.
/// </summary>
public enum CrossType
{
    BoomLeft=0,
    TopLeft=1,
    BoomRight=2,
    TopRight=3,
    NotCross=4,
    Contain=5,
}
