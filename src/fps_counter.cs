using UnityEngine;
using System.Xml.Serialization;

public class fps_counter : MonoBehaviour 
{  
	
	float updateInterval = 0.5f;
	
	float accum; // FPS accumulated over the interval
	int frames; // Frames drawn over the interval
	int frame_counter = 0; // counts intervals with a positive fps
	float timeleft; // Left time for current interval
	TextMesh fpstext;
	
	float frames_avrage = 0.0f;

	public	fps_counter()
	{
	}
	
	void Start()
	{			
		fpstext = GetComponent<TextMesh>();
		
		if( !fpstext)
		{
			Debug.Log("UtilityFramesPerSecond needs a text mesh component!");
			enabled = false;
			return;
		}
		
		fpstext.anchor = TextAnchor.UpperLeft;
		
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate scaled by timeScale, so a paused game (timeScale
		// 0) contributes 0 and is left out of the average below.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0  )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;			
			
			// Only positive readings enter the running average; frame_counter stays 0 until one
			// does, so the average shows NaN before that.
			if(fps > 0)
			{
				frames_avrage += fps;
				frame_counter++;
			}
			
			fpstext.text = string.Format ("{0:F2} FPS \n{1:F2} FPS Avrg", fps,frames_avrage/frame_counter);

			// Below 10 FPS red, 10 to under 30 yellow, 30 and up magenta.
			if(fps < 10)
				fpstext.color = Color.red;
			else if (fps < 30)
				fpstext.color = Color.yellow;
			else
				fpstext.color = Color.magenta;
			
			// Reset for the next half-second window.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}


	}
}
