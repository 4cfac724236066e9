/*
 * Scene component that only holds a reference to the ManageManager controller.
 */
using UnityEngine;

public class UIViewManageManager:UIViewBase
{
	
	public E.ManageManager ctrl;

}
