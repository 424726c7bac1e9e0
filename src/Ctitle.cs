	
/*
 * Unity component whose Start method does nothing.
 */
using UnityEngine;
using pumpkin.display;
	
public class Ctitle : MonoBehaviour
{
		
	void Start ()
	{
	}
}
