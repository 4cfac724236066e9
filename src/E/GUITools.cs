using UnityEngine;

namespace E
{
    /// <summary>
    /// UI size and layer helpers. The UI is laid out 1280 pixels high; its width follows the
    /// screen's aspect.
    /// </summary>
    public static class GUITools
    {
        private const int UIHeight = 1280;

        public static int GetUIPixelWidthRelativeToScreen()
        {
            return Screen.width * UIHeight / Screen.height;
        }

        public static int GetUIPixelHeightRelativeToScreen()
        {
            return UIHeight;
        }

        /// <summary>
        /// Rounds x and y to whole pixels, and z too when roundZ is set.
        /// </summary>
        public static Vector3 MakePixelPerfect(Vector3 pos, bool roundZ)
        {
            return new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), roundZ ? Mathf.RoundToInt(pos.z) : pos.z);
        }

        public static void SetLayerIncludeChild(Transform trans, SceneLayer layer, bool includeChild)
        {
            trans.gameObject.layer = (int)layer;
            if (!includeChild) return;
            foreach (Transform child in trans)
            {
                SetLayerIncludeChild(child, layer, true);
            }
        }
    }
}
