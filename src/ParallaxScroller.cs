/*
 * Each frame, shifts every listed layer by its scrollFactor times the camera's movement since the
 * previous frame, so layers with different factors appear at different depths.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ScrollLayer
{
	public Transform layerRoot;
	public float scrollFactor = 1.0f;
}

public class ParallaxScroller : MonoBehaviour
{
	public Camera movingCam;
	public List<ScrollLayer> scrollLayers = new List<ScrollLayer>();
	
	private Vector2 lastCameraPosition;

	public void Awake()
	{
		if (movingCam == null) {
			movingCam = GetComponent<Camera>();
		}
		if (movingCam == null) {
			movingCam = Camera.main;
		}
	}
	
	public void Start()
	{
		lastCameraPosition = movingCam.transform.position;
	}
	
	public void Update()
	{
		// delta is the old position minus the new one, so subtracting it moves a layer along with
		// the camera. If the camera moves +2 in x, factor 0.5 moves the layer +1 and factor 0
		// leaves it fixed.
		var delta = lastCameraPosition - (Vector2)movingCam.transform.position;
		
		foreach (ScrollLayer layer in scrollLayers) {
			layer.layerRoot.position -= layer.scrollFactor * (Vector3)delta;
		}
		
		lastCameraPosition = movingCam.transform.position;
	}
}
