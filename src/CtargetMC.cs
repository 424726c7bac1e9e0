/*
 * Animates a green target marker on this object's MovieClip. makeGreen builds a stopped white
 * symbol sized by scale, lays a green box over it, shrinks root to 0.1 and adds an ENTER_FRAME
 * handler. That handler runs by step: 0 grows, 1 pulses, 2 expands and fades.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

public class CtargetMC : PumpkinBehaviour
{

	public void makeGreen(float _scale)
	{
		this.step = 0;
		this.theta = 0f;
		this.root = base.gameObject.GetComponent<MovieClipBehaviour>().movieClip;
		this.root.alpha = 0.9f;
		// Converted to percent so it can pick the smallest white symbol not smaller than needed,
		// e.g. 0.7 becomes 70, uses "w80" at 70/80 = 0.875.
		_scale *= 100f;
		float whiteSize = 100f;
		string whiteName = "w100";
		if (_scale > 80f)
		{
			whiteName = "w100";
			whiteSize = 100f;
		}
		else if (_scale > 60f)
		{
			whiteName = "w80";
			whiteSize = 80f;
		}
		else
		{
			whiteName = "w60";
			whiteSize = 60f;
		}
		this.white = new pumpkin.display.MovieClip("horiSWF/greenBox2.swf:" + whiteName);
		this.white.stop();
		this.root.addChild(this.white);
		this.root.addChild(new pumpkin.display.MovieClip("horiSWF/greenBox2.swf:greenBox"));
		this.white.scaleX = (this.white.scaleY = _scale / whiteSize);
		this.root.scaleX = (this.root.scaleY = 0.1f);
		this.root.addEventListener("ENTER_FRAME", new EventDispatcher.EventCallback(this._onEnterFrame));
	}

	public void _onEnterFrame(CEvent e)
	{
		pumpkin.display.MovieClip movieClip = e.currentTarget as pumpkin.display.MovieClip;
		if (this.step == 0)
		{
			// Growth speeds up as scale rises: 0.1 becomes 0.12, then about 0.149, until it passes
			// 1 and is clamped there.
			movieClip.scaleX = (movieClip.scaleY = movieClip.scaleY + Mathf.Pow(movieClip.scaleY, 2f) * 2f);
			if (movieClip.scaleX > 1f)
			{
				movieClip.scaleX = (movieClip.scaleY = 1f);
				this.step = 1;
				return;
			}
		}
		else if (this.step == 1)
		{
			// Sine swings scale between 0.98 and 1.02 and alpha between 0.4 and 1.4.
			float num = Mathf.Sin(this.theta);
			movieClip.scaleX = (movieClip.scaleY = 1f + 0.02f * num);
			movieClip.alpha = 0.9f + 0.5f * num;
			this.theta += 0.2f;
			return;
		}
		else if (this.step == 2)
		{
			// Nothing in this class sets step to 2; at 0.8 per frame, alpha 0.9 drops under 0.1
			// after ten frames.
			movieClip.scaleX = (movieClip.scaleY = movieClip.scaleY * 1.07f);
			movieClip.alpha *= 0.8f;
			if (movieClip.alpha < 0.1f)
			{
				movieClip.alpha = 0f;
				this.root.removeEventListener("ENTER_FRAME", new EventDispatcher.EventCallback(this._onEnterFrame));
			}
		}
	}

	public void twincle()
	{
		// Restarts the white symbol that makeGreen left stopped.
		this.white.gotoAndPlay(2);
	}

	private pumpkin.display.MovieClip root;

	private pumpkin.display.MovieClip white;

	public int step;

	private float theta;
}
