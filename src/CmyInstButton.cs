using UnityEngine;
using pumpkin.display;
using pumpkin.events;

public delegate void myHnd(MovieClip tMC, int id);
public delegate void popListener(int id);
public delegate void ListEvent(int id);

/// <summary>
/// Makes a clip a button: a mouse down then up on it raises mPress(clip, id) and CgameData.popClick.
/// While pressed the clip is a little smaller, unless noScale.
/// </summary>
public class CmyInstButton {
	public event myHnd mPress;
	public int id;
	public bool noScale;
	MovieClip mc;
	bool isDown;
	float oriX;
	float oriY;

	public CmyInstButton(MovieClip _mc){
		mc = _mc;
		mc.addEventListener(MouseEvent.MOUSE_DOWN, onDown);
		mc.addEventListener(MouseEvent.MOUSE_UP, onUp);
	}

	void onDown(CEvent e){
		isDown = true;
		if(!noScale){
			oriX = mc.scaleX;
			oriY = mc.scaleY;
			mc.scaleX = oriX*0.9f;
			mc.scaleY = oriY*0.9f;
		}
	}

	void onUp(CEvent e){
		if(!isDown){ return; }
		release();
		CgameData.instance.clickBT();
		if(mPress != null){
			mPress(mc, id);
		}
	}

	void release(){
		if(isDown && !noScale){
			mc.scaleX = oriX;
			mc.scaleY = oriY;
		}
		isDown = false;
	}

	public void clear(){
		release();
		mc.removeEventListener(MouseEvent.MOUSE_DOWN, onDown);
		mc.removeEventListener(MouseEvent.MOUSE_UP, onUp);
	}
}
