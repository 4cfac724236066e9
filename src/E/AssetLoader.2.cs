/// <summary>
/// 资源下载加载器
/// </summary>

namespace E
{
    /// <summary>
    /// Both receive the loader itself, so one handler can tell loaders apart.
    /// </summary>
    public delegate void LoadingCompleteDelegate(AssetLoader loader);	//加载完成
    public delegate void LoadingFailedDelegate(AssetLoader loader);		//加载失败
}
