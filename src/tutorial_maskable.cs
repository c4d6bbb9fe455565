/*
 * Moves each material of this renderer to render queue 3030 and remembers the earlier queues, so
 * the object can be drawn at a tutorial layer and later restored. Text objects can also be given a
 * shared custom shader that keeps their colour.
 */
using UnityEngine;

public class tutorial_maskable : MonoBehaviour {
	
	public bool apply_shader_if_object_is_text;
	private int[] m_original_render_queues;

	/// <summary>
	/// Shared by every instance and looked up by name only on the first Awake that finds it null.
	/// </summary>
	private static Shader text_shader = null;

	void Awake ()
	{
		Material[] materials = renderer.materials;
		if(m_original_render_queues == null)
		{
			m_original_render_queues = new int[materials.Length];
		}

		for(int i = 0; i < materials.Length; i++)
		{
			// A material already at 3030 keeps its stored value, so calling UpdateRenderQueue
			// again does not overwrite the remembered queue with 3030.
			if(materials[i].renderQueue != 3030)
			{
				m_original_render_queues[i] = materials[i].renderQueue;
			}
			materials[i].renderQueue = 3030;
		}

		if(text_shader == null)
		{
			text_shader = Shader.Find("Custom/3d_text");
		}

		if(apply_shader_if_object_is_text)
		{
			TextMesh text_mesh = GetComponent<TextMesh>();
			Material text_material = text_mesh.renderer.material;
			Color text_color = text_mesh.color;
			text_material.shader = text_shader;
			text_material.color = text_color;
		}
	}

	public void UpdateRenderQueue()
	{
		Awake ();
	}
	
	public void original_render_queue()
	{
		Material[] materials = renderer.materials;
		for(int i = 0; i < materials.Length; i++)
		{
			// Indexes the stored queues by the same positions as in Awake, so it expects the same
			// material count.
			materials[i].renderQueue = m_original_render_queues[i];
		}
	}
}
