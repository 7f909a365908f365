// Replacement for the members of NGUI (the UI library) that the game uses; NGUI itself can't be
// had here. Widgets keep their state and nothing is drawn; TweenScale really scales its object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	float alphaValue = 1f;

	/// <summary>
	/// Kept within 0..1.
	/// </summary>
	public float alpha { get { return alphaValue; } set { alphaValue = Mathf.Clamp01 (value); } }
}

public class UISlider : MonoBehaviour
{
	float value = 1f;

	/// <summary>
	/// Kept within 0..1.
	/// </summary>
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01 (value); } }
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public bool isEnabled = true;
}

public class UIButtonSound : MonoBehaviour
{
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BounceIn }

	public Method method;
	public float duration = 1f;
	float elapsed;

	/// <summary>
	/// Runs in real time, as NGUI tweens do, so a paused game still shows its popups.
	/// </summary>
	void Update ()
	{
		elapsed += Time.unscaledDeltaTime;
		float t = Mathf.Clamp01 (elapsed / duration);
		OnUpdate (method == Method.BounceIn ? 1f - Bounce (1f - t) : t);
	}

	static float Bounce (float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	protected abstract void OnUpdate (float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate (float factor)
	{
		transform.localScale = from + (to - from) * factor;
	}
}

public static class NGUITools
{
	/// <summary>
	/// The first enabled camera whose culling mask holds the layer.
	/// </summary>
	public static Camera FindCameraForLayer (int layer)
	{
		foreach (Camera c in Camera.allCameras)
			if ((c.cullingMask & (1 << layer)) != 0)
				return c;
		return null;
	}
}
