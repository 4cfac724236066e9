/*
 * Three codes: TuiJian 1, Deduct 2, Reward 3; 0 has no name.
 */
namespace E
{
    public enum IIntegralType
    {
        TuiJian = 1,
        Deduct = 2,
        Reward = 3
    }
}
