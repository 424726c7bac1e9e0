using System.Reflection;
using UnityEngine;
using pumpkin.display;

/// <summary>
/// The scene that the Unity editor would hold, built in code: the main camera, the light, the stadium with
/// the field's colliders, the scene controller, and every prefab the scripts instantiate, with the inspector
/// fields that the code reads wired. Placeholders only, no art: blank materials, textures and meshes; the
/// sound clips are named after their fields. Prefabs are assets (Cengine.prefab): out of the running scene,
/// their Instantiate'd copies run.
/// The field, as Cmain has it: pitcher (0,0,0), home plate (0,0,45), hits fly towards -z; first base
/// (-44.5,0,0.5), second (0,0,-44), third (44.5,0,0.5); foul lines at 45 degrees; the fence 250 from home.
/// </summary>
public static class CexampleScene {
	public static CsceneController controller;
	public static cameraLook cam;
	public static Transform pf_title, pf_gameScene, pf_mini, pf_tapjoy, sndManager;
	public static bool google;	//the GoogleTest screen was built

	//the game's scene after Cengine.reset(); CsceneController.Start runs on the first frame
	public static void build(int seed = 1, int width = 1024, int height = 768){
		begin(seed, width, height);
		Material[] uniforms = mats("uniform", 16), faces = mats("face", 10);

		GameObject camG = obj("Main Camera", null, 0, 2.5f, -6, "MainCamera");
		camG.AddComponent<Camera>();
		AnimationState title = camG.AddComponent<Animation>()["tCam01"];	//the title's slow look round the stadium
		title.wrapMode = WrapMode.Loop;
		title.length = 20;
		cam = camG.AddComponent<cameraLook>();
		cam.pf_colorPaper = prefab("pf_colorPaper").transform;

		GameObject lightG = obj("Directional Light");
		lightG.AddComponent<Light>();
		lightG.transform.rotation = Quaternion.Euler(new Vector3(36, 37, 336));

		Transform stadium = makeStadium();

		sndManager = makeSndManager();
		Resources.register("sndManager", sndManager.gameObject);

		Transform ball = makeBall(), effect_1 = prefab("effect_1").transform, subi = makeSubi(), hitter = makePlayer("hitter_pf");

		pf_title = prefab("pf_title").transform;
		pf_title.gameObject.AddComponent<CtitleView>();

		pf_tapjoy = prefab("pf_tapjoy").transform;
		pf_tapjoy.gameObject.AddComponent<TapjoySample>();

		pf_gameScene = makeGameScene(uniforms, faces, ball, effect_1, subi, hitter);

		pf_mini = prefab("pf_mini").transform;
		pf_mini.gameObject.AddComponent<AudioSource>();
		CspinMode spin = pf_mini.gameObject.AddComponent<CspinMode>();
		spin.pfBat = hitter;
		spin.pf_gameScene = pf_gameScene;
		mini(pf_mini.gameObject.AddComponent<Cmini>(), uniforms, faces, ball, effect_1, subi, hitter);
		pf_mini.gameObject.AddComponent<CpanelView>();

		GameObject sc = obj("sceneController");
		sc.AddComponent<AudioSource>();
		controller = sc.AddComponent<CsceneController>();
		clips(controller);
		controller.pf_title = pf_title;
		controller.pf_gameScene = pf_gameScene;
		controller.pf_mini = pf_mini;
		controller.pf_tapjoy = pf_tapjoy;
		controller.mainLight = lightG.transform;
		controller.myStadium = stadium;
		GameObject col2 = obj("colider2", sc.transform, 0, -50, 0);
		box(col2, 1, 1, 1);
		controller.colider2 = col2.transform;
	}

	//the Play Games test screen instead of the game
	public static void buildGoogle(int seed = 1, int width = 1024, int height = 768){
		begin(seed, width, height);
		google = true;
		obj("GoogleTest").AddComponent<GoogleTest>();
	}

