using UnityEngine;

/// <summary>
/// Boulders read this slope value as flat ground and keep their speed.
/// </summary>
public class Tile {
	// a flat tile's angle reads a full turn
	public static float flatTileAngle = 360;
}
