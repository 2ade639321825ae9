/*
 * Plays the finish clip when the game-end event is raised, whatever the result; it subscribes in
 * Awake and unsubscribes when destroyed.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>, IEventHandler
{
    public AudioSource     FinishAudio;

    void Awake()
    {
        AddEventHandler();
    }

    void OnDestroy()
    {
        RemoveEventHandler();
    }

	public void AddEventHandler()
	{
		GameEvents.Instance.SubscribeToFinish(OnGameEnd);
	}
	
	public void RemoveEventHandler()
	{
		GameEvents.Instance.UnSubscribeToFinish(OnGameEnd);
	}

	private void OnGameEnd(Helper.GameResult result)
	{
		FinishAudio.Play();
	}
}
