using UnityEngine;

/// <summary>
/// Adds nothing to Cmain; the list shows the mission numbers used by Cmission.
/// </summary>
public class Cmode_4 : Cmain {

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
	

}
