/*
 * Holds scene objects, prefabs, materials and textures that are assigned in the inspector. Other
 * scripts reach them through one shared reference.
 */
using UnityEngine;

public class Ccontainer : MonoBehaviour {


	public Transform pfReferee;
	public Transform hitter_pf;
	public Transform zuza_pf;
	public Transform catcher;
	public Transform ikCatcher;
	public Transform referee;
	public Transform greenBox_pf;
	public Transform myBall;
	public Transform glove;
	public Transform pf_redBox;
	public Transform effect_0;
	public Transform effect_1;
	public Transform effect_2;
	public Transform effect_s;
	public Transform effect_dead;
	public Transform trail;
	public Transform aniCatcher;
	public Transform gameView;
	public Transform fence;
	public Transform pf_defender;
	public Transform pf_ball;
	/// <summary>
	/// Ccatcher.changeUniform indexes this array and writes the chosen material into material slot
	/// 0 of the catcher body.
	/// </summary>
	public Material[] myUniform;
	/// <summary>
	/// Ccatcher.changeFace indexes this array and writes into slot 1 of the same renderer, leaving
	/// slot 0 untouched.
	/// </summary>
	public Material[] myFace;
	public Transform pfSubi;
	public Transform[] subis;
	public Transform map;
	public Texture[] gloveTxt;
	public Texture[] batTxt;
	public Transform locker;
	public Transform pfFire;
	public Transform shadowPF;

	public Transform myMiniGame;
}
