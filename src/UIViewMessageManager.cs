/*
 * View whose only member is a public MessageManager reference, uictrl.
 */
using System;
using UnityEngine;
using LitJson;
using Object = UnityEngine.Object;
using E;

    public class UIViewMessageManager : UIViewBase
	{
		public MessageManager uictrl;
	}
