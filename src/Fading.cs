using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the full-screen overlay to black (1) or back (-1) at a fixed speed.
/// </summary>
public class Fading : MonoBehaviour {

	public Image fadeImage;
	public float fadeSpeed = 0.8f;

	int fadeDir = -1;
	float alpha = 0;

	// Update is called once per frame
	void Update () {
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		fadeImage.color = new Vector4(0, 0, 0, alpha);
	}

	/// <summary>
	/// Returns the seconds a whole fade takes, so the caller can load the next scene once the
	/// screen is black.
	/// </summary>
	public float BeginFade(int direction){
		fadeDir = direction;
		return 1 / fadeSpeed;
	}
}
