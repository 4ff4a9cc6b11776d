/*
 * Lays the snake's body as a queue of pieces, with the oldest at the front. A piece is placed at
 * the head's grid-rounded position whenever the head turns or has moved partCreationDistance. Each
 * piece shows as short, straight, a left or right curve, or the tail end. Pieces beyond
 * currentTailLength are dequeued and destroyed, and eating an apple raises that limit. Collision
 * between the head and the newest piece is switched off. It is switched back on for a non-curve
 * piece once a later piece lands elsewhere, so the collision handler can treat older pieces as the
 * snake running into itself.
 */
using System.Collections.Generic;
using UnityEngine;

public enum SnakeTailPart
{
	SnakeTail,
	SnakeTailShort,
	SnakeCurveLeft,
	SnakeCurveRight,
	SnakeTailEnd
}

public class SnakeTailController : MonoBehaviour
{
	public Transform snakeHead;
	public SnakeTailSpriteSelector snakeTailPart;
	public Transform snakeTailParts;
	public SnakeHeadMover mover;

	public float partCreationDistance = 1;
	public int initialTailLength = 10;
	public int tailLengthPerApple = 5;
	
	private int currentTailLength;
	private Vector3 lastPosition = Vector2.zero;
	private SnakeTailSpriteSelector lastPiece;
	private int currentAngle;
	private Queue<SnakeTailSpriteSelector> snakeTail = new Queue<SnakeTailSpriteSelector>();
	private int counter;

	public void Awake()
	{
		if (snakeHead == null) {
			Debug.LogError("Snake Head wurde nicht zugewiesen!");
			enabled = false;
		}
		if (mover == null) {
			Debug.LogError("Mover wurde nicht zugewiesen!");
			enabled = false;
		}
		if (snakeTailPart == null) {
			Debug.LogError("Snake Tail Part wurde nicht zugewiesen!");
			enabled = false;
		}
		if (snakeTailParts == null) {
			Debug.LogError("Snake Tail Parts wurde nicht zugewiesen!");
			enabled = false;
		}
	}
	
	public void Start()
	{
		currentTailLength = initialTailLength;
		lastPosition = transform.position;
	}
	
	public void Update()
	{
		float distance = Vector3.Distance(lastPosition, transform.position);
		
		// A new piece starts short and becomes a full straight piece once the head is half a step
		// past it, 0.5 units with the default distance of 1. Curves and the tail end are not short
		// and stay as they are.
		if (lastPiece != null && lastPiece.IsShort && distance >= (partCreationDistance / 2)) {
			lastPiece.ShowSnakeTailPart(SnakeTailPart.SnakeTail);
		}
		
		if (distance >= partCreationDistance) {
			CreateNewTailPart(currentAngle);
		}
	}

	public void CreateNewTailPart(int newAngle)
	{
		// wenn der winkel sich nicht geändert hat dann die position auch nicht ändern
		bool anglesChanged = currentAngle != newAngle;

		var snakeHeadPos = snakeHead.position;
		// Rounding snaps pieces to whole units. On a turn the head is also moved to that point, so
		// its new path runs along the grid.
		snakeHeadPos.x = Mathf.RoundToInt(snakeHeadPos.x);
		snakeHeadPos.y = Mathf.RoundToInt(snakeHeadPos.y);

		// If the head rounds to the same cell as the last piece, that piece is reused rather than
		// stacking a new one on top of it.
		bool positionIdentical = lastPiece != null && (int)lastPosition.x == (int)snakeHeadPos.x && (int)lastPosition.y == (int)snakeHeadPos.y;
		lastPosition = snakeHeadPos;

		if (anglesChanged) {
			snakeHead.position = lastPosition;
		}
		
		// letztes Teil zus schlange hinzufügen
		if (!positionIdentical && lastPiece != null && !lastPiece.IsCurve) {
			Physics2D.IgnoreCollision(GetComponent<Collider2D>(), lastPiece.GetComponent<Collider2D>(), false);
		}
		
		SnakeTailSpriteSelector newPiece = null;

		// nur wenn keine positionsänderung, dann müssen keine Teile erzeugt oder umgewandelt werden
		if (positionIdentical) {
			// da die position nicht geändert wird einfach updaten
			newPiece = lastPiece;
		}
		else {
			newPiece = (SnakeTailSpriteSelector)Instantiate(snakeTailPart, lastPosition, snakeHead.rotation);
			newPiece.name = string.Format("Schlangenschwanz.{0}", counter++);
			newPiece.transform.parent = snakeTailParts;
			snakeTail.Enqueue(newPiece);

			newPiece.ShowSnakeTailPart(SnakeTailPart.SnakeTailShort);
		}
		
		if (anglesChanged) {
			// A larger angle means a counterclockwise, that is left, turn, as from 0 to 90. The
			// two wrap-around cases between 0 and 270 would compare the wrong way, so they are set
			// explicitly.
			var tailPartType = newAngle > currentAngle ? SnakeTailPart.SnakeCurveLeft : SnakeTailPart.SnakeCurveRight;

			if (newAngle == 0 && currentAngle == 270) {
				tailPartType = SnakeTailPart.SnakeCurveLeft;
			}
			if (newAngle == 270 && currentAngle == 0) {
				tailPartType = SnakeTailPart.SnakeCurveRight;
			}

			if (positionIdentical) {
				// nur wenn die Position identisch ist, dann muss die letzte Einheit ausgetauscht
				// und in die neue Richtung gedreht werden
				lastPiece.ShowSnakeTailPart(tailPartType);
				lastPiece.transform.rotation = Quaternion.Euler(0, 0, newAngle);
			}
			else {
				// wenn die letzte nicht identisch ist, dann muss die neue Einheit das korrekte Aussehen haben
				newPiece.ShowSnakeTailPart(tailPartType);
			}
		}
		
		lastPiece = newPiece;
		
		Physics2D.IgnoreCollision(GetComponent<Collider2D>(), lastPiece.GetComponent<Collider2D>());
		
		// wenn der Schwanz länger ist als gewollt, dann muss etwas gelöscht werden
		if (snakeTail.Count > currentTailLength) {
			var partToRemove = snakeTail.Dequeue();
			Destroy(partToRemove.gameObject);

			ActivateSnakeTailEnd();
		}
		
		// A single piece is both the newest and the oldest, so it shows as the tail end.
		if (snakeTail.Count == 1) {
			ActivateSnakeTailEnd();
		}
		
		currentAngle = newAngle;
	}
	
	private void ActivateSnakeTailEnd()
	{
		var snakeTailEnd = snakeTail.Peek();
		
		if (snakeTailEnd != null) {
			snakeTailEnd.ShowSnakeTailPart(SnakeTailPart.SnakeTailEnd);
		}
	}

	public void EatOneApple()
	{
		currentTailLength += tailLengthPerApple;
	}

	public void DisableOnDeath()
	{
		var tail = snakeTail.Peek();
		
		if(tail != null) {
			tail.DisableOnDeath();
		}
		
		enabled = false;
	}
	
	public void DisableOnWin()
	{
		enabled = false;
	}
}
