using UnityEngine;

//Values that pass between the scenes
public class StaticVariables {

	//level selection and loading
	public static int _levelSelected;
	public static string _loadScene;
	public static string _goToMenu;

	//surface level task: the first target is drawn from 3 and 4
	public static int _presentKillTask = 3;
	public static int _limitInc = 5;
	public static bool _retryMission;
	public static int _currentLevel;
	public static int _nextLevel;

	//rating prompt
	public static int _lvl1played;
	public static int _lvl2played;
	public static int _lvl3played;

	//under water
	public static int _sharkSelected = 1;
	public static int _levelScore;
	public static bool _sharkDead;
}
