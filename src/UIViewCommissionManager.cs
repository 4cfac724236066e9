/*
 * Serialized view that stores a link to its E.CommissionManager controller.
 */
using UnityEngine;

public class UIViewCommissionManager : UIViewBase
{
    public  E.CommissionManager ctrl;

	public UIViewCommissionManager()
	{

	}
}
