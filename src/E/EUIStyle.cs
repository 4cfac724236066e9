/*
 * Bit flags stored in a short. Bits 0–2 are the in-animations and bits 3–5 the out-animations, so
 * AnimAllIn is 1|2|4 = 7 and AnimAllOut is 8|16|32 = 56.
 */
namespace E
{
    public enum EUIStyle : short
    {
        AnimFadeIn = 1 << 0,
        AnimMoveIn = 1 << 1,
        AnimScaleIn = 1 << 2,
        AnimAllIn = AnimFadeIn | AnimMoveIn | AnimScaleIn,

        AnimFadeOut = 1 << 3,
        AnimMoveOut = 1 << 4,
        AnimScaleOut = 1 << 5,
        AnimAllOut = AnimFadeOut | AnimMoveOut | AnimScaleOut,
    }
}
