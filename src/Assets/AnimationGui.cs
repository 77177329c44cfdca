/*
 * Static in-out easing curves: for time t within duration d, each returns a value going from b to
 * b plus c.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationGui
{
	public static float backBoth(float t, float b, float c, float d)
	{
		float overshoot = 2.5949094f;
		// The halfway point is rescaled to 1, so at t = d the result is b + c.
		t /= d / 2f;
		float result;
		if (!(t >= 1f))
		{
			result = c / 2f * (t * t * ((overshoot + 1f) * t - overshoot)) + b;
		}
		else
		{
			t -= 2f;
			result = c / 2f * (t * t * ((overshoot + 1f) * t + overshoot) + 2f) + b;
		}
		return result;
	}

	public static float easeBoth(float t, float b, float c, float d)
	{
		t /= d / 2f;
		float result;
		if (!(t >= 1f))
		{
			result = c / 2f * t * t + b;
		}
		else
		{
			t -= 1f;
			result = -c / 2f * (t * (t - 2f) - 1f) + b;
		}
		return result;
	}
}
