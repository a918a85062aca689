/*
 * On a click, passes this object's sceneIndex to the scene's MainMenuHandler through SelectScene.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {

    public int sceneIndex;

    private void OnClick () {
        
        MainMenuHandler mainMenu = FindObjectOfType<MainMenuHandler>();
        mainMenu.SelectScene(sceneIndex);
    
    }

    private void Update () {
        
    }
}
