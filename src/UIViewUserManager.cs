/*
 * Declares an empty view class deriving from UIViewBase, adding no members.
 */
using UnityEngine;

public class UIViewUserManager : UIViewBase
{

}