	static void begin(int seed, int width, int height){
		Cengine.reset();
		Random.InitState(seed);
		Screen.width = width;
		Screen.height = height;
		controller = null;
		cam = null;
		google = false;
	}

	//--- the scene

	static Transform makeStadium(){
		GameObject g = obj("stadium");
		Transform t = g.transform;
		Cstadium st = g.AddComponent<Cstadium>();
		st.sideWall = mesh("sideWall", t);
		st.frontWall = mesh("frontWall", t);
		st.audi = mesh("audi", t);
		st.board = mesh("board", t);
		st.sideWall_Texture = texs("sideWall", 3);
		st.frontWall_Texture = texs("frontWall", 3);
		st.audi_Texture = texs("audi", 3);
		st.board_Texture = texs("board", 3);
		st.skyMat = mats("sky", 3);
		GameObject lens = obj("lens_1", t, -86, 75, -240);
		lens.AddComponent<LensFlare>();
		st.lens_1 = lens.transform;
		GameObject lensPf = prefab("lens_pf");
		lensPf.AddComponent<LensFlare>();
		st.lens_pf = lensPf.transform;

		//the crowd that cheers
		GameObject aud = obj("audience", t);
		aud.AddComponent<Animation>();
		Caudi ca = aud.AddComponent<Caudi>();
		ca.myMat = mat("audience");
		ca.audi = new GameObject[]{ mesh("audi_0", aud.transform).gameObject, mesh("audi_1", aud.transform).gameObject };
		ca.myTxt = texs("audience", 2);

		//the field, as Cball reads it: "ground", the fence "col" with the "homerun" line over it, and
		//"outCol" over foul ground: behind the umpire, and outside the foul lines (in 10-unit steps from
		//z 20 out; nearer home from x 30 out, so that no pitch, however it curves, flies into it)
		zone(t, "ground", "ground", -400, -1, -400, 400, 0, 400, false);
		zone(t, "fence", "col", -260, 0, -210, 260, 4, -205, false);
		zone(t, "homerun", "homerun", -260, 4, -212, 260, 80, -205, true);
		zone(t, "wall_L", "wall", -260, 0, -210, -255, 10, 80, false);
		zone(t, "wall_R", "wall", 255, 0, -210, 260, 10, 80, false);
		zone(t, "outCol_back", "outCol", -255, 0, 58, 255, 80, 60, true);
		zone(t, "outCol_L", "outCol", -255, 0, 20, -30, 80, 58, true);
		zone(t, "outCol_R", "outCol", 30, 0, 20, 255, 80, 58, true);
		for(int i=0; i<23; i++){
			float z1 = 20 - 10*i, z0 = z1 - 10, x = 45 - z0;
			zone(t, "outCol_L" + i, "outCol", -255, 0, z0, -x, 80, z1, true);
			zone(t, "outCol_R" + i, "outCol", x, 0, z0, 255, 80, z1, true);
		}
		return t;
	}

	static Transform makeSndManager(){
		GameObject g = prefab("sndManager");
		g.AddComponent<AudioSource>();
		clips(g.AddComponent<CsndManager>());
		return g.transform;
	}

	//--- the game scene: the modes (disabled, the controller enables one), its UI, the container of
	//prefabs and the people on the field

