/*
 * Animates a building swap on a sector: the current prefab sinks 100 units below its resting spot,
 * a callback receives the new building, then the sector's current prefab rises back while
 * particles play. Init must run before ChangeBuildings, since it records the resting position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof(SectorScript))]
public class SectorVisual : MonoBehaviour, IInitializable {
	private SectorScript Sector;
	private Action<GameObject> OnChangeBuilding;
	private Action OnFinishChangingAction;

	private Vector3 defaultPosition;
	private Vector3 changePosition;

	[Header("Changing")]
	[SerializeField] private float ChangeBuildingSpeed = 50;
	[SerializeField] private ParticleSystem particles;
	#region IInitializable implementation
	public void Init ()
	{
		Sector = GetComponent<SectorScript>();
		defaultPosition = Sector.CurrentPrefab.transform.position;
		changePosition = defaultPosition - new Vector3(0, 100, 0);
	}
	#endregion
	/// <summary>
	/// Callbacks are kept in fields read by the coroutine, so a second call before the first ends
	/// replaces them for both runs.
	/// </summary>
	public void ChangeBuildings(GameObject newBuilding, Action <GameObject> changeBuildingAction, Action onFinishAction) {
		OnChangeBuilding = changeBuildingAction;
		OnFinishChangingAction = onFinishAction;
		StartCoroutine(ChangingEnumerator(newBuilding));
	}
	private IEnumerator ChangingEnumerator(GameObject newBuilding) {
		ShowChangingEffect();

		// Movement stops within 2 units rather than exactly on target; the snap after the rising
		// loop closes the remaining gap.
		while(Vector3.Distance(Sector.CurrentPrefab.transform.position, changePosition) > 2f) {
			Sector.CurrentPrefab.transform.position = Vector3.MoveTowards(Sector.CurrentPrefab.transform.position, changePosition, ChangeBuildingSpeed * Time.deltaTime);
			yield return null;
		}

		if (OnChangeBuilding != null) {
			OnChangeBuilding.Invoke(newBuilding);
		}
		// Sector.CurrentPrefab is read again here, so whichever object it refers to after the
		// callback is the one raised.
		while(Vector3.Distance(Sector.CurrentPrefab.transform.position, defaultPosition) > 2f) {
			Sector.CurrentPrefab.transform.position = Vector3.MoveTowards(Sector.CurrentPrefab.transform.position, defaultPosition, ChangeBuildingSpeed * Time.deltaTime);
			yield return null;
		}

		Sector.CurrentPrefab.transform.position = defaultPosition;
		HideChangingEffect();
		if (OnFinishChangingAction != null) {
			OnFinishChangingAction.Invoke();
		}

	}

	private void ShowChangingEffect() {
		particles.Play(true);
	}
	private void HideChangingEffect() {
		particles.Stop(true);
	}
}
