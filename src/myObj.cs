/// <summary>
/// One team in the standings: team id (0~7 national, 8~15 american), wins and losses.
/// </summary>
public class myObj {
	public int id;
	public int win;
	public int lost;
}
