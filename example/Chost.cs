using System;
using System.Globalization;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

/// <summary>
/// The host: does Unity's part and no more. Builds the scene (CexampleScene), runs frames at 40 a second
/// and takes the typed commands, one a line. Reports go through Cengine.print like every other output line,
/// so a test reads them in Cengine.lines.
/// </summary>
public static class Chost {
	//a new run: the game (or the GoogleTest screen), the random seed and the screen size
	public static void start(int seed = 1, bool google = false, int width = 1024, int height = 768){
		if(google){
			CexampleScene.buildGoogle(seed, width, height);
		}else{
			CexampleScene.build(seed, width, height);
		}
	}

	public static void runAll(System.IO.TextReader input){
		string line;
		while((line = input.ReadLine()) != null){
			run(line);
		}
	}

	//one command; a mistyped one is reported and nothing else happens
	public static void run(string line){
		line = line.Trim();
		if(line.Length == 0 || line.StartsWith("#")){ return; }
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp);
		string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		string[] a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float f;
		try{
			if(cmd == "wait" && a.Length == 1 && num(a[0], out f) && f >= 0){
				Cengine.run(f);
			}else if(cmd == "tap" && arg.Length > 0){
				if(!Stage.instance.tap(arg)){ Cengine.print("no such clip: " + arg); }
			}else if((cmd == "swipe" && (a.Length == 4 || a.Length == 5)) || (cmd == "drag" && (a.Length == 5 || a.Length == 6))){
				int o = cmd == "drag" ? 1 : 0;
				DisplayObject on = o == 1 ? Stage.instance.find(a[0]) : null;
				if(o == 1 && on == null){ Cengine.print("no such clip: " + a[0]); return; }
				float[] v = new float[5];
				v[4] = 0.2f;
				for(int i=o; i<a.Length; i++){
					if(!num(a[i], out v[i - o])){ Cengine.print("unknown command: " + line); return; }
				}
				swipe(v[0], v[1], v[2], v[3], v[4], on);
			}else if(cmd == "key" && arg == "escape"){
				Input.pressKey(KeyCode.Escape);
				Cengine.step();
			}else if(cmd == "gui" && arg.Length > 0){
				if(!GUILayout.drawn.Contains(arg)){ Cengine.print("no such button: " + arg); return; }
				GUILayout.press(arg);
				Cengine.step();
			}else if(cmd == "show" && arg.Length == 0){
				show();
			}else{
				Cengine.print("unknown command: " + line);
			}
		}catch(Exception e){
			//as Unity does (and Cengine for the scripts' messages): the error is logged and the game goes on
			Cengine.errors.Add(e);
			Cengine.print(e.GetType().Name + ": " + e.Message);
		}
	}

	static bool num(string s, out float f){
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	//a pitch: the finger down at (x1,y1) for a frame, moved to (x2,y2) over the seconds, then up.
	//Typed with the top-left origin; Unity's mouse has the bottom-left one.
	//drag: the same on a clip (a list), which gets MOUSE_DOWN, a MOUSE_MOVE each frame and MOUSE_UP.
	public static void swipe(float x1, float y1, float x2, float y2, float seconds = 0.2f, DisplayObject on = null){
		int h = Screen.height;
		Input.setMouse(x1, h - y1, true);
		Cengine.step();
		on?.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
		int n = Math.Max(1, (int)Math.Round(seconds*40));
		for(int i=1; i<=n; i++){
			float t = (float)i/n;
			Input.setMouse(x1 + (x2 - x1)*t, h - (y1 + (y2 - y1)*t), true);
			Cengine.step();
			on?.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_MOVE));
		}
		Input.setMouse(x2, h - y2, false);
		Cengine.step();
		on?.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_UP));
	}

	//the visible stage, then the clips that 3D objects carry (the target, where it stands at the plate; the waiting
	//ball's curve arrow, with the side and strength of its spin); on the GoogleTest screen the buttons and labels drawn
	public static void show(){
		if(CexampleScene.google){
			Cengine.print("gui\n  " + string.Join("\n  ", GUILayout.drawn));
			return;
		}
		Cengine.print(Stage.instance.dump().TrimEnd('\n'));
		Cengine.print("3d");
		foreach(MovieClipBehaviour b in MovieClipBehaviour.active){
			Vector3 p = b.transform.position;
			Cball ball = b.transform.parent == null ? null : b.transform.parent.GetComponent<Cball>();
			float c = CgameData.instance.curvePower;
			string spin = ball == null || ball.state != 2 ? "" : c == 0 ? ", no spin" : ", spins " + (c > 0 ? "right " : "left ") + Math.Abs(c).ToString("F2", CultureInfo.InvariantCulture);
			Cengine.print(string.Format(CultureInfo.InvariantCulture, "  {0} at x {1:F2} y {2:F2}{3}\n{4}", b.name, p.x, p.y, spin, b.dump(2)).TrimEnd('\n'));
		}
	}
}
