/*
 * Camera kinds: None 0, Simple2D 1, Advanced3D 2.
 */
namespace E
{
    public enum ECameraType
    {
        None = 0,
        Simple2D = 1,
        Advanced3D = 2
    }
}
