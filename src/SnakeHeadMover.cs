/*
 * Drives the snake head. Each frame it reads arrow keys or touches, snaps the rotation to one of
 * four directions, and asks the tail controller for a new piece on every turn. It then moves along
 * its local up axis at velocity units per second. Finally it casts a line to the forwardAppleCheck
 * point and tells up to three animators whether an apple lies ahead. The collision handler stops
 * it through DisableOnDeath or DisableOnWin.
 */
using UnityEngine;

public class SnakeHeadMover : MonoBehaviour
{
	public SnakeTailController tailController;
	public Transform forwardAppleCheck;
	public GameObject snakeTongue;
	public Animator animatorCamera;

	private Animator animator;
	private Animator animatorTongue;

	public float velocity = 1f;

	public void Awake()
	{
		if (tailController == null) {
			Debug.LogError("Snake Tail Controller wurde nicht zugewiesen!");
			enabled = false;
		}

		if (forwardAppleCheck == null) {
			Debug.LogError("Forward Apple Check wurde nicht zugewiesen!");
			enabled = false;
		}

		if (snakeTongue == null) {
			Debug.LogError("Snake Tongue wurde nicht zugewiesen!");
			enabled = false;
		}
		
		animator = GetComponent<Animator>();
		animatorTongue = snakeTongue.GetComponent<Animator>();
	}

	public void Start()
	{
	}
	
	public void Update()
	{
		CheckKeys();
		
		// velocity units per second auf der y - achse
		transform.Translate(velocity * Vector3.up * Time.deltaTime);

		CheckGreed();
	}
	
	public void CheckKeys()
	{
		// Angles follow the counterclockwise z rotation: 0 is up, 90 left, 180 down and 270 right.
		int currentAngle = (int)transform.rotation.eulerAngles.z;
		int newAngle = currentAngle;
		
		if(Input.GetKeyDown(KeyCode.UpArrow)) {
			newAngle = 0;
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow)) {
			newAngle = 180;
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow)) {
			newAngle = 270;
		}
		else if (Input.GetKeyDown(KeyCode.LeftArrow)) {
			newAngle = 90;
		}
		
		if (Input.touchCount > 0) {
			var touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				var position = Input.GetTouch(0).position;
				Debug.Log(string.Format("Touched: {0}", position));

				// A touch within 150 pixels of the top, bottom, right or left edge picks that
				// direction, checked in that order, so a corner touch counts as top or bottom.
				// Touch y counts up from the bottom of the screen.
				if (position.y > Screen.height - 150) {
					newAngle = 0;
				}
				else if (position.y < 150) {
					newAngle = 180;
				}
				else if (position.x > Screen.width - 150) {
					newAngle = 270;
				}
				else if(position.x < 150) {
					newAngle = 90;
				}
			}
		}
		
		// Pressing the key for the current direction changes nothing, so no tail piece is made.
		if (currentAngle != newAngle) {
			transform.rotation = Quaternion.Euler(0, 0, newAngle);
			
			tailController.CreateNewTailPart(newAngle);
		}
	}
	
	private void CheckGreed()
	{
		var headPosition = transform.position;
		var forwardPosition = forwardAppleCheck.position;
		
		// The mask limits the linecast to colliders on the "Apples" layer.
		var mask = LayerMask.GetMask("Apples");
		var hit2D = Physics2D.Linecast(headPosition, forwardPosition, mask);
		
		bool appleAhead = hit2D.collider != null;

		animator.SetBool("AppleAhead", appleAhead);
		animatorTongue.SetBool("AppleAhead", appleAhead);
		if (animatorCamera != null) {
			animatorCamera.SetBool("AppleAhead", appleAhead);
		}
	}
	
	public void DisableOnDeath()
	{
		snakeTongue.SetActive(false);
		animator.SetTrigger("SnakeDied");
		enabled = false;
	}
	
	public void DisableOnWin()
	{
		snakeTongue.SetActive(false);
		animator.SetTrigger("SnakeDone");
		enabled = false;
	}
}
