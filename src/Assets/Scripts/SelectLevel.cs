using UnityEngine;

/// <summary>
/// Runs the level selection screen as a carousel that shows one preview object at a time and wraps
/// around at both ends. The load methods hide the selector, show the game container and pass an
/// index to Main.LoadLevel. Main.CloseLevel calls ShowLevelSelect to come back here.
/// </summary>
public class SelectLevel : MonoBehaviour {
	public static SelectLevel Instance;
	
	public GameObject mainMenuContainer;
	public GameObject levelSelectContainer;
	public GameObject gameContainer;
	
	public GameObject[] levels;
	public int levelIndex;
	public int maxLevelIndex;
	public int prevLevelIndex;
	
	private void Awake() {
		Instance = this;
		
		// With six previews, maxLevelIndex is 5; an empty levels array makes levels[0] throw.
		maxLevelIndex = levels.Length - 1;		
		levels[0].SetActive(true);
	}

	private void Start () {
		ShowLevelSelect();
	}
	
	private void Update () {
		
	}
	
	public void SwitchLeft() {
		prevLevelIndex = levelIndex;
			
		// Stepping left from 0 wraps to the last index, and stepping right from maxLevelIndex
		// wraps to 0.
		if(levelIndex == 0) {
			levelIndex = maxLevelIndex;	
		} else {
			levelIndex--;	
		}
		
		levels[levelIndex].SetActive(true);
		levels[prevLevelIndex].SetActive(false);
	}
	
	public void SwitchRight() {
		prevLevelIndex = levelIndex;
		levels[levelIndex].SetActive(false);
		
		if(levelIndex == maxLevelIndex) {
			levelIndex = 0;	
		} else {
			levelIndex++;	
		}
		
		levels[levelIndex].SetActive(true);
		levels[prevLevelIndex].SetActive(false);
	}
	
	public void ShowLevelSelect() {
		Menu.Instance.state = MenuState.LevelSelect;
		
		levelSelectContainer.SetActive(true);
		gameContainer.SetActive(false);
	}
	
	public void CloseLevelSelect() {
		Menu.Instance.state = MenuState.Game;
		
		levelSelectContainer.SetActive(false);
		gameContainer.SetActive(true);
	}
	
	/// <summary>
	/// The index refers to Main's own levels array, so both arrays must list levels in the same
	/// order; LoadLevel1 to LoadLevel6 pass the fixed indices 0 to 5.
	/// </summary>
	public void LoadLevel() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(levelIndex);
	}
	
	public void LoadLevel1() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(0);
	}
	public void LoadLevel2() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(1);
	}
	public void LoadLevel3() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(2);
	}
	public void LoadLevel4() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(3);
	}
	public void LoadLevel5() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(4);
	}
	public void LoadLevel6() {
		CloseLevelSelect();
		Main.Instance.LoadLevel(5);
	}
	
}
