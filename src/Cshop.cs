/*
 * Shop overlay whose buttons report presses through btPress. Button id 0 closes the panel.
 */
using pumpkin.text;
using pumpkin.display;
using pumpkin.tools;
using pumpkin.geom;
using pumpkin.events;
using pumpkin.net;

public class Cshop : MovieClipOverlayCameraBehaviour {
	
	private CgameData gData;
	public CsceneController main;
	private pumpkin.display.MovieClip mPannel;
	private System.Collections.ArrayList btArr;
	
	// Use this for initialization
	void Start () {
		
	}
	
	private void itemClick(CEvent e){
		UnityEngine.Debug.Log("click");
	}
	
	
	/// <summary>
	/// Unhooks every button before removing mPannel from the stage, so no press handler fires for a
	/// panel that is gone. Other ids do nothing.
	/// </summary>
	private void btPress(pumpkin.display.MovieClip tMC , int id){
		if(id == 0){
			clear();
			stage.removeChild(mPannel);
		}
	}
	
	private void clear(){
		foreach(CmyInstButton tBN in btArr){
			if(tBN != null){
				tBN.mPress -= btPress;
				tBN.clear();
			}
		}
	}
}
