/*
 * Picks one of five child sprites for a tail piece by activating only the one that matches the
 * requested part. It remembers that part so the tail controller can ask whether the piece is short
 * or a curve. Until the first call, activePart holds the enum's first value, SnakeTail.
 */
using UnityEngine;

public class SnakeTailSpriteSelector : MonoBehaviour
{
	public GameObject snakeTailSprite;
	public GameObject snakeTailShortSprite;
	public GameObject snakeCurveLeftSprite;
	public GameObject snakeCurveRightSprite;
	public GameObject snakeTailEndSprite;

	private SnakeTailPart activePart;
	
	public void ShowSnakeTailPart(SnakeTailPart part)
	{
		snakeTailSprite.SetActive(part == SnakeTailPart.SnakeTail);
		snakeTailShortSprite.SetActive(part == SnakeTailPart.SnakeTailShort);
		snakeCurveLeftSprite.SetActive(part == SnakeTailPart.SnakeCurveLeft);
		snakeCurveRightSprite.SetActive(part == SnakeTailPart.SnakeCurveRight);
		snakeTailEndSprite.SetActive(part == SnakeTailPart.SnakeTailEnd);

		activePart = part;
	}

	public bool IsCurve
	{
		get
		{
			return (activePart == SnakeTailPart.SnakeCurveLeft ||
			        activePart == SnakeTailPart.SnakeCurveRight);
		}
	}

	public bool IsShort
	{
		get { return activePart == SnakeTailPart.SnakeTailShort; }
	}

	public void DisableOnDeath()
	{
		// Only the tail-end sprite's Animator receives the death trigger.
		var tailAnimator = snakeTailEndSprite.GetComponent<Animator>();
		tailAnimator.SetTrigger("SnakeDied");
	}
}
