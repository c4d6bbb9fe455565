/*
 * Each frame in which both of two touches move, scales this object's x and y by a fixed step,
 * shrinking on a pinch and growing on a spread, within the min and max scale.
 */
using UnityEngine;

public class zoom_with_pinch : MonoBehaviour {

	private Vector3 curDist;
	private Vector3 prevDist;
	private float touchDelta;
	private float speedTouch0;
	private float speedTouch1;
	public float zoom_speed = 0.02f; //for pinch
	public float min_scale = 0.2f; //for pinch
	public float max_scale = 1f; //for pinch
	private float varianceInDistances = 0.2f; //for pinch
	private float minPinchSpeed = 0.5f; //for pinch
	
	void Update () {
	// If there are two touches on the device...
	if (Input.touchCount == 2)
	{
		if(Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			if(Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
				prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition)) - ((Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition));
				// Change in finger separation since the last frame: fingers now 100 pixels apart
				// that were 102 give -2, and -2 + 0.2 <= 1 shrinks. A change of 1 gives 1.2, which
				// is above 1 and grows.
				touchDelta = curDist.magnitude - prevDist.magnitude;
				 // Speeds are in pixels per second, and both must exceed 0.5 before any scaling
				 // happens.
				 speedTouch0 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
		         speedTouch1 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;
				// Only x is compared, before the step is applied, so a scale of 0.21 can drop to
				// 0.19.
				if ((transform.localScale.x > min_scale) && (touchDelta + varianceInDistances <= 1) && (speedTouch0 > minPinchSpeed) && (speedTouch1 > minPinchSpeed))
				{
					transform.localScale -= new Vector3( zoom_speed, zoom_speed, 0 );	
				}
				else if ((transform.localScale.x < max_scale) && (touchDelta + varianceInDistances > 1) && (speedTouch0 > minPinchSpeed) && (speedTouch1 > minPinchSpeed))
				{
					transform.localScale += new Vector3( zoom_speed, zoom_speed, 0 );
				}
			}
		}
	}
}
}
