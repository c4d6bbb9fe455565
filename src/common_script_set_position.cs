/*
 * Places its object once at a screen anchor. Awake maps the chosen location to a viewport point
 * (0..1 on each axis, origin bottom-left) and converts it to world space through the shared
 * camera. It adds the offsets, keeps the object's own z, and then destroys only this component.
 */
using UnityEngine;

public class common_script_set_position : MonoBehaviour
{
	public enum location
	{
		top_left,
		top_right,
		top_center,
		center_left,
		center_right,
		center_center,
		bottom_left,
		bottom_right,
		bottom_center,
	}
	
	public location m_location = location.top_left;
	
	public float m_x_offset = 0;
	public float m_y_offset = 0;
	

	void Awake()
	{
		// The projection is rebuilt before converting, so placement does not depend on whether the
		// camera's own Awake has run yet.
		common_script_camera.instance.initialize();

		Vector3 offset;

		switch (m_location)
		{
			case common_script_set_position.location.top_left:
			{
				offset = new Vector3(0f, 1f, 0f);
				break;
			}
			
			case common_script_set_position.location.top_center:
			{
				offset = new Vector3(0.5f, 1f, 0f);
				break;
			}
				
			case common_script_set_position.location.top_right:
			{
				offset = new Vector3(1f, 1f, 0f);
				break;
			}
				
			case common_script_set_position.location.bottom_left:
			{
				offset = new Vector3(0f, 0f, 0f);
				break;
			}
				
			case common_script_set_position.location.bottom_center:
			{
				offset = new Vector3(0.5f, 0f, 0f);
				break;
			}
				
			case common_script_set_position.location.bottom_right:
			{
				offset = new Vector3(1f, 0f, 0f);
				break;
			}
				
			case common_script_set_position.location.center_left:
			{
				offset = new Vector3(0f, 0.5f, 0f);
				break;
			}
				
			case common_script_set_position.location.center_center:
			{
				offset = new Vector3(0.5f, 0.5f, 0f);
				break;
			}
				
			case common_script_set_position.location.center_right:
			{
				offset = new Vector3(1f, 0.5f, 0f);
				break;
			}
				
			// Unreachable for the nine named values; any other value cast into m_location gets the
			// centre.
			default:
			{
				offset = new Vector3(0.5f, 0.5f, 0f);
				break;
			}
		}

		common_script_camera.instance.initialize();

		// Example: top_right with offsets (-0.5, 0) puts the object half a unit left of the view's
		// top-right corner.
		offset = common_script_camera.instance.camera.ViewportToWorldPoint(offset);
		transform.position = new Vector3(offset.x + m_x_offset, offset.y + m_y_offset, transform.position.z);

        Destroy(this);
	}
}
