/*
 * Hides a sprite at start and parents it to the shared camera; callers toggle it with enable and
 * set its depth, -0.3 by default.
 */
using UnityEngine;

public class skrim : MonoBehaviour 
{
	SpriteRenderer m_skrim_renderer;

	void Start()
	{
		transform.position = new Vector3( 0, 0, -1 );
		m_skrim_renderer = GetComponent<SpriteRenderer>();
		m_skrim_renderer.enabled = false;
		// Parenting after placement keeps the world position set above, then the sprite follows
		// the camera.
		transform.parent = common_script_camera.instance.transform;
	}

	public void enable( bool turn_on )
	{
		m_skrim_renderer.enabled = turn_on;
	}

	public void set_z_position( float new_z_position )
	{
		this.transform.position = new Vector3( transform.position.x, transform.position.y, new_z_position );
	}

	public void set_default_z_position()
	{
		this.transform.position = new Vector3( transform.position.x, transform.position.y, -0.3f );
	}
}
