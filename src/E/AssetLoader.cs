/*
 * Declares the abstract base for loaders that fetch one asset over a WWW request and report the
 * outcome through two events. Subclasses decide what waiting, loading, loaded and failed mean, and
 * drive the request from Start and Update. The base fires the events and retries by disposing the
 * old request and calling Start again. It also derives completion from the subclass state checks.
 */
namespace E
{
    using System;
    using UnityEngine;

    public delegate void LoadingCompleteDelegate(AssetLoader loader);	//加载完成
    public delegate void LoadingFailedDelegate(AssetLoader loader);		//加载失败

    /// <summary>
    /// 资源下载加载器
    /// Base for loaders that fetch an asset through WWW with retries; subclasses supply the state
    /// checks, Start and Update.
    /// </summary>
    [Serializable]
    public abstract class AssetLoader
    {
        /// <summary>
        /// Both events are cleared right after they fire (see OnLoadingComplete and
        /// OnLoadingFailed). A subscriber is therefore called at most once and must subscribe again
        /// for a later load.
        /// </summary>
        public event LoadingCompleteDelegate EventLoadingComplete;

        public event LoadingFailedDelegate EventLoadingFailed;

        protected const float DelayRetryTime = 10f;
        protected const float ContrastTime = 15f;
        protected float _contrastSize;
        protected bool _isEncrypted;
        protected float _lastContrastTime;
        [SerializeField]
        protected string _path;
        protected short _retryTimes;
        protected int _size;
        protected float _startTime;
        protected Texture _texture;
        protected int _version;
        protected WWW _www;

        protected AssetLoader()
        {
        }

        public abstract float GetLoadingProgress();
        public abstract bool IsLoadFailed();
        public abstract bool IsLoaded();
        public abstract bool IsLoading();
        public abstract bool IsWaiting();
        protected void OnLoadingComplete()
        {
            if (this.EventLoadingComplete != null)
            {
                this.EventLoadingComplete(this);
                this.EventLoadingComplete = null;
            }
        }

        protected virtual void OnLoadingFailed()
        {
            if (this.EventLoadingFailed != null)
            {
                this.EventLoadingFailed(this);
                this.EventLoadingFailed = null;
            }
            if (this.IsIgnoredResource())
            {
                return;
            }
        }

        protected bool IsIgnoredResource()
        {
            return true;
        }

        /// <summary>
        /// A loader that is neither waiting nor loading is complete. A failed load also counts as
        /// complete whenever IsIgnoredResource is true, and it returns true unconditionally, so
        /// failure never holds completion back here.
        /// </summary>
        public bool IsCompleted()
        {
            if (this.IsWaiting() || this.IsLoading())
            {
                return false;
            }
            if (!this.IsIgnoredResource() && this.IsLoadFailed())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drops the current request, then spends one retry. _version is bumped before Start, so
        /// the restarted load sees the new value. Once _retryTimes has reached zero it returns
        /// false without restarting, and WWW is left null.
        /// </summary>
        protected bool Retry()
        {
            if (this._www != null)
            {
                this._www.Dispose();
                this._www = null;
            }
            if (this._retryTimes > 0)
            {
                this._retryTimes = (short)(this._retryTimes - 1);
                this._version++;
                this.Start();
                TKLog.Log("Retry:" + this._path + " RetryTimes : " + (5 - this._retryTimes));
                return true;
            }
            return false;
        }

        public abstract void Start();
        public abstract void Unload(bool unloadAllLoadedObjects);
        public abstract void Update();

        public WWW WWW
        {
            get
            {
                return this._www;
            }
        }

        public string Path
        {
            get
            {
                return this._path;
            }
        }
        public Texture ETexture
        {
            get
            {
                return this._texture;
            }
        }
    }
 
}
