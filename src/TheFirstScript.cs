using System.Collections;
using UnityEngine;

/// <summary>
/// Start script of the TheFirst scene: counts the launch, loads the puzzle data and the ad
/// configuration, then opens the main menu.
/// </summary>
[System.Serializable]
public class TheFirstScript : MonoBehaviour {
	public PuzzleData puzzleData;
	public AdMediationLoader adMediationLoader;

	public virtual IEnumerator Start () {
		Configuration.appLaunchCounter(Configuration.appLaunchCounter() + 1);
		puzzleData.loadPuzzleDataXML();
		// Waits for the ad configuration, which may come from the server.
		yield return StartCoroutine(adMediationLoader.loadPuzzleDataXML());
		Application.LoadLevel(Scenes.MAIN_MENU);
	}
}
