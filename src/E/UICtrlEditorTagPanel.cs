/*
 * A small input panel for adding one custom tag. Update runs every frame and enables save only
 * while the input has text and no save is waiting for its reply. A click sends the text through
 * ManageData.SaveMyAddTag. ManageData.UpdateAddMyTags broadcasts "UpdateMyTags" whatever the
 * outcome, which ends the wait. While the panel is open, ManageData.IsAddTagsPanel is false;
 * closing sets it back to true and empties the input.
 */
namespace E
{
    /// <summary>
    /// 添加标签界面
    /// </summary>
    [UICtrlBase]
    public class UICtrlEditorTagPanel : UICtrlViewRelateBase<UIViewEditorTagPanel>
    {
        /// <summary>
        /// True from a save until its reply, so Update keeps the button off meanwhile.
        /// </summary>
        private bool _isSaving;

        public override void Awake()
        {
            base.Awake();
            AddListener("UpdateMyTags", UpdateMyTags);
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }

            _uiTrans.parent = ManageManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            AppManager.Instance.ManageData.IsAddTagsPanel = false;
            return true;
        }

        public override void Update()
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }

            // Save is enabled only while the input is non-empty and no save waits for its reply,
            // checked every frame.
            if (string.IsNullOrEmpty(_cachedView.tagInput.value) || _isSaving)
            {
                _cachedView.saveButton.isEnabled = false;
            }
            else
            {
                _cachedView.saveButton.isEnabled = true;
            }
        }

        public override bool Close(bool ignoreAnim = false)
        {
            if (!base.Close(ignoreAnim))
            {
                return false;
            }

            AppManager.Instance.ManageData.IsAddTagsPanel = true;
            RecoverPanel();
            return true;

        }

        public void OnClickSaveHandler()
        {
            // The button is disabled here as well as in Update, so a second click cannot send
            // again before the next frame.
            _cachedView.saveButton.isEnabled = false;
            _isSaving = true;
            AppManager.Instance.ManageData.SaveMyAddTag(_cachedView.tagInput.value);
        }

        public void OnClickReturnHandler()
        {
            GUIFrontUIManager.Instance.CloseUI<UICtrlEditorTagPanel>(false);
        }

        private void UpdateMyTags()
        {
            _isSaving = false;
            // Update checks again on the next frame, so an empty input still disables the button.
            _cachedView.saveButton.isEnabled = true;
        }

        private void RecoverPanel()
        {
            // Clears the input and the pending flag, so the next open starts empty and ready to
            // save.
            _cachedView.tagInput.value = null;
            _isSaving = false;
        }


        public override void AndroidReturnEvent()
        {
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnClickReturnHandler();
            }
        }
    }
}
