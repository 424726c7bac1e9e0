using UnityEngine;

/// <summary>
/// The catcher crouched behind the plate while pitching (Ccontainer.ikCatcher). His glove is held up
/// by an IK rig, ik, a component Cmain switches on; at the catch Cmain hides him and shows the
/// animated catcher (Ccontainer.aniCatcher) instead.
/// </summary>
public class CikCatcher : MonoBehaviour {
	//연결
	public Behaviour ik;
}
