/*
 * Handlers for the menu buttons, plus Escape to pause. Pausing sets timeScale to 0, unlocks the
 * cursor and disables the FirstPersonController on this same object, and Resume reverses all
 * three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
public class PauseMenu : MonoBehaviour {

	public  GameObject SettingsCanvas , PauseMenuu, MainMenu;

	public void NewGame()
	{
		SceneManager.LoadScene ("World");
	}

	public void Resume()
	{
		Screen.lockCursor = true;
		PauseMenuu.SetActive (false);
		Time.timeScale = 1;
        GetComponent<FirstPersonController>().enabled = true;
    }

	public void BackToMenu()
	{
		SceneManager.LoadScene ("Menu");
	}

	/// <summary>
	/// Settings and MenuFromSettings swap the two canvases, so only one of them shows.
	/// </summary>
	public void Settings()
	{
		SettingsCanvas.SetActive (true);
		MainMenu.SetActive (false);
	}

	public void MenuFromSettings()
	{
		SettingsCanvas.SetActive (false);
		MainMenu.SetActive (true);
	}

	public void Exitt()
	{
		Application.Quit ();
	}

	public void lowgraph()
	{
		// The graphics buttons pick quality levels 0, 1 and 2. The true argument also applies
		// expensive changes such as anti-aliasing.
		QualitySettings.SetQualityLevel (0, true);
	}

	public void mediumgraph()
	{
		QualitySettings.SetQualityLevel(1,true);
	}

	public void highgraph()
	{
		QualitySettings.SetQualityLevel (2, true);
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Screen.lockCursor = false;
			PauseMenuu.SetActive (true);
			Time.timeScale = 0;
            GetComponent<FirstPersonController>().enabled = false;
        }
	}
}
