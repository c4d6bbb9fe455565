/*
 * Singleton for the main camera. The instance property finds one in the scene, or builds a camera
 * object with an audio listener and initializes it. initialize sets a hand-built orthographic
 * projection with the origin at the bottom-left, in which one world unit spans pixelWidth / 7.68
 * pixels on both axes. Awake caps the frame rate at 60 and enables an fps counter object if the
 * scene has one.
 */
using UnityEngine;

public class common_script_camera : MonoBehaviour
{
	
	static private common_script_camera ms_instance = null;

	private void Awake()
	{
		Application.targetFrameRate = 60;
		instance.initialize ();

		GameObject fps_object = GameObject.Find ("fps_counter");
		if (fps_object != null)
		{
			fps_object.GetComponent<fps_counter>().enabled = true;
			fps_object.renderer.enabled = true;
		}
	}

	/// <summary>
	/// A found instance is returned as is; only a newly built one is initialized here.
	/// </summary>
	static public common_script_camera instance
	{
		get
		{
            if (ms_instance == null)
            {
                ms_instance = FindObjectOfType(typeof(common_script_camera)) as common_script_camera;
                if (ms_instance == null)
                {
                    GameObject new_game_object = new GameObject("camera");
                    new_game_object.AddComponent<Camera>();
                    new_game_object.AddComponent<AudioListener>();

                    ms_instance = new_game_object.AddComponent<common_script_camera>();
                    ms_instance.initialize();
                }
            }
            return ms_instance;
		}
	}

	public void initialize()
	{
		tag = "MainCamera";
		camera.orthographic = true;
		camera.rect = new Rect(0f, 0f, 1f, 1f);
		// On Windows players and the editor, the view shifts half a pixel left and half a pixel
		// up, since x_offset / pixelWidth is half of one pixel's clip width (2 / pixelWidth);
		// elsewhere there is no shift.
		float x_offset = Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor ? 1f : 0f;
		// Example: 768 pixels wide gives 100 pixels per unit and a view 7.68 units wide; a
		// 1024-pixel height then shows 10.24 units.
		float width = (2f / camera.pixelWidth) * (camera.pixelWidth / 7.68f);
		float height = (2f / camera.pixelHeight) * (camera.pixelWidth / 7.68f);
		// depth and z map view depths from the near to the far clip plane onto -1..1.
		float depth = -2f / (camera.farClipPlane - camera.nearClipPlane);
		float x = -(camera.pixelWidth + x_offset) / camera.pixelWidth;
		float y = -(camera.pixelHeight - x_offset) / camera.pixelHeight;
		float z = -(camera.farClipPlane + camera.nearClipPlane) / (camera.farClipPlane - camera.nearClipPlane);
		Matrix4x4 projection = default(Matrix4x4);
		projection[0, 0] = width;
		projection[0, 1] = 0f;
		projection[0, 2] = 0f;
		projection[0, 3] = x;
		projection[1, 0] = 0f;
		projection[1, 1] = height;
		projection[1, 2] = 0f;
		projection[1, 3] = y;
		projection[2, 0] = 0f;
		projection[2, 1] = 0f;
		projection[2, 2] = depth;
		projection[2, 3] = z;
		projection[3, 0] = 0f;
		projection[3, 1] = 0f;
		projection[3, 2] = 0f;
		projection[3, 3] = 1f;
		camera.projectionMatrix = projection;
	}
}
