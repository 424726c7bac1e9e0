/*
 * On start, skins the locker, door and room with one of three texture sets picked from the current
 * league.
 */
using UnityEngine;

public class Clocker : MonoBehaviour {

	public Transform inLocker;
	public Transform door;
	public Transform room;

	public Texture[] locker_Texture;
	public Texture[] door_Texture;
	public Texture[] room_Texture;

	// Use this for initialization
	void Start () {

		changeLocker(CgameData.instance.curLeague);
	}

	
	public void changeLocker(int num)
	{
		int idx = 0;

		// League 0 maps to set 0, leagues 1 to 3 to set 1, and all others, negatives too, to set
		// 2.
		if(num == 0)
		{
			idx = 0;
		}
		else if(num > 0 && num < 4)
		{
			idx = 1;
		}
		else
		{
			idx = 2;
		}

		inLocker.renderer.sharedMaterial.mainTexture = locker_Texture[idx];
		
		door.renderer.sharedMaterial.mainTexture = door_Texture[idx];
		
		room.renderer.sharedMaterial.mainTexture = room_Texture[idx];
	}
	
	
}
