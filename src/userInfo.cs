/*
 * Holds one user's id, name, score and rank as plain fields.
 */
using UnityEngine;

public class userInfo 
{
	public string userID;
	public int score;
	public int rank;
	public string userName;
}
