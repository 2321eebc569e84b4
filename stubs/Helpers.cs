// Replacements for small outside helpers the game calls: MultiDim (jagged arrays), MathS.SuperLerp (a value
// mapped from one range onto another, clamped) and Easing.Linear. Written for this project from the calls.
using UnityEngine;

public static class MultiDim
{
	public static Vector3[][] JaggedVector3 (int length) { return new Vector3[length][]; }
}

public static class MathS
{
	public static float SuperLerp (float from, float to, float fromMin, float fromMax, float value)
	{
		return Mathf.Lerp (from, to, (value - fromMin) / (fromMax - fromMin));
	}
}

namespace Easing
{
	public static class Linear
	{
		public static float easeIn (float t) { return t; }
	}
}
