// Stand-in for Unity's UnityEngine.SocialPlatforms namespace, which the app imports but does not use.
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
