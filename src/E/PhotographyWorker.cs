/*
 * Renders a UI object into an off-screen RenderTexture using a dedicated orthographic camera. The
 * lazily created singleton adds the camera under the UI root on first access. TakePicture moves
 * the object onto the camera's only culled layer, points the camera at a fresh texture and parents
 * the object under the camera. Later frames keep rendering it while the camera is enabled.
 */
using UnityEngine;

namespace E
{
    public class PhotographyWorker
    {
        private static PhotographyWorker _instance;

        private Camera _camera;

        private RenderTexture _targetTexture;

        private int _width;

        private int _height;

        private PhotographyWorker()
        {
            
        }

        private void Init()
        {
            InitCamera();
        }  

        public static PhotographyWorker Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new PhotographyWorker();
                    _instance.Init();
                }
                return _instance;
            }
        }

        private void InitCamera()
        {
            _camera = NGUITools.AddChild<Camera>(GUIManager.Instance.CachedUIRoot.gameObject);
            _camera.depth = -1;
            _camera.clearFlags = CameraClearFlags.SolidColor;
            _camera.backgroundColor = Color.white;
            // Only the GUI2DEffect layer is drawn, and the camera sits 1000 units to the left, so
            // it sees just the objects TakePicture puts on that layer and under it.
            _camera.cullingMask = 1 << (int)SceneLayer.GUI2DEffect;
            _camera.orthographicSize = 1.0f;
            _camera.orthographic = true;
            _camera.nearClipPlane = -2.0f;
            _camera.farClipPlane = 2.0f;
            _camera.transform.localPosition = Vector3.left * 1000;
        }

        /// <summary>
        /// The returned texture stays owned by the worker: the next TakePicture or ReleaseTexture
        /// destroys it. Render runs before go is reparented, so on a first call the immediate frame
        /// uses go's previous transform.
        /// </summary>
        public RenderTexture TakePicture(GameObject go, int width, int height)
        {
            if(_targetTexture != null)
            {
                ReleaseTexture();
            }
            GUITools.SetLayerIncludeChild(go.transform, SceneLayer.GUI2DEffect, true);
            _targetTexture = new RenderTexture(width, height, 16, RenderTextureFormat.Default);
            _targetTexture.filterMode = FilterMode.Bilinear;
            _width = width;
            _height = height;
            _camera.targetTexture = _targetTexture;
            _camera.Render();
            if(go.transform.parent != _camera.transform)
            {
                go.transform.parent = _camera.transform;
                go.transform.localPosition = new Vector3(-13f , 88f);
            }

            return _targetTexture;
        }

        public Camera GetCamera()
        {
            return _camera;
        }

        public void ReleaseTexture()
        {
            if(_camera != null)
            {
                _camera.targetTexture = null;
            }
            if(_targetTexture != null)
            {
                _targetTexture.Release();
                Object.Destroy(_targetTexture);
            }
            _targetTexture = null;
        }

        public void DestroyWorker()
        {
            ReleaseTexture();
        }

        public void StopRendering()
        {
            _camera.enabled = false;
        }

        public void BeginRendering()
        {
            _camera.enabled = true;
        }
    }
}
