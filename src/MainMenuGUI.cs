/*
 * Immediate-mode main menu with a start button that loads the scene "Level-01" and a quit button.
 * ExecuteInEditMode makes the buttons draw in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MainMenuGUI : MonoBehaviour
{
	public Rect startButtonPosition = new Rect(40, 40, 300, 40);
	public string startButtonText = "Spiel starten";
	public Rect quitButtonPosition = new Rect(40, 100, 300, 40);
	public string quitButtonText = "Spiel beenden";

	public GUISkin skin;
	
	public void OnGUI()
	{
		GUI.skin = skin;
		
		if (GUI.Button(startButtonPosition, startButtonText)) {
			Application.LoadLevel("Level-01");
		}

		// On web or mobile platforms the short-circuit skips GUI.Button, so the quit button is
		// neither drawn nor clickable there.
		if (!IsWebPlayer && !IsMobileDevice && GUI.Button(quitButtonPosition, quitButtonText)) {
			Application.Quit();
		}
	}
	
	public bool IsWebPlayer
	{
		get { return Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer; }
	}
	
	public bool IsMobileDevice
	{
		get { return Application.isMobilePlatform; }
	}
}
