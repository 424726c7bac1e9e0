/*
 * Holds the in-game sound clips and plays them on the object's single AudioSource, always checking
 * CgameData.soundEffect. One-shot effects overlap the looping clip, and both stop methods halt
 * that same source.
 */
using UnityEngine;
using System;

public class CsndManager : MonoBehaviour {
	
	public AudioClip s_main;
	public AudioClip s_catch;
	public AudioClip s_catch2;
	public AudioClip s_hit;
	public AudioClip s_ball;
	public AudioClip s_faul;
	public AudioClip s_playball;
	public AudioClip s_throw;
	public AudioClip s_button;
	public AudioClip s_swing;
	public AudioClip s_hited;
	public AudioClip s_wow;
	
	public AudioClip s_wow2;
	
	public AudioClip s_dead;
	public AudioClip s_deadAudi;
	public AudioClip s_gameOver;
	
	public AudioClip s_player;
	public AudioClip s_player2;
	public AudioClip s_player3;
	
	public AudioClip s_clear;
	
	public AudioClip s_whistle;
	public AudioClip s_ring;
	public AudioClip s_tada;
	public AudioClip s_pipi;
	public AudioClip s_button2;
	
	
	 
	public AudioClip s_score;
	
	public AudioClip s_s_1_1;
	public AudioClip s_s_1_2;
	public AudioClip s_s_1_3;
	
	public AudioClip s_s_2_1;
	
	public AudioClip s_s_3_1;
	public AudioClip s_s_3_2;
	public AudioClip s_s_3_3;
	
	public AudioClip s_b_1;
	public AudioClip s_b_2;
	public AudioClip s_b_3;
	public AudioClip s_b_4;
	
	public AudioClip s_safe;
	public AudioClip s_out;
	
	public AudioClip s_homerun;
	public AudioClip s_double;
	public AudioClip s_life;
	public AudioClip s_fire;
	
	public AudioClip s_humm;
	public AudioClip s_elect;
	public AudioClip s_explo;
	public AudioClip s_item;
	
	public AudioClip s_fly;
	public AudioClip s_tick;
	public AudioClip s_slugger;
	public AudioClip s_tropi;
	
	public AudioClip s_yes;
	public AudioClip s_wow3;
	public AudioClip s_type;
	public AudioClip s_yap;
	public AudioClip s_sigh;
	public AudioClip s_ohno;
	
	public AudioClip s_fanfare;
	
	
	
	public CgameData gConfig;
	// Use this for initialization
	void Start () {
		gConfig = CgameData.instance;
	}
	
	/// <summary>
	/// Lets a caller set gConfig before Start has run, since playSnd reads it right away.
	/// </summary>
	public void init(){
		gConfig = CgameData.instance;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void playSnd(AudioClip sName){
		
		if(gConfig.soundEffect == 1)
		{
			audio.PlayOneShot(sName);
		}
	}
	
	public void playLoop(AudioClip sName){
		if(gConfig.soundEffect == 1)
		{
			audio.loop = true;
			audio.clip = sName;
			audio.Play();	
		}
	}
	
	/// <summary>
	/// stopLoop and stopSnd both call Stop on the one AudioSource, so either one ends the looping
	/// clip.
	/// </summary>
	public void stopLoop(){
		audio.Stop();
	}
	
	public void stopSnd(){
		audio.Stop();
	}
	
	/// <summary>
	/// Counts 1, 2 and 3 each get their own clip; any other value, including 0 or values above 4,
	/// plays s_b_4.
	/// </summary>
	public void playBall(int num){
		if(gConfig.soundEffect == 1)
		{
			if(num == 1){
				playSnd(s_b_1);
			}
			else if(num == 2){
				playSnd(s_b_2);
			}
			else if(num == 3){
				playSnd(s_b_3);
			}
			else{
				playSnd(s_b_4);
			}
		}
	}
	
	/// <summary>
	/// For num 1, Random.Range(0, 2) returns 0 or 1 because the integer upper bound is exclusive,
	/// so one of two clips plays. num 2 always plays s_s_1_1. Any other num plays s_life and,
	/// through overlapping one-shots, one of three clips picked by Range(0, 3) at the same time.
	/// </summary>
	public void playStrike(int num){
		
		if(gConfig.soundEffect == 1){
			if(num == 1){
				int r1 = UnityEngine.Random.Range(0, 2);
			
				if(r1 == 0){
					playSnd(s_s_1_2);
				}
				else if(r1 == 1){
					playSnd(s_s_1_3);
				}			
			}
			else if(num == 2){
				playSnd(s_s_1_1);
			}
			else{
				
				int r1 = UnityEngine.Random.Range(0, 3);
				playSnd(s_life);
				if(r1 == 0){
					playSnd(s_s_3_1);
				}
				else if(r1 == 1){
					playSnd(s_s_3_2);
				}
				else if(r1 == 2){
					playSnd(s_s_3_3);
				}
			}
		}
	}
}
