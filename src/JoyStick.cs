using UnityEngine;

/// <summary>
/// The on-screen stick: GetPosition gives the offset of the touch held on its guiTexture from the
/// texture's centre, x and y each within -1..1, and zero once that touch ends.
/// </summary>
public class JoyStick : MonoBehaviour {

	private Vector2 position;

	void Update () {
		position = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (guiTexture.HitTest (touch.position) && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled) {
				Rect area = guiTexture.pixelInset;
				position.x = Mathf.Clamp ((touch.position.x - area.x) * 2 / area.width - 1, -1, 1);
				position.y = Mathf.Clamp ((touch.position.y - area.y) * 2 / area.height - 1, -1, 1);
			}
		}
	}

	public Vector2 GetPosition () {
		return position;
	}
}
