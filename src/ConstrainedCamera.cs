/*
 * Each frame after updates, eases this object toward the target plus offset, clamping each axis
 * into the min–max box.
 */
using UnityEngine;

public class ConstrainedCamera : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;
	public Vector3 min, max; 
	public float smoothing = 5;
	
	void Start ()
	{
	
	}

	void LateUpdate ()
	{
		Vector3 pos = target.position + offset; 
		pos.x = Mathf.Clamp(pos.x, min.x, max.x); 
		pos.y = Mathf.Clamp(pos.y, min.y, max.y); 
		pos.z = Mathf.Clamp(pos.z, min.z, max.z); 
		// The step is smoothing times frame time, e.g. 5 × 0.02 s = 0.1, covering a tenth of the
		// remaining distance per frame.
		transform.position = Vector3.Lerp(transform.position, pos, smoothing * Time.deltaTime);

	}
}
