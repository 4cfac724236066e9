/*
 * Four integer insets with value equality. Equals compares all four fields. The == operator treats
 * two nulls as equal and a null against a non-null as unequal.
 */
using UnityEngine;

[System.Serializable]
public class UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;


	public UniWebViewEdgeInsets (int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	public override int GetHashCode ()
	{
		// Equal insets give equal sums and so equal hashes; different insets such as (1,0,0,0) and
		// (0,1,0,0) can share one too.
		return (top + left + bottom + right).GetHashCode ();
	}
	
	public override bool Equals (object obj)
	{
		// An exact runtime type match is required, so a derived instance never equals a base one.
		if (obj == null || GetType () != obj.GetType()) {
			return false;
		}
		
		UniWebViewEdgeInsets other = (UniWebViewEdgeInsets)obj;
		return (top == other.top) && (left == other.left) && (bottom == other.bottom) && (right == other.right);
	}
	
	public static bool operator == (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		if (ReferenceEquals (inset1, null)) {
			return ReferenceEquals (inset2, null);
		}
		// inset1 is known to be non-null here, so a null inset2 falls to Equals and returns false.
		return inset1.Equals (inset2);
	}
	
	public static bool operator != (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2)
	{
		return !(inset1 == inset2);
	}
}
