// Does Unity's part: lays out the scene that a level scene of the game holds, then sends Awake, Start and Update as the engine does.
using UnityEngine;

public class Scene {
	private GameObject[] scripts;
	
	/// <summary>
	/// Builds every object the scripts expect and fills the fields they read, then sends Awake to
	/// all script objects before any Start, so setup done in Awake, such as SoundPlayer.Instance,
	/// exists before any Start runs.
	/// </summary>
	public static Scene Load(bool cameraAllowed) {
		GameObject field = new GameObject("Field");
		UIWidget fieldWidget = field.AddComponent<UIWidget>();
		fieldWidget.width = 800;
		fieldWidget.height = 480;
		
		GameObject[] levels = new GameObject[6];
		GameObject[] previews = new GameObject[6];
		for(int i = 0; i < 6; i++) {
			levels[i] = new GameObject("Level" + (i + 1));
			levels[i].transform.parent = field.transform;
			// Each level starts hidden, at the centre (400, 240) of the 800 by 480 field.
			levels[i].transform.localPosition = new Vector3(400, 240, 0);
			levels[i].SetActive(false);
			previews[i] = new GameObject("Preview" + (i + 1));
			previews[i].SetActive(false);
		}
		
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<Menu>();
		
		GameObject sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundPlayer>();
		
		GameObject game = new GameObject("Main");
		Main main = game.AddComponent<Main>();
		main.levels = levels;
		main.copterSound = new AudioClip { name = "Copter" };
		
		GameObject levelSelect = new GameObject("SelectLevel");
		SelectLevel selectLevel = levelSelect.AddComponent<SelectLevel>();
		selectLevel.mainMenuContainer = new GameObject("MainMenuContainer");
		selectLevel.levelSelectContainer = new GameObject("LevelSelectContainer");
		selectLevel.gameContainer = new GameObject("GameContainer");
		selectLevel.levels = previews;
		
		GameObject webCam = new GameObject("WebCam");
		webCam.AddComponent<UITexture>().material = new Material();
		webCam.AddComponent<WebCamHandler>();
		
		// This order decides the order of every Awake, Start and Update call: Menu, SoundPlayer,
		// Main, SelectLevel, WebCamHandler.
		Scene scene = new Scene { scripts = new[] { menu, sound, game, levelSelect, webCam } };
		scene.Send("Awake");
		scene.Send("Start");
		// Set after Start, because RequestUserAuthorization resets the answer to false;
		// HasUserAuthorization then returns this answer from the first Frame on.
		Application.answer = cameraAllowed;
		return scene;
	}
	
	public void Frame() {
		Send("Update");
	}
	
	/// <summary>
	/// An Update message also advances the coroutines that earlier messages left running.
	/// </summary>
	private void Send(string message) {
		foreach(GameObject script in scripts) {
			script.SendMessage(message);
		}
	}
}
