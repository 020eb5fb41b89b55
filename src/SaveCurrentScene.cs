/*
 * On Start, stores the inspector-chosen scene's name, via Scenes.getScene, as Configuration's last
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveCurrentScene : MonoBehaviour
{
    public ScenesList currentScene;

    string scene;

	public virtual void Start()
    {
        scene = Scenes.getScene(currentScene);
        Configuration.lastScene(scene);
    }
}
