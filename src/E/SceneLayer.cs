/*
 * Three explicit values, not contiguous: Water 4, GUI2D 8, GUI2DEffect 9.
 */
namespace E {
    public enum SceneLayer {
        Water = 4,
        GUI2D = 8,
        GUI2DEffect = 9,
    }
}
