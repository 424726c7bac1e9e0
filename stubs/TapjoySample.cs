// Stand-in for the Tapjoy offer-wall behaviour (TapjoySample): the offer wall opens (a printed line) and awards nothing.
using UnityEngine;

public class TapjoySample : MonoBehaviour
{
	public CsceneController sctrl;

	void Start() { showOffersButton(); }

	public void showOffersButton() { Cengine.print("tapjoy: offer wall opened"); }
}
