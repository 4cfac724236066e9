/*
 * Integer 3D vector built from a Vector3 by truncation or by rounding, and implicitly convertible
 * back to Vector3. Equals compares all three components. Scaling by an int works on a copy,
 * because the struct is passed by value.
 */
using UnityEngine;

public struct IntVector3 {
	public int x;

	public int y;

	public int z;

	public static readonly IntVector3 Zero = new IntVector3 (0, 0, 0);

	public static readonly IntVector3 up = new IntVector3 (0, 1, 0);

	public static readonly IntVector3 down = new IntVector3 (0, -1, 0);

	public static readonly IntVector3 right = new IntVector3 (1, 0, 0);

	public static readonly IntVector3 left = new IntVector3 (-1, 0, 0);

	public static readonly IntVector3 forward = new IntVector3 (0, 0, 1);

	public static readonly IntVector3 back = new IntVector3 (0, 0, -1);

	public IntVector3 (Vector3 vec) {
		// The casts truncate toward zero: (1.7, -1.7, 2.5) becomes (1, -1, 2).
		x = (int)vec.x;
		y = (int)vec.y;
		z = (int)vec.z;
	}

	public IntVector3 (int x, int y, int z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static IntVector3 RoundToIntVector3 (Vector3 vec) {
		// Mathf.RoundToInt returns the even integer on a tie, so 2.5 gives 2 and 3.5 gives 4.
		return new IntVector3 (Mathf.RoundToInt (vec.x), Mathf.RoundToInt (vec.y), Mathf.RoundToInt (vec.z));
	}

	public override bool Equals (object obj) {
		// Null, or a boxed value of any other type, is never equal.
		if (!(obj is IntVector3))
			return false;
		IntVector3 rhs = (IntVector3)obj;
		return x == rhs.x && y == rhs.y && z == rhs.z;
	}

	public override string ToString () {
		return "( " + x + ", " + y + ", " + z + ")";
	}

	public static IntVector3 operator * (IntVector3 lhs, int rhs) {
		// lhs is the caller's value copied in, so the original is untouched: (1, 2, 3) * 2 returns
		// (2, 4, 6).
		lhs.x *= rhs;
		lhs.y *= rhs;
		lhs.z *= rhs;
		return lhs;
	}

	public static implicit operator Vector3 (IntVector3 ob) {
		return new Vector3 ((float)ob.x, (float)ob.y, (float)ob.z);
	}
}
