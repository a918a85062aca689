using UnityEngine;

public class MainMenuHandler : MonoBehaviour {

    /// <summary>
    /// Loads the scene with this build index, as GameplayHandler.MainMenu does.
    /// </summary>
    public void SelectScene (int sceneIndex) {

        Application.LoadLevel(sceneIndex);

    }
}
