/*
 * Group base values spaced by 100: StaticStart 0, DynamicStart 100, EffectStart 200.
 */
namespace E
{
    public enum EUIGroup
    {
        StaticStart = 0,
        DynamicStart = 100,
        EffectStart = 200,
    }
}
