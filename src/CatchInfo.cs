/*
 * Plain data holder grouping a position, a result flag and a target player.
 */
using UnityEngine;

public class CatchInfo
{
	public int tBase;
	public Csubi tSubi;
	public Vector3 tPos;
	public bool res;

	public Cplayer targetMan;
}
