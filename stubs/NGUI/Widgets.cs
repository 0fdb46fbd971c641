// Stand-in for NGUI, the UI library the game's menus are made with, which no registry serves:
// the widgets, tweens and helpers the scripts call, each holding or moving its value for real.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public int width;
}

public class UISlider : MonoBehaviour
{
	public float value;
	/// <summary>The handler the scene gives the slider, called when the player moves it.</summary>
	public Action onChange;
}

public class UIButton : MonoBehaviour
{
	/// <summary>The button whose event is being handled.</summary>
	public static UIButton current;
}

public class UIScrollView : MonoBehaviour
{
}

/// <summary>Moves its object toward target while enabled, and disables itself on arrival.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update ()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.unscaledDeltaTime);
		if (Vector3.Distance(transform.localPosition, target) < 0.5f)
		{
			transform.localPosition = target;
			enabled = false;
		}
	}
}

/// <summary>Plays its value from `from` to `to` over duration seconds after its delay, or back.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 0.5f;
	float factor, direction = 1f, waited;

	public void PlayForward () { Play(1f); }
	public void PlayReverse () { Play(-1f); }

	void Play (float dir)
	{
		direction = dir;
		waited = 0f;
		enabled = true;
	}

	void Update ()
	{
		waited += Time.unscaledDeltaTime;
		if (waited < delay) return;
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Sample(factor);
		if (factor == (direction > 0f ? 1f : 0f)) enabled = false;
	}

	protected abstract void Sample (float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	/// <summary>The alpha the tween gives its widget.</summary>
	public float value = 1f;
	protected override void Sample (float f) { value = from + (to - from) * f; }
}

public static class NGUITools
{
	/// <summary>A whole number from min to max, both included.</summary>
	public static int RandomRange (int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}
