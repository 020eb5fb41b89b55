/*
 * Keeps the global volume and the on/off icons matched to the sound setting in Configuration. Both
 * icons are registered against the HudCam camera, so clicking either one runs onIconClick.
 */
using UnityEngine;

[System.Serializable]
public class SoundOnOff : MonoBehaviour {
	public GameObject soundOn;
	public GameObject soundOff;

	public virtual void Awake() {
		AudioListener.volume = Configuration.soundIsOn() ? 1 : 0;
		updateIcons();
		InteractionUtils.addObject(soundOn, "onIconClick", gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(soundOff, "onIconClick", gameObject, Utils.getCamera("HudCam"));

	}

	private void onIconClick() {
		// The setting flips first, so the volume and icons below read the new value.
		Configuration.soundIsOn(!Configuration.soundIsOn());
		AudioListener.volume = Configuration.soundIsOn() ? 1 : 0;		
        updateIcons();
    	// With volume already set to 0 when sound is turned off, this click sound is heard only
    	// when turning sound on.
    	audio.Play();
	}

	private void updateIcons() {
		if (Configuration.soundIsOn()) {
			soundOn.SetActive(true);
			soundOff.SetActive(false);				
		} else {
			soundOn.SetActive(false);
			soundOff.SetActive(true);				
		}
	}

	public virtual void OnDestroy() {
		InteractionUtils.removeObject(soundOn);
		InteractionUtils.removeObject(soundOff);
	}

}
