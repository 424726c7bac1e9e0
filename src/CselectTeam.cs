/*
 * Empty overlay-camera behaviour; it defines only a constructor with no body.
 */
using pumpkin.text;
using pumpkin.display;
using pumpkin.tools;
using pumpkin.geom;
using pumpkin.events;
using pumpkin.net;

public class CselectTeam : MovieClipOverlayCameraBehaviour {
	
	public CselectTeam(){
		
	}
}
