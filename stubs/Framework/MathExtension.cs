// Stand-in for the framework's vector, transform and number extension methods.
using UnityEngine;

public static class Vector3Extension
{
	/// <summary>The vector flattened onto the ground (xz) plane: y is 0.</summary>
	public static Vector3 ProjectToXzPlane3(this Vector3 v)
	{
		return new Vector3(v.x, 0f, v.z);
	}
}

public static class TransformExtension
{
	public static void SetPositionY(this Transform transform, float y)
	{
		Vector3 pos = transform.position;
		pos.y = y;
		transform.position = pos;
	}
}

public static class FloatExtension
{
	/// <summary>Rounded half away from zero to that many decimals.</summary>
	public static float ToHalfAdjust(this float value, int digits)
	{
		return (float)System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero);
	}
}
