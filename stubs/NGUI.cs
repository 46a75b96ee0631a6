// Stand-in for the NGUI toolkit, not NGUI itself: the widgets and tweens that the game's scripts
// call, with only those members. Tweens record the direction they last played instead of moving.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	float mValue;

	/// <summary>Kept within 0..1, as NGUI does.</summary>
	public float value
	{
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIPanel : MonoBehaviour
{
	public int sortingOrder;
}

public class UITweener : MonoBehaviour
{
	/// <summary>"forward" or "reverse", as last played; empty before.</summary>
	public string direction = "";

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void ResetToBeginning() { }

	public void Play(bool forward)
	{
		direction = forward ? "forward" : "reverse";
	}
}

public class TweenPosition : UITweener { }

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener
{
	public float to = 1f;
}

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		Debug.Log("PlaySound " + clip.name);
	}
}
