/*
 * Turns trigger contacts of the snake head into game outcomes, chosen by the other collider's tag.
 * Running into a wall or the snake's own body ends the game. Eating an apple grows the tail, and
 * once the last apple is gone it starts the level change. Both endings stop the head mover, the
 * tail controller and the camera follow, and switch the optional GameGUI to the matching mode. A
 * coroutine then waits a set time before loading the next scene.
 */
using System.Collections;
using UnityEngine;

public class SnakeCollisions : MonoBehaviour
{
	public Transform apples;

	public AudioSource eatApple;
	public AudioSource playerWon;
	public AudioSource gameOver;

	public float delaySecondsGameOver = 3f;
	public float delaySecondsLevelUp = 2f;
	public string nextLevel = "Level-01";

	private GameGUI gameGUI;

	public void Awake()
	{
		// Without the apples container the win check in AteApple cannot work, so the component
		// switches itself off.
		if (apples == null) {
			Debug.LogError("Apples wurde nicht zugewiesen!");
			enabled = false;
		}
		
		gameGUI = (GameGUI)FindObjectOfType(typeof(GameGUI));

		if (gameGUI == null) {
			Debug.LogWarning("Diese Szene enthält keine GameGUI - daher werden keine Spielzustaende dargestellt");
		}
	}

	public void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log("Collision detected");
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		// "Player" marks the snake's own tail pieces. The tail controller switches off collision
		// with the piece it has just laid, so the head does not hit that piece at once.
		switch(other.tag) {
			case "Level":
				RanIntoWall();
				break;
			case "Player":
				RanIntoSelf();
				break;
			case "Apple":
				AteApple(other.gameObject);
				break;
			default:
				break;
		}
	}


	private void RanIntoWall()
	{
		Debug.Log("Der Spieler ist in eine Wand gelaufen - GAME OVER");
		
		PlaySound(gameOver);
		StartCoroutine(HandleGameOver());
	}

	private void RanIntoSelf()
	{
		Debug.Log("Der Spieler ist in sich selbst gelaufen - GAME OVER");
		
		PlaySound(gameOver);
		StartCoroutine(HandleGameOver());
	}
	
	private IEnumerator HandleGameOver()
	{
		DeactivateSnakeDeath();
		
		if(gameGUI != null) {
			gameGUI.currentGameMode = GameMode.GameOver;
		}

		yield return new WaitForSeconds(delaySecondsGameOver);
		Application.LoadLevel("MainMenu");
	}

	private void AteApple(GameObject apple)
	{
		// Destroy takes effect only at the end of the frame, so the eaten apple still counts as a
		// child here. That is why the message subtracts one, and why childCount == 1 below means
		// it was the last apple.
		Debug.Log(string.Format("Der Spieler hat einen Apfel gegessen und wird jetzt laenger, noch {0} Aepfel!", apples.childCount - 1));

		PlaySound(eatApple);
		
		var tailController = GetComponent<SnakeTailController>();
		tailController.EatOneApple();
		
		Destroy(apple);
		
		if (apples.childCount == 1) {
			Debug.Log("GEWONNEN - auf in den naechsten Level!!!");
		
			StartCoroutine(HandleGameLevelUp());
		}
	}

	private IEnumerator HandleGameLevelUp()
	{
		DeactivateSnakeWon();

		PlaySound(playerWon);
		
		if(gameGUI != null) {
			gameGUI.currentGameMode = GameMode.LevelUp;
		}

		yield return new WaitForSeconds(delaySecondsLevelUp);
		Application.LoadLevel(nextLevel);
	}
	
	private void DeactivateSnakeDeath()
	{
		var headMover = GetComponent<SnakeHeadMover>();
		headMover.DisableOnDeath();
		
		var tailController = GetComponent<SnakeTailController>();
		tailController.DisableOnDeath();
		
		FindObjectOfType<Simple2DFollow>().enabled = false;
	}
	
	private void DeactivateSnakeWon()
	{
		var headMover = GetComponent<SnakeHeadMover>();
		headMover.DisableOnWin();
		
		var tailController = GetComponent<SnakeTailController>();
		tailController.DisableOnWin();
		
		FindObjectOfType<Simple2DFollow>().enabled = false;
	}

	private void PlaySound(AudioSource audioSource)
	{
		if (audioSource != null) {
			audioSource.Play();
		}
	}
}
