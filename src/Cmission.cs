/*
 * Keeps the counters for one randomly chosen mission and judges whether it has been met.
 * setMission picks one of ten mission indices and fills the text and reward table, but only in
 * game mode 4. chkMission compares the counters here and the tallies in Cmain against that index.
 * getMissionTxt and getMissionGold read the table, so setMission must have run in mode 4 before
 * either is called.
 */
using UnityEngine;

public class Cmission  {

	Cmain	main;
	public string[,] missionDic;
	
	//미션확인용 변수...
	public int m_deadball;
	public int m_bb;
	public int m_sluggerSO;
	public int m_double;
	public int	m_homerun;
	public int	m_exellent;
	public int	m_fullSO;
	public bool	isMission;
	public int m_missionNum;
	
	public Cmission(Cmain _main) {
		main = _main;
		reset();		
	}
	
	public void reset() {
		m_deadball = 	0;
	  	m_bb = 0;
		m_sluggerSO = 0;
		m_double = 0;
		m_homerun = 0;
		m_exellent = 0;
		
		isMission = false;
	}
	
	public void setMission() {
		// Integer Random.Range excludes its upper bound, so this gives 0 to 9, one index per row
		// of the table below.
		m_missionNum = Random.Range(0,10);
		if(main.gConfig.gameMode==4) {
			missionDic = new string[,]
				{
				{"score 1 runs in 9th", "500"},
				{"Pitch perfect 8th and 9th", "500"},
				{"Strike out the slugger", "500"},
				{"Pitch No Hit No Run 8th and 9th", "500"},
				{"Strike out three hitters", "500"},
				{"Pitch 2 Perfect Strikes", "500"},
				{"Lead to a double play", "500"},
				{"Strike out a hitter with a fullcount", "500"},
				{"Throw 15 pitches below", "500"},
				{"Throw 5 Combo Strikes", "500"}
				};
		}		
	}
	
	/// <summary>
	/// Any mode other than 4, and any index whose condition is not yet met, falls through to false.
	/// </summary>
	public bool chkMission() {
		if(main.gConfig.gameMode==4) {
			if(m_missionNum == 0) {
				if(main.attPoint>=1)
					return true;				
			} else if(m_missionNum == 1) {
				if(m_bb==0 && main.hitNum==0 && m_deadball==0)
					return true;				
			} else if(m_missionNum == 2) {
				if(m_sluggerSO>0)
					return true;
			} else if(m_missionNum == 3) {
				if(main.hitNum==0)
					return true;				
			} else if(m_missionNum == 4) { 
				if(main.kkk >=3)
					return true;				
			} else if(m_missionNum == 5) {
				if(m_exellent>=2)
					return true;				
			} else if(m_missionNum == 6) {
				if(m_double>0)
					return true;				
			} else if(m_missionNum == 7) {
				if(m_fullSO>0)
					return true;				
			} else if(m_missionNum == 8) {
				if(main.totalPitch<=15)
					return true;				
			} else if(m_missionNum == 9) {
				if(main.comboCnt>=5) 
					return true;				
			}
		}
		else {
			
		}		
		return false;		
	}
	
	public string getMissionTxt() {
		return missionDic[m_missionNum, 0];		
	}
	
	public int getMissionGold() {
		CgameData	game = CgameData.instance;
		int res = 0;
		int.TryParse(missionDic[m_missionNum, 1], out res);
		// The reward scales with the league: 500 in league 0 and 1500 when curLeague is 2; text
		// that fails to parse gives 0.
		return res * (game.curLeague+1);
	}
}