	static Transform makeGameScene(Material[] uniforms, Material[] faces, Transform ball, Transform effect_1, Transform subi, Transform hitter){
		GameObject g = prefab("pf_gameScene");
		Transform t = g.transform;
		Ccontainer c = g.AddComponent<Ccontainer>();
		c.myUniform = uniforms;
		c.myFace = faces;
		c.hitter_pf = hitter;
		c.zuza_pf = makePlayer("zuza_pf");
		c.pfSubi = subi;
		c.myBall = ball;
		c.pf_ball = ball;
		c.effect_0 = prefab("effect_0").transform;
		c.effect_1 = effect_1;
		c.effect_2 = prefab("effect_2").transform;
		c.effect_s = prefab("effect_s").transform;
		c.effect_dead = prefab("effect_dead").transform;
		c.trail = prefab("trail").transform;
		c.pfFire = prefab("pfFire").transform;
		c.shadowPF = prefab("shadowPF").transform;
		c.pf_redBox = prefab("pf_redBox").transform;
		c.pf_defender = subi;
		c.gloveTxt = texs("glove", 10);
		c.batTxt = texs("bat", 10);

		GameObject box_pf = prefab("greenBox_pf");
		box_pf.AddComponent<MovieClipBehaviour>();
		box_pf.AddComponent<CtargetMC>();
		c.greenBox_pf = box_pf.transform;

		GameObject fence = prefab("fence");
		box(fence, 30, 12, 0.5f).center = new Vector3(0, 6, 0);
		c.fence = fence.transform;

		GameObject map = prefab("map");
		mesh("usMap", map.transform);
		map.AddComponent<Cmap>();
		c.map = map.transform;

		GameObject locker = prefab("locker");
		Clocker lk = locker.AddComponent<Clocker>();
		lk.inLocker = mesh("inLocker", locker.transform);
		lk.door = mesh("door", locker.transform);
		lk.room = mesh("room", locker.transform);
		lk.locker_Texture = texs("locker", 3);
		lk.door_Texture = texs("door", 3);
		lk.room_Texture = texs("room", 3);
		c.locker = locker.transform;

		GameObject mg = prefab("myMiniGame");
		mg.AddComponent<AudioSource>();
		mini(mg.AddComponent<Cmini>(), uniforms, faces, ball, effect_1, subi, hitter);
		c.myMiniGame = mg.transform;

		c.pfReferee = makeDieReferee("pfReferee", null);

		//on the field, in the game scene itself
		c.gameView = t;
		c.referee = makeReferee(t);
		c.catcher = makeCatcher(t);
		GameObject ik = obj("ikCatcher", t, 0, 0, 46.5f);
		mesh("body", ik.transform, 2, true);
		ik.AddComponent<Animation>();
		ik.AddComponent<CikCatcher>().ik = ik.AddComponent<CikRig>();
		c.ikCatcher = ik.transform;
		GameObject ani = obj("aniCatcher", t, 0, 0, 46.5f);
		mesh("body", ani.transform, 2, true);
		ani.AddComponent<Animation>();
		ani.SetActive(false);
		c.aniCatcher = ani.transform;
		c.glove = makePitcher(t);
		//where the fielders stand: first, second, short, third, left, centre, right
		Vector3[] subiPos = {new Vector3(-40, 0, -5), new Vector3(-15, 0, -38), new Vector3(15, 0, -38), new Vector3(40, 0, -5),
			new Vector3(110, 0, -120), new Vector3(0, 0, -160), new Vector3(-110, 0, -120)};
		c.subis = new Transform[subiPos.Length];
		for(int i=0; i<subiPos.Length; i++){
			c.subis[i] = obj("subi_" + i, t, subiPos[i].x, 0, subiPos[i].z).transform;
		}

		Cmain[] modes = { g.AddComponent<Cmode_1>(), g.AddComponent<Cmode_2>(), g.AddComponent<Cmode_3>(), g.AddComponent<Cmode_4>() };
		foreach(Cmain m in modes){
			m.enabled = false;
		}
		g.AddComponent<CgameUIView>();
		g.AddComponent<CpanelView>();
		g.AddComponent<CmyList>();
		return t;
	}

	static void mini(Cmini m, Material[] uniforms, Material[] faces, Transform ball, Transform effect_1, Transform subi, Transform hitter){
		m.hitter_pf = hitter;
		m.myBall = ball;
		m.effect_1 = effect_1;
		m.pfSubi = subi;
		m.myUniform = uniforms;
		m.myFace = faces;
		clips(m);
	}

