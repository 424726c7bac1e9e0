using UnityEngine;

/// <summary>
/// Unlike the other modes, loads the pitcher look and map, then goes to team selection.
/// </summary>
public class Cmode_3 : Cmain {
	
	//0 : 9회 1점 득점
	//1 : 8~9회 PP
	//2 : 슬러거 삼진
	//3 : 8~9회 NO run NO hit	
	//4 : 3타자 연속 삼진
	//5 : 2 exellent
	//6 : lead to double
	//7 : 풀카운트 삼진
	//8 : 15구 이내
	//9 : 5 combo 
	
	public override void startGame() {		
		myPitcher.changeUniform(gConfig.curUniform);
		myPitcher.changeFace(gConfig.curFace);
		myPitcher.changeGlove(gConfig.curGlove);	
		myPitcher.animation.wrapMode = WrapMode.Loop;
		myPitcher.animation.Play("idle");
		
		sceneController.lightRotate(125);
		
		Transform th2 = Instantiate(mContainer.map) as Transform;
		th2.position = new Vector3(0.38f, 6.6f, -2);	
		myMap = th2.GetComponent<Cmap>();
		
		// Marks that the player has played at least once.
		gConfig.firstPlay = 1;
		teamUI();
	}
}
