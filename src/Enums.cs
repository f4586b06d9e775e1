/*
 * Declares game-wide enums for enemy and gun kinds, easing curves and the two game modes.
 */
using UnityEngine;


public enum ENEMY_TYPE{
	ENEMY_SOLDIER=0
}
public enum GUN_TYPE{
	M4A1=0 ,SNIPER =1,AK47=2,SNIPERHIDDEN=3,HKGUN=4,M9GUN=5
}

public enum EasingType {
	Step = 0,
	Linear = 1,
	Sine = 2,
	Quadratic = 3,
	Cubic = 4,
	Quartic = 5,
	Quintic = 6,
}

public enum GameMode {
		FreeMode = 0,
		CareerMode = 1,
}
