/*
 * Holds the current menu state in a static instance set in Awake; SelectLevel writes LevelSelect
 * or Game into it. Shared enums are declared here too, including the ControlsButtonType keys that
 * Main uses.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public static Menu Instance;
	
	public MenuState state;
	
	private void Awake() {
		Instance = this;
	}
}

public enum MenuState {
	None,
	Game, 
	MainMenu, 
	PauseGame,
	WinMenu,
	LooseMenu,
	LevelSelect
}

public enum MenuType {
	MainMenu,
	GameMenu
}

public enum ActivityStatusCollection {
	Idle,
	Move,
	Push
}

public enum ControlsButtonType {
	Left,
	Right,
	Top,
	Bottom,
	ZoomIn,
	ZoomOut
}

public enum PlayerPrefsCollection {
	LevelList,
	LastCompletedLevel,
	SoundVolume,
	RateUs
}

public enum LeaderboardType {
	Numeric,
	Timer
}

public enum SwitchType {
	OneSide,
	BothSides	
}

public enum MusicPlayerMode {
	RandomPlay,
	NormalPlay
}
