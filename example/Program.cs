// The host's part: loads the scene, then passes on the player's taps, one a line on standard input, as NGUI's buttons would.
// A button's name (SwitchLeft, LoadLevel3, CloseLevel, StopWebCam, ...), "press NAME" or "release NAME" for a ControlsButtonType, "frames N".
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// --no-camera makes the camera prompt count as refused.
Scene scene = Scene.Load(!args.Contains("--no-camera"));
PrintState();
string line;
while((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames;
	try {
		// IsDefined comes first, so a word that is not a button name (compared case-sensitively)
		// is skipped instead of making Enum.Parse throw.
		if(words.Length == 2 && (words[0] == "press" || words[0] == "release") && Enum.IsDefined(typeof(ControlsButtonType), words[1])) {
			Main.Instance.SetBoolByButtonType(Enum.Parse<ControlsButtonType>(words[1]), words[0] == "press");
		} else if(words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out frames)) {
			for(int i = 0; i < frames; i++) {
				scene.Frame();
			}
		} else if(words.Length == 1) {
			foreach(MonoBehaviour script in new MonoBehaviour[] { SelectLevel.Instance, Main.Instance, WebCamHandler.Instance }) {
				// Only public parameterless methods declared on the script's own class match. The
				// first script in this order that has the name takes the tap, and an unknown name
				// does nothing.
				MethodInfo button = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if(button != null) {
					button.Invoke(script, null);
					break;
				}
			}
		}
	} catch(TargetInvocationException e) {
		// Unity logs a script's exception and goes on with the next frame.
		Console.WriteLine("exception: " + e.InnerException.Message);
	}
	PrintState();
}

void PrintState() {
	string level = "";
	if(Main.Instance.gameStarted) {
		Transform t = Main.Instance.activeLevel.transform;
		level = $"; level {Main.Instance.levelIndex + 1} at ({t.localPosition.x:0.##}, {t.localPosition.y:0.##}) scale {t.localScale.x:0.##}";
	}
	AudioSource sound = SoundPlayer.Instance.GetComponent<AudioSource>();
	// With no texture this is null, which the Object-to-bool conversion reads as off.
	WebCamTexture camera = WebCamHandler.Instance.GetComponent<UITexture>().mainTexture as WebCamTexture;
	Console.WriteLine($"menu {Menu.Instance.state}; chosen level {SelectLevel.Instance.levelIndex + 1}{level}; copter sound {(sound.isPlaying ? "on" : "off")} at {sound.volume:0.##}; camera {(camera && camera.isPlaying ? "on" : "off")}");
}