	//the pitched ball: spinning body (obj) with the torch, the fire (off) and the curve arrow
	static Transform makeBall(){
		GameObject g = prefab("myBall");
		Transform t = g.transform;
		Transform o = obj("obj", t).transform;
		Transform torch = mesh("torch", o);
		GameObject fire = obj("fire", t);
		fire.SetActive(false);
		GameObject arrow = obj("arrow", t);
		arrow.AddComponent<MovieClipBehaviour>();
		arrow.AddComponent<Carrow>();
		Rigidbody rb = g.AddComponent<Rigidbody>();
		box(g, 0.2f, 0.2f, 0.2f);
		Cball b = g.AddComponent<Cball>();
		b.myObj = o;
		b.torch = torch;
		b.myFire = fire.transform;
		b.fireMat = mat("fire");
		b.myArrow = arrow.transform;
		g.AddComponent<CuiBall>();
		return t;
	}

	//a batter or runner: the model (obj, with the ragdoll's body parts that the ball can hit), bat, cap,
	//body (uniform, face) and shadow
	static Transform makePlayer(string name){
		GameObject g = prefab(name);
		Transform t = g.transform;
		GameObject o = obj("obj", t);
		o.AddComponent<Animation>();
		Transform bat = mesh("bat", o.transform);
		Transform body = mesh("body", o.transform, 2, true);
		Transform cap = mesh("cap", o.transform);
		GameObject sh = obj("shadow", t);
		sh.SetActive(false);
		//the parts stand 1 in front of the feet (toward the pitcher once he is in the box, z 44): Cmain takes a
		//pitch at the plate (z 45) before the physics step, so one aimed at him meets him first; the arms
		//keep clear of the widest target (x 2.2)
		Transform head = part(o.transform, "head", "head", 0, 1.75f, 1, 0.35f, 0.35f, 0.35f);
		Transform chest = part(o.transform, "spine", "body", 0, 1.2f, 1, 0.5f, 0.6f, 0.5f);
		Transform armL = part(o.transform, "arm_L", "arms", -0.3f, 1.25f, 1, 0.25f, 0.5f, 0.25f);
		Transform armR = part(o.transform, "arm_R", "arms", 0.3f, 1.25f, 1, 0.25f, 0.5f, 0.25f);
		Transform legs = part(o.transform, "legs", "leg", 0, 0.45f, 1, 0.45f, 0.9f, 0.4f);
		Cplayer p = g.AddComponent<Cplayer>();
		p.myObj = o.transform;
		p.myBat = bat;
		p.myBody = body;
		p.myCap = cap;
		p.mShadow = sh.transform;
		p.dust = obj("dust", t).transform;
		p.mySpines = new Transform[]{ chest, head, armL, armR, legs };
		p.tRigid = chest.GetComponent<Rigidbody>();
		p.body = new Mesh[]{ new Mesh(), new Mesh() };
		p.speed = 9;
		p.average = 0.28f;
		return t;
	}

	static Transform part(Transform parent, string name, string tag, float x, float y, float z, float sx, float sy, float sz){
		GameObject g = obj(name, parent, x, y, z, tag);
		Rigidbody rb = g.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		box(g, sx, sy, sz);
		return g.transform;
	}

	static Transform makeSubi(){
		GameObject g = prefab("pfSubi");
		g.AddComponent<Animation>();
		Csubi s = g.AddComponent<Csubi>();
		s.myBody = mesh("body", g.transform, 2, true);
		s.myCap = mesh("cap", g.transform);
		return g.transform;
	}

	static Transform makeCatcher(Transform parent){
		GameObject g = obj("catcher", parent, 0, 0, 47);
		g.AddComponent<Animation>();
		Ccatcher c = g.AddComponent<Ccatcher>();
		c.myBody = mesh("body", g.transform, 2, true);
		return g.transform;
	}

