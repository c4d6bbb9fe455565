using UnityEngine;

/// <summary>
/// Puts every material on this renderer at queue 3020 so it draws over the skrim, and remembers the
/// earlier queues so they can be put back.
/// </summary>
public class menu_maskable : MonoBehaviour
{
	private static Shader text_shader = null;

	// Set all the renderers to mask for the skrim/cover
	void Awake ()
	{
		Material[] materials = renderer.materials;

		// The array is sized once from the first material count; later calls assume the renderer
		// has the same number of materials.
		if (m_original_render_queues == null)
			m_original_render_queues = new int[materials.Length];

		for (int i = 0; i < materials.Length; ++i)
		{
			// Skipping materials already at 3020 keeps repeated calls from overwriting the saved
			// queue with 3020.
			if (materials[i].renderQueue != 3020)
				m_original_render_queues[i] = materials[i].renderQueue;

			materials[i].renderQueue = 3020;
		}

		// Do a check to see if the attached gameobject is TextMesh and see if we can apply color on it
		if (apply_shader_if_object_is_text)
		{
			if (text_shader == null)
				text_shader = Shader.Find("Custom/3d_text");

			TextMesh text_script = GetComponent<TextMesh>();
			if (text_script != null && text_shader != null)
			{
				Material text_mat = text_script.renderer.material;
				// The color is read before the shader change because that change resets it.
				Color text_original_color = text_script.color; //Keep text color first because setting shader resets it

				text_mat.shader = text_shader;
				text_mat.color = text_original_color;
			}
		}
	} // Awake()

	// Set all the renderers to mask for the skrim/cover
	public void UpdateRenderQueue ()
	{
		// Reapplies the mask, for example after materials were changed.
		Awake();
	} // UpdateRenderQueue()


	// Reset all the masking
	public void original_render_queue ()
	{
		// Requires Awake to have run first, otherwise m_original_render_queues is null.
		Material[] materials = renderer.materials;
		
		for (int i = 0; i < materials.Length; ++i)
		{
			materials[i].renderQueue = m_original_render_queues[i];
		}
	} // original_render_queue()

	// Keep material's original renderqueues with array index relativity
	private int[] m_original_render_queues = null;

	// A variable to keep track if the attached gameobject is TextMesh
	// If it's true, when awake method is invoked, it checks whether it's TextMesh or not and if it is,
	// it applies a shader on it
	public bool apply_shader_if_object_is_text = false;
} // class
