/*
 * Shows a short-lived achievement banner in front of the camera: a TextMesh label, one of the
 * sprite graphics in m_text_graphics, or both. Awake sets the default banner text and hides the
 * object. init sets the text, graphic and start time and shows it. Update then grows, fades and
 * shrinks the banner over real time, and finish hides it again, so each display needs its own init
 * call.
 */
using UnityEngine;

public class achievement_text_script : MonoBehaviour
{
	public enum text_graphics
	{
		BOUNCE,
		GREAT,
		PERFECT,
		RESTORE,
		STICKY,
		SLOW,
		UNLOCKED,
		BRICKEL,
		NUM
	}

	/// <summary>
	/// Indexed by text_graphics values, so entries must follow the enum order from BOUNCE to
	/// BRICKEL, and each needs a SpriteRenderer.
	/// </summary>
	public GameObject[] m_text_graphics;

	private float m_time_start;

	private float m_current_time;

	private achievement_text_script.text_graphics m_display_graphic;

	private float m_transparency_value;

	private int m_counter = 10;

	private bool m_in_position;

	private TextMesh m_achievement_text;

	private Vector3 m_text_shrink_value = new Vector3(0.01f, 0.01f, 0f);

	private void Awake()
	{
		this.m_achievement_text = base.GetComponent<TextMesh>();
		this.m_achievement_text.anchor = TextAnchor.MiddleCenter;
		this.m_achievement_text.text = game_manager.locale.BANNER_TEXT;
		this.enabled = false;
		base.gameObject.SetActive(false);
	}

	public void init(string display_text = null, achievement_text_script.text_graphics display_graphic = achievement_text_script.text_graphics.NUM)
	{
		// Placed and parented to the camera only on the first call, at the horizontal centre and
		// 70% up the viewport. Later banners reuse that spot and follow the camera.
		if (!this.m_in_position)
		{
			Vector3 worldPoint = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0f));
			worldPoint.z = 2f;
			base.transform.position = worldPoint;
			base.transform.parent = common_script_camera.instance.transform;
			this.m_in_position = true;
		}
		base.renderer.material.color = Color.white;
		base.transform.localScale = new Vector3(0.005f, 0.005f, 0f);
		this.m_counter = 10;
		this.m_time_start = Time.realtimeSinceStartup;
		if (display_text != null)
		{
			this.m_achievement_text.text = display_text;
		}
		else if (display_graphic == achievement_text_script.text_graphics.NUM)
		{
			// With neither text nor graphic given, the banner falls back to the GREAT graphic with
			// no text. Text passed with the default NUM shows the text alone with every graphic
			// hidden.
			display_graphic = achievement_text_script.text_graphics.GREAT;
			this.m_achievement_text.text = string.Empty;
		}
		else
		{
			this.m_achievement_text.text = string.Empty;
		}
		this.m_display_graphic = display_graphic;
		if (display_graphic != achievement_text_script.text_graphics.NUM)
		{
			foreach (GameObject text_graphic in this.m_text_graphics)
			{
				text_graphic.GetComponent<SpriteRenderer>().enabled = false;
			}
			this.m_text_graphics[(int)this.m_display_graphic].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			this.m_text_graphics[(int)this.m_display_graphic].GetComponent<SpriteRenderer>().enabled = true;
			// The UNLOCKED graphic is shown together with the BRICKEL graphic.
			if (display_graphic == achievement_text_script.text_graphics.UNLOCKED)
			{
				this.m_text_graphics[(int)achievement_text_script.text_graphics.BRICKEL].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
				this.m_text_graphics[(int)achievement_text_script.text_graphics.BRICKEL].GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		else
		{
			foreach (GameObject text_graphic in this.m_text_graphics)
			{
				text_graphic.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
		this.enabled = true;
		base.gameObject.SetActive(true);
		// Text alone (NUM) has no graphic, so no graphic's particles play.
		if (this.m_display_graphic != achievement_text_script.text_graphics.NUM)
		{
			this.m_text_graphics[(int)this.m_display_graphic].GetComponentInChildren<ParticleSystem>().Play();
		}
	}

	private void Update()
	{
		// Phases are timed in real time, so they advance even when Time.timeScale is zero. The
		// scale steps below use Time.deltaTime, so they stop changing then.
		this.m_current_time = Time.realtimeSinceStartup - this.m_time_start;
		if (this.m_current_time < 1f)
		{
			if (base.transform.localScale.x < 0.01f)
			{
				// Grows by 0.025 per second on x and y, so from 0.005 it reaches 0.01 in about 0.2
				// s and then stops. Between 1 and 1.5 s nothing changes.
				base.transform.localScale += this.m_text_shrink_value * Time.deltaTime * 2.5f;
			}
		}
		else if (this.m_current_time > 1.5 && this.m_current_time <= 2.5)
		{
			// Alpha drops per frame, not per second: 0.5 on the first fading frame, 0.45 on the
			// next, reaching 0 on the eleventh and falling further while frames remain in the
			// window.
			this.m_transparency_value = this.m_counter * 0.05f;
			base.transform.localScale -= this.m_text_shrink_value * Time.deltaTime * 2.5f;
			base.renderer.material.color = new Color(1f, 1f, 1f, this.m_transparency_value);
			if (this.m_display_graphic != achievement_text_script.text_graphics.NUM)
			{
				this.m_text_graphics[(int)this.m_display_graphic].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, this.m_transparency_value);
				if (this.m_display_graphic == achievement_text_script.text_graphics.UNLOCKED)
				{
					this.m_text_graphics[(int)achievement_text_script.text_graphics.BRICKEL].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, this.m_transparency_value);
				}
			}
			this.m_counter--;
		}
		else if (this.m_current_time > 2.0)
		{
			// Times in (2.0, 2.5] are taken by the fade branch, so hiding happens on the first
			// frame past 2.5 s.
			this.finish();
		}
	}

	private void finish()
	{
		base.gameObject.SetActive(false);
		this.enabled = false;
	}
}
