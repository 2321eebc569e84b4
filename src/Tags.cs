/*
 * Holds tag names as string constants for use in tag comparisons and lookups.
 */
using UnityEngine;

public class Tags : MonoBehaviour {
	public const string 	player = "Player";
	public const string 	enemy = "Enemy";
	public const string 	gameController = "GameController";
	public const string 	mainLight = "MainLight";
}
