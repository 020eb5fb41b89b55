/*
 * On Start, logs a message and begins loading the level Scenes.THE_FIRST asynchronously.
 */
using UnityEngine;

[System.Serializable]
public class ZeroScript : MonoBehaviour {
    public virtual void Start () {
        print ("ZERO START!!!");
        Application.LoadLevelAsync(Scenes.THE_FIRST);
    }
}
