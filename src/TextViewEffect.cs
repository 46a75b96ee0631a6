using UnityEngine;

/// <summary>
/// Shows its label's text one character a frame. It counts frames, not time, because the game is
/// paused (Time.timeScale 0) while the label shows.
/// </summary>
public class TextViewEffect : MonoBehaviour {

	string textGive = "";
	int count;

	void Update ()
	{
		if (count < textGive.Length) {
			count++;
			GetComponent<UILabel> ().text = textGive.Substring (0, count);
		}
	}

	/// <summary>
	/// Starts again from an empty label. The whole text is taken from the label unless the effect
	/// is still showing it.
	/// </summary>
	public void ResetTextGive()
	{
		UILabel label = GetComponent<UILabel> ();
		if (count >= textGive.Length)
			textGive = label.text;
		count = 0;
		label.text = "";
	}
}
