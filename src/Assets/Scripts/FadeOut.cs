using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour
{
	public Image img;

	// Use this for initialization
	void Start()
	{
		// Alpha goes to 0 over 2 seconds; false means the fade follows Time.timeScale.
		img.CrossFadeAlpha(0.0f, 2.0f, false);
		
	}
}