	//the pitcher on the mound, with his glove (Ccontainer.glove)
	static Transform makePitcher(Transform parent){
		GameObject g = obj("pitcher", parent, 0, 0, 0);
		g.AddComponent<Animation>();
		Cpitcher p = g.AddComponent<Cpitcher>();
		p.myBody = mesh("body", g.transform, 2, true);
		p.myCap = mesh("cap", g.transform);
		return mesh("glove", g.transform);
	}

	//the umpire behind the catcher; the ball that hits his mask finds the "referee" tag
	static Transform makeReferee(Transform parent){
		GameObject g = obj("referee", parent, 0, 0, 48.5f);
		Creferee r = g.AddComponent<Creferee>();
		GameObject o = obj("obj", g.transform);
		o.AddComponent<Animation>();
		r.myObj = o.transform;
		r.mBody = mesh("body", o.transform);
		r.myMat = texs("referee", 2);
		part(o.transform, "mask", "referee", 0, 1.6f, 0, 0.5f, 0.5f, 0.4f);
		return g.transform;
	}

	//the umpire knocked over: his head flies off (CdieReferee.hitHead)
	static Transform makeDieReferee(string name, Transform parent){
		GameObject g = prefab(name);
		mesh("body", g.transform);
		GameObject head = obj("head", g.transform, 0, 1.6f, 0);
		head.AddComponent<Rigidbody>();
		box(head, 0.3f, 0.3f, 0.3f);
		g.AddComponent<CdieReferee>().myHead = head.transform;
		return g.transform;
	}

	//--- helpers

	static GameObject prefab(string name){
		return Cengine.prefab(name);
	}

	//parented first, so that a prefab's child is an asset too before it gets components
	static GameObject obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = null){
		GameObject g = new GameObject(name);
		if(parent != null){
			g.transform.parent = parent;
		}
		g.transform.localPosition = new Vector3(x, y, z);
		if(tag != null){
			g.tag = tag;
		}
		return g;
	}

	static BoxCollider box(GameObject g, float sx, float sy, float sz, bool trigger = false){
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	//a part of the field given by its world bounds
	static void zone(Transform parent, string name, string tag, float x0, float y0, float z0, float x1, float y1, float z1, bool trigger){
		GameObject g = obj(name, parent, (x0 + x1)/2, (y0 + y1)/2, (z0 + z1)/2, tag);
		box(g, x1 - x0, y1 - y0, z1 - z0, trigger);
	}

	//a blank mesh with a renderer of n blank materials
	static Transform mesh(string name, Transform parent, int n = 1, bool skinned = false){
		GameObject g = obj(name, parent);
		Renderer r = skinned ? g.AddComponent<SkinnedMeshRenderer>() : g.AddComponent<Renderer>();
		r.sharedMaterials = mats(name, n);
		return g.transform;
	}

	static Material mat(string name){
		Material m = new Material();
		m.name = name;
		m.mainTexture = tex(name);
		return m;
	}

	static Material[] mats(string name, int n){
		Material[] a = new Material[n];
		for(int i=0; i<n; i++){ a[i] = mat(name + "_" + i); }
		return a;
	}

	static Texture tex(string name){
		Texture t = new Texture();
		t.name = name;
		return t;
	}

	static Texture[] texs(string name, int n){
		Texture[] a = new Texture[n];
		for(int i=0; i<n; i++){ a[i] = tex(name + "_" + i); }
		return a;
	}

	//every AudioClip field of the component gets a blank clip named after the field
	static void clips(Component c){
		foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)){
			if(f.FieldType == typeof(AudioClip)){
				AudioClip a = new AudioClip();
				a.name = f.Name;
				f.SetValue(c, a);
			}
		}
	}
}

/// <summary>
/// The catcher's IK rig (CikCatcher.ik): a placeholder, there is nothing to pose.
/// </summary>
public class CikRig : MonoBehaviour {
}
