/*
 * Loops the attached Animation's idle clip from Start; Update does nothing.
 */
using UnityEngine;
using pumpkin.display;
using pumpkin.events;

public class Ctest1 : MonoBehaviour
{
	void Start ()
	{
		this.animation.wrapMode = WrapMode.Loop;
		this.animation.Play("idle");
	}
	
	void Update ()
	{

	}
}
