/*
 * Pairs a pumpkin display MovieClip with an integer id.
 */
using UnityEngine;

public class listItem
{
	public pumpkin.display.MovieClip mc;
	public int id;
}
