/*
 * Draws one text label whose content depends on the game mode. While playing, it shows the elapsed
 * time and the number of apples eaten; in the other modes it shows a fixed level-up or game-over
 * message. Other code sets the mode through the public currentGameMode field. Start stores the
 * child count of the object named "Apples", and each frame compares it with the children still
 * present.
 */
using UnityEngine;

public enum GameMode
{
	Playing,
	GameOver,
	LevelUp
}

public class GameGUI : MonoBehaviour
{
	public GameMode currentGameMode;
	public Rect applesPosition = new Rect(40, 100, 300, 40);
	public string applesText = "Nach {0:00} Sekunden {1} von {2} Aepfeln verspeist";
	public Rect levelUpPosition = new Rect(40, 100, 300, 40);
	public string levelUpText = "Yeah - du kommst in den naechsten Level!!!";
	public Rect gameOverPosition = new Rect(40, 40, 300, 40);
	public string gameOverText = "Game Over!!!";
	public GUISkin skin;
	
	private int appleCount;
	private Transform apples;
	private string playingHUDCache;
	private float timeStamp;
	
	public void Start()
	{
		currentGameMode = GameMode.Playing;
		apples = GameObject.Find("Apples").transform;
		
		if (apples == null) {
			Debug.LogWarning("Konnte keine Aepfel finden!");
		}
		else {
			appleCount = apples.childCount;
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = skin;
		
		switch (currentGameMode) {
		case GameMode.Playing:
			RenderPlayingHUD();
			break;
		case GameMode.LevelUp:
			RenderLevelUp();
			break;
		case GameMode.GameOver:
			RenderGameOver();
			break;
		}
	}

	private void RenderPlayingHUD()
	{
		// The eaten count is the starting child count minus the children left: 10 at start with 7
		// left shows 3 of 10. {0:00} pads the seconds since level load to two digits.
		if (playingHUDCache == null || timeStamp + 1 > Time.time) {
			playingHUDCache = string.Format(applesText, Time.timeSinceLevelLoad, appleCount - apples.childCount, appleCount);
			timeStamp = Time.time;
		}

		GUI.Label(applesPosition, playingHUDCache);
	}
	
	private void RenderLevelUp()
	{
		GUI.Label(levelUpPosition, levelUpText);
	}
		
	private void RenderGameOver()
	{
		GUI.Label(gameOverPosition, gameOverText);
	}
}
