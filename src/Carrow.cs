/*
 * Shows or hides the curve arrow from the stored curve power. It is hidden when the magnitude is
 * under 1; otherwise the power picks a frame.
 */
using UnityEngine;
using pumpkin.display;

public class Carrow : PumpkinBehaviour {

	MovieClip root;
	public Cmain main;
	MovieClip arr;
	
	// Use this for initialization
	void Start () {
		CgameData gData = CgameData.instance;

		MovieClipBehaviour mb = gameObject.GetComponent<MovieClipBehaviour>();
		root = mb.movieClip;
		arr = root.getChildByName<MovieClip>("arr");

		if(Mathf.Abs(gData.curvePower)  < 1 ){
			arr.stop();
			root.visible = false;
		}else{
			// Flooring comes before Abs, so -2.7 floors to -3 and shows frame 3, while 2.7 floors
			// to 2 and shows frame 2.
			arr.gotoAndStop(Mathf.Abs(Mathf.FloorToInt(gData.curvePower)));
		}
		
	}
	

}
