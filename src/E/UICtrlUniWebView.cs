/*
 * Controller for a panel that shows a UniWebView page below a title bar. Each Open destroys any
 * UniWebView already on the panel, adds a fresh one wired to key, inset and message handlers, and
 * loads UniWebViewManager's Url. Close stops, hides and clears it. Pages steer the panel by
 * sending return, closeWeb, title and tips messages. Back navigation goes through CloseWebHandler,
 * which steps back in history until none is left and then closes the panel.
 */
using UnityEngine;

namespace E
{
	[UICtrlBaseAttribute()]
	public class UICtrlUniWebView : UICtrlViewRelateBase<UIViewUniWebView>
	{
		/// <summary>
		/// Top inset is 9.84375% of screen height, truncated, so a 1280-pixel screen gives 126.
		/// </summary>
		private int topInset = (int) (Screen.height * 0.0984375f);
		private UniWebView _webView;
		private bool isCloseWeb = false;
		public UICtrlUniWebView ()
		{
		}

		public override void  Awake ()
		{
			base.Awake ();
			SetAnimInfoHomePageChildPageNew ();
		}
		
		public override bool  Init ()
		{
			if (!base.Init ())
				return false;
			
			// Links the view back to this controller so its close button can reach
			// CloseWebHandler.
			this._cachedView.UICtrl = this;
			return true;
		}
		
		public override bool  Open (object value, bool ignoreAnim)
		{
			if (!base.Open (value, ignoreAnim))
				return false;

			OpenURL ();
			return true;
		}

		public override bool  Close (bool ignoreAnim)
		{
			if (!base.Close (ignoreAnim))
				return false;
			if (_webView != null)
			{
				CloseWeb(_webView);
			}

			return true;
		}

		private void OpenURL ()
		{
			_cachedView.TitleLabel.text = string.Empty;
			_webView = _uiTrans.gameObject.GetComponent<UniWebView> ();
			if (_webView != null)
			{
				// The old component is unhooked and destroyed immediately, so only one UniWebView
				// sits on the panel before the new one is added.
				_webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
				GameObject.DestroyImmediate (_webView);
				_webView = null;
				_webView = _uiTrans.gameObject.AddComponent<UniWebView> ();
			}
			else
				_webView = _uiTrans.gameObject.AddComponent<UniWebView> ();
			
			_webView.backButtonEnable = true;
			_webView.OnReceivedKeyCode += OnReceivedKeyCode;
			_webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
			_webView.OnReceivedMessage += OnReceivedMessage;
			
			_webView.SetSpinnerLabelText ("加载中...");
			
			
			_webView.url = UniWebViewManager.Instance.Url;
			_webView.Load ();
			_webView.Show (false, UniWebViewTransitionEdge.None, 0.4f, null);
		}
		
		void CloseWeb (UniWebView webView)
		{
			webView.Stop ();
			webView.Hide (false, UniWebViewTransitionEdge.None, 0.4f, null);
			webView.CleanCache();
		}


		private UniWebViewEdgeInsets InsetsForScreenOreitation (UniWebView webView, UniWebViewOrientation orientation)
		{
			
			if (orientation == UniWebViewOrientation.Portrait)
			{
				// Portrait edge inset.
				return new UniWebViewEdgeInsets (topInset, 0, 0, 0);
			}
			// Landscape edge inset.
			return new UniWebViewEdgeInsets (topInset, 0, 0, 0);
		}

		/// <summary>
		/// With no history left, the page and panel close. Otherwise it goes back only if Escape
		/// was pressed this frame.
		/// </summary>
		private void OnReceivedKeyCode (UniWebView webView, int keyCode)
		{
			
			if (_webView != null)
			{
				bool isCanGoBack = _webView.CanGoBack ();
				if (!isCanGoBack)
				{
					CloseWeb (_webView);
					GUIFrontUIManager.Instance.CloseUI (this);
				}
				else
				{
					if (Input.GetKeyDown (KeyCode.Escape))
						_webView.GoBack ();
				}
				return ;
			}
		}
		
		public void OnReceivedMessage (UniWebView webView, UniWebViewMessage message)
		{
			// Messages are dropped unless the panel is initialized and open.
			if (!_isInit || !_isOpen)
				return ;
			string path = message.path;
			switch (path)
			{
				case "return" :
					CloseWebHandler ();
					break;
				case "closeWeb" :
					CloseWeb (_webView);
					GUIFrontUIManager.Instance.CloseUI (this);
					
					break;
				case "title" :
					// Uses only the first value the args enumeration yields.
					foreach (var pair in message.args)
					{
						_cachedView.TitleLabel.text = pair.Value;
						break;
					}
					break;
				case "tips" :
					webView.Stop ();
					webView.Hide (false, UniWebViewTransitionEdge.None, 0.4f, null);
					if (message.args.Count == 0)
						UITipsManager.Instance.ShowMsg ("未知错误");
					// More than one argument marks the tip as closing, so confirming it through
					// WebShow closes the panel instead of re-showing the page.
					if (message.args.Count > 1)
						isCloseWeb = true;
					else
						isCloseWeb = false;
					UITipsManager.Instance.OnSureClick = WebShow;
					foreach (var pair in message.args)
					{
						UITipsManager.Instance.ShowMsg (pair.Value);
						break;
					}
					break;
			}
		}

		public void WebShow ()
		{
			if (!_isInit || !_isOpen)
				return ;
			if (isCloseWeb)
			{
				CloseWeb (_webView);
				GUIFrontUIManager.Instance.CloseUI (this);
			}
			else
				_webView.Show (false, UniWebViewTransitionEdge.None, 0.4f, null);
		}

		public void CloseWebHandler ()
		{
			// Without a web view there is no history to go back in, so the panel just closes.
			if (_webView == null)
			{
				GUIFrontUIManager.Instance.CloseUI (this);
				return ;
			}
			if (_webView != null)
			{
				bool isCanGoBack = _webView.CanGoBack ();
				if (!isCanGoBack)
				{
					CloseWeb (_webView);
					GUIFrontUIManager.Instance.CloseUI (this);
				}
				else
				{
					_webView.GoBack ();
				}
				return ;
			}


		}

		public override void SwipeLeftEvent ()
		{
			CloseWebHandler ();
		}
	}
}
