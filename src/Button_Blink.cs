using UnityEngine;

/// <summary>
/// While enabled, the slot blinks: its CanvasGroup's alpha pulses between Min_Alpha and 1.
/// </summary>
public class Button_Blink : MonoBehaviour {

	public float Speed = 2f;
	public float Min_Alpha = 0.4f;

	void Update () {

		GetComponent <CanvasGroup> ().alpha = Min_Alpha + Mathf.PingPong (Time.time * Speed, 1f - Min_Alpha);
	}
}
