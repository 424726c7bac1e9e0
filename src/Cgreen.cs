using UnityEngine;

public class Cgreen : MonoBehaviour {

	int step;
	// Use this for initialization
	void Start () {
	
		step = 1;
		myTime = 0;
	}

	public float targetScale = 0f;

	float myTime = 0;
	public float speed = 0.0f;

	// Update is called once per frame
	void Update () {

		myTime += Time.deltaTime;

		if(speed != 0)
		{
			
			Vector3 m = transform.position;
			// Swings x between -2.14 and 2.14; speed 0 leaves the target where it is.
			m.x = 2.14f * Mathf.Sin(myTime  * speed);
			
			transform.position = m;

		}

	}

	public Vector3 getGreenPos(float _time)
	{


		Vector3 m = transform.position;
		// Adds _time to the current clock, so getGreenPos(0.5f) gives the x the target will have
		// half a second from now; speed 0 leaves it where it is, as Update does.
		if(speed != 0){
			m.x = 2.14f * Mathf.Sin((myTime + _time)  * speed);
		}
		
		return m;
	}





}
