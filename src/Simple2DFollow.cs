/*
 * Each frame, moves this object a fraction of the way toward the target on x and y separately and
 * leaves z unchanged. LateUpdate sees the target after its Update has moved it.
 */
using UnityEngine;

public class Simple2DFollow : MonoBehaviour
{
	public Transform objectToFollow;
	public float followSpeedX = 1.0f;
	public float followSpeedY = 1.0f;
	
	public void LateUpdate()
	{
		var targetPosition = objectToFollow.position;
		var currentCamPosition = transform.position;	
		
		// Lerp clamps t to 1. With deltaTime 0.02 and speed 1, the gap shrinks by 2% per frame.
		currentCamPosition.x = Mathf.Lerp(currentCamPosition.x, targetPosition.x, Time.deltaTime * followSpeedX);
		currentCamPosition.y = Mathf.Lerp(currentCamPosition.y, targetPosition.y, Time.deltaTime * followSpeedY);
		
		transform.position = currentCamPosition;
	}
}
