// Stand-in for the NGUI 2.x UI kit: widgets that hold their text, sprite name, texture or value;
// the UI camera's hovered object, which the host sets while the player presses a widget; the
// tweens, which move a value from `from` to `to` over `duration`, then disable themselves and send
// callWhenFinished to eventReceiver; and UIButtonActivate, which sets its target active on a click.
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	float value = 1;

	/// <summary>Kept in 0..1.</summary>
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour { }

public class UIButtonSound : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	/// <summary>The widget under the pointer, or null over the empty screen.</summary>
	public static GameObject hoveredObject;
}

/// <summary>Sets the target active (or inactive) when its object is clicked.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick() { if (target != null) target.SetActive(state); }
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float factor;

	/// <summary>Goes back to the start value.</summary>
	public void Reset()
	{
		factor = 0;
		Sample(0);
	}

	/// <summary>NGUI's default: tweens run in real time, whatever the time scale.</summary>
	void Update()
	{
		factor = duration > 0 ? Mathf.Clamp01(factor + Engine.FrameTime / duration) : 1;
		Sample(factor);
		if (factor < 1) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	protected abstract void Sample(float t);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.factor = 0;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }

	/// <summary>Tweens the local position from where it is now to pos.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }

	/// <summary>Tweens the local scale from what it is now to scale.</summary>
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float alpha = 1f;

	protected override void Sample(float t) { alpha = Mathf.Lerp(from, to, t); }
}
