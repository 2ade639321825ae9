/*
 * Shows a splash screen on the attached GUI texture, then loads the next scene in build order.
 * Start either schedules the load after waitTime or starts a chain: FadeOut brightens black to
 * grey, SplashWaiter holds for waitTime, then Mode picks FadeIn back to black or a half-second
 * delayed load.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour
{
	public enum modeType
	{
		withFadeIn,
		withoutFadeIn,
		withoutAny
	}

	public float waitTime = 1f;
	public float fadeSpeed = 2f;

	public modeType Mode = modeType.withoutFadeIn;

	void Awake() 
	{
		if (Mode != modeType.withoutAny)
		{
			guiTexture.color = Color.black;
		}
	}

	void Start() 
	{
		if (Mode == modeType.withoutAny)
		{
			Invoke("LoadMenu", waitTime);
		}
		else
		{
			StartCoroutine(FadeOut());
		}
	}
	IEnumerator SplashWaiter()
	{
		float startTime = Time.timeSinceLevelLoad;
		
		Debug.Log("Teraz czekam");
		
		float currentTime;
		do
		{
			yield return null;
			currentTime = Time.timeSinceLevelLoad;
		}
		while (currentTime - startTime < waitTime);

		Debug.Log("Teraz już nie");
			
		// withoutAny never gets here, because Start sends it straight to LoadMenu.
		if (Mode == modeType.withFadeIn)
		{
			StartCoroutine(FadeIn());
		}
		else if (Mode == modeType.withoutFadeIn)
		{
			Invoke("LoadMenu", .5f);
		}
	}

	IEnumerator FadeIn()
	{
		while (guiTexture.color != Color.black)
		{
			// Twice fadeSpeed, so fading back to black closes the gap faster than FadeOut.
			guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed *2 * Time.deltaTime);

			yield return null;
		}
		
		Debug.Log("FadeIn end");
		Invoke("LoadMenu", .01f);
	}

	IEnumerator FadeOut()
	{
		while (guiTexture.color != Color.grey)
		{
			guiTexture.color = Color.Lerp(guiTexture.color, Color.grey, fadeSpeed * Time.deltaTime);

			yield return new WaitForEndOfFrame();
		}
		
		Debug.Log("FadeOut end");
		StartCoroutine(SplashWaiter());
	}

	void LoadMenu()
	{
		// Loads the scene whose build index follows the current one.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
