/*
 * Drives the sun light and its rotator through timed phases with coroutines. At Start it plays
 * dawn to noon to afternoon, then opens the welcome window. After that each answered question
 * starts a cycle that fades to twilight, waits through night, replays dawn to afternoon and then
 * asks GameManager for the next question. Both coroutines write the same light and rotator.
 */
using UnityEngine;
using System.Collections;

public class GameTimeManager : Singleton<GameTimeManager>, IEventHandler
{
	/// <summary>
	/// Colours for each phase, the intensity range and the rotator's start and end Z angles in
	/// degrees.
	/// </summary>
	[System.Serializable]
	private class SunLightSettings
	{
		public Color DawnColor;
		public Color NoonColor;
		public Color AfternoonColor;
		public Color TwilightColor;
		public float SunSpeed = 20f;
		public float minIntensity;
        public float startRotation = -85f;
        public float endRotation = 85f;
		public float maxIntensity = 0.5f;
	}
	
	[SerializeField]
	private Light sunLight;
	[SerializeField]
	private Light moonLight;
    [SerializeField]
    private Transform SunRotator;
	[SerializeField]
	private SunLightSettings sunSettings;
	[SerializeField]
	private float ColorChangeTime = 2f;
	[SerializeField]
	private float NightTime = 4f;

	void Start()
	{
		AddEventHandler();
		StartCoroutine(StartSunCycle());
	}

	void OnDestroy()
	{
		RemoveEventHandler();
	}

	public void AddEventHandler()
    {
		GameEvents.Instance.SubscribeToAnswer(OnQuestionAnswered);
	}
	
	public void RemoveEventHandler()
    {
		GameEvents.Instance.UnSubscribeToAnswer(OnQuestionAnswered);
	}

	private void OnQuestionAnswered(int id, Helper.QuestionType answer)
	{
		StartNextCycle();
	}

	public void StartNextCycle()
	{
		StartCoroutine(SunCycle());
	}

	private IEnumerator StartSunCycle()
	{
		// The sweep is divided over three phase lengths while only two phases rotate: with the
		// defaults, 170 / 6 ≈ 28.3 degrees per second for 4 seconds turns about 113 degrees,
		// ending near +28.
		float allTime = 3f * ColorChangeTime;
		// DeltaAngle returns the shortest signed difference, so -85 to 85 gives +170; a span
		// beyond 180 degrees would wrap the other way.
		float rotationSpeed = Mathf.DeltaAngle(sunSettings.startRotation, sunSettings.endRotation) / allTime; 

		float timer = 0f;
		sunLight.color = sunSettings.DawnColor;
		sunLight.intensity = sunSettings.minIntensity;
        SunRotator.localEulerAngles = new Vector3(0f, 0f, sunSettings.startRotation);

		while(timer < ColorChangeTime)
		{
			// Yielding first makes each step add one frame's deltaTime; the last step can push
			// timer past ColorChangeTime, and Lerp clamps t to 1.
			yield return null;
			timer += Time.deltaTime;

			sunLight.color = Color.Lerp(sunSettings.DawnColor, sunSettings.NoonColor, timer / ColorChangeTime);
			sunLight.intensity = Mathf.Lerp(sunSettings.minIntensity, sunSettings.maxIntensity, timer / ColorChangeTime);
            SunRotator.Rotate(Vector3.forward,  rotationSpeed * Time.deltaTime);
		}
		
		timer = 0f;
		while(timer < ColorChangeTime)
		{
			yield return null;
			timer += Time.deltaTime;
			
			sunLight.color = Color.Lerp(sunSettings.NoonColor, sunSettings.AfternoonColor, timer / ColorChangeTime);
            SunRotator.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
		}
		
		sunLight.color = sunSettings.AfternoonColor;

		if(GUIManager.Instance)
		{
			GUIManager.Instance.ShowWelcomeWindow();
		}
		else
		{
			Debug.LogError("Missing GUIManager!!!");
		}
	}

	private IEnumerator SunCycle()
	{
		float allTime = NightTime + ColorChangeTime;
		float rotationSpeed = Mathf.DeltaAngle(sunSettings.startRotation, sunSettings.endRotation) / allTime; 

		sunLight.color = sunSettings.AfternoonColor;
        sunLight.intensity = sunSettings.maxIntensity;

        float timer = 0f;
		while(timer < ColorChangeTime)
		{
			yield return null;
			timer += Time.deltaTime;
			
			sunLight.color = Color.Lerp(sunSettings.AfternoonColor, sunSettings.TwilightColor, timer / ColorChangeTime);
			sunLight.intensity = Mathf.Lerp(sunSettings.maxIntensity, sunSettings.minIntensity, timer / ColorChangeTime);
            SunRotator.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
		}
        SunRotator.localEulerAngles = new Vector3(0f, 0f, sunSettings.endRotation);

        // timer is not reset, so the twilight time counts toward the night: with the defaults,
        // about 2 more seconds pass here.
        while(timer < NightTime)
		{
			yield return null;
			timer += Time.deltaTime;
		}

        timer = 0f;
        // Jumping back to the start angle makes the next day begin from the same side as the
        // first.
        SunRotator.localEulerAngles = new Vector3(0f, 0f, sunSettings.startRotation);
		while(timer < ColorChangeTime)
		{
			yield return null;
			timer += Time.deltaTime;
			
			sunLight.color = Color.Lerp(sunSettings.DawnColor, sunSettings.NoonColor, timer / ColorChangeTime);
			sunLight.intensity = Mathf.Lerp(sunSettings.minIntensity, sunSettings.maxIntensity, timer / ColorChangeTime);
            SunRotator.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
		}
		
		timer = 0f;
		while(timer < ColorChangeTime)
		{
			yield return null;
			timer += Time.deltaTime;
			
			sunLight.color = Color.Lerp(sunSettings.NoonColor, sunSettings.AfternoonColor, timer / ColorChangeTime);
            SunRotator.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
		}

		sunLight.intensity = sunSettings.maxIntensity;
		sunLight.color = sunSettings.AfternoonColor;

		// Closes the answer, night, next question loop; GetNextQuestion may end the game instead.
		GameManager.Instance.GetNextQuestion();
	}

}
