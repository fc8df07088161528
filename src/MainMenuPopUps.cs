/*
 * Backs main-menu buttons that open and close four pop-ups. Each Open method shows its own pop-up
 * and hides the other three, so at most one is visible after any Open call. Each Close method
 * hides only its own pop-up. QuitGame and StartNewGame pass straight to Application.Quit and
 * StaticManager.NewGame.
 */
using UnityEngine;

public class MainMenuPopUps : MonoBehaviour
{
    public GameObject quitPopUp;
    public GameObject newGamePopUp;
    public GameObject continuePopUp;
    public GameObject creditsPopUp;

    //popups open and close methods for when the buttons are used or when the close buttons inside the popup are used
    public void OpenQuitPopUp()
    {
        quitPopUp.gameObject.SetActive(true);
        newGamePopUp.gameObject.SetActive(false);
        continuePopUp.gameObject.SetActive(false);
        creditsPopUp.gameObject.SetActive(false);
    }

    public void CloseQuitPopUp()
    {
        quitPopUp.gameObject.SetActive(false);
    }

    public void QuitGame()
    {
        // Application.Quit has no effect when the game runs inside the Unity editor.
        Application.Quit();
    }

    public void OpenNewGamePopUp()
    {
        newGamePopUp.gameObject.SetActive(true);
        quitPopUp.gameObject.SetActive(false);
        continuePopUp.gameObject.SetActive(false);
        creditsPopUp.gameObject.SetActive(false);
    }

    public void CloseNewGamePopUp()
    {
        newGamePopUp.gameObject.SetActive(false);
    }

    public void StartNewGame()
    {
        StaticManager.Instance.NewGame();
    }

    public void OpenContinuePopUp()
    {
        continuePopUp.gameObject.SetActive(true);
        quitPopUp.gameObject.SetActive(false);
        newGamePopUp.gameObject.SetActive(false);
        creditsPopUp.gameObject.SetActive(false);
    }

    public void CloseContinuePopUp()
    {
        continuePopUp.gameObject.SetActive(false);
    }

    public void OpenCreditsPopUp()
    {
        creditsPopUp.gameObject.SetActive(true);
        quitPopUp.gameObject.SetActive(false);
        newGamePopUp.gameObject.SetActive(false);
        continuePopUp.gameObject.SetActive(false);
    }

    public void CloseCreditsPopUp()
    {
        creditsPopUp.gameObject.SetActive(false);
    }
}
