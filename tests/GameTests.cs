/*
 * Checks the game's scripts on the stubbed engine. Each test builds a scene with Scene.Load and
 * drives it in two ways: by calling button methods on SelectLevel, Main and WebCamHandler, and by
 * holding ControlsButtonType buttons over frames. It then asserts on the menu state, on which
 * containers and levels are active, on the active level's transform, the loop sound and the camera
 * texture. Expected positions and scales follow from the fixed 0.02 frame step.
 */
using UnityEngine;
using Xunit;
using static ControlsButtonType;

// One class: the game's singletons are static, so its tests don't run in parallel.
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test loads its own scene; the fields below
	/// run in order and read that scene's objects.
	/// </summary>
	private Scene scene = Scene.Load(true);
	private SelectLevel select = SelectLevel.Instance;
	private AudioSource sound = SoundPlayer.Instance.GetComponent<AudioSource>();
	
	/// <summary>
	/// Holds the buttons down for the given number of frames, then releases them, so the motion
	/// covers exactly those frames.
	/// </summary>
	private void Fly(int frames, params ControlsButtonType[] buttons) {
		foreach(ControlsButtonType button in buttons) {
			Main.Instance.SetBoolByButtonType(button, true);
		}
		for(int i = 0; i < frames; i++) {
			scene.Frame();
		}
		foreach(ControlsButtonType button in buttons) {
			Main.Instance.SetBoolByButtonType(button, false);
		}
	}
	
	private Vector3 Position { get { return Main.Instance.activeLevel.transform.localPosition; } }
	private float Scale { get { return Main.Instance.activeLevel.transform.localScale.x; } }
	
	[Fact]
	public void LevelSelectShowsAtStart() {
		Assert.Equal(MenuState.LevelSelect, Menu.Instance.state);
		Assert.True(select.levelSelectContainer.activeSelf && !select.gameContainer.activeSelf);
		Assert.True(select.levels[0].activeSelf && !select.levels[1].activeSelf);
	}
	
	[Fact]
	public void SwitchingChoosesTheNextAndPreviousLevel() {
		select.SwitchRight();
		Assert.True(select.levelIndex == 1 && select.levels[1].activeSelf && !select.levels[0].activeSelf);
		select.SwitchLeft();
		Assert.True(select.levelIndex == 0 && select.levels[0].activeSelf && !select.levels[1].activeSelf);
	}
	
	[Fact]
	public void SwitchingWrapsAtBothEnds() {
		select.SwitchLeft();
		Assert.True(select.levelIndex == 5 && select.levels[5].activeSelf && !select.levels[0].activeSelf);
		select.SwitchRight();
		Assert.True(select.levelIndex == 0 && select.levels[0].activeSelf && !select.levels[5].activeSelf);
	}
	
	[Fact]
	public void LoadingStartsTheChosenOrNumberedLevelWithTheCopterSound() {
		select.SwitchRight();
		select.LoadLevel();
		Assert.Equal(MenuState.Game, Menu.Instance.state);
		Assert.True(select.gameContainer.activeSelf && !select.levelSelectContainer.activeSelf);
		Assert.Same(Main.Instance.levels[1], Main.Instance.activeLevel);
		Assert.True(Main.Instance.activeLevel.activeSelf);
		Assert.Same(Main.Instance.copterSound, sound.clip);
		Assert.True(sound.isPlaying && sound.loop);
		Assert.Equal(0.5f, sound.volume);
		select.LoadLevel5();
		Assert.Same(Main.Instance.levels[4], Main.Instance.activeLevel);
	}
	
	[Fact]
	public void DirectionButtonsMoveTheLevelEachFrame() {
		select.LoadLevel1();
		Fly(1, Right);
		Fly(1, Top);
		// One frame held moves the level 0.4 units: with deltaTime 0.02 that is 20 units a second
		// at scale 1, so 400 becomes 400.4.
		Assert.Equal(400.4f, Position.x, 3);
		Assert.Equal(240.4f, Position.y, 3);
	}
	
	[Fact]
	public void TheLevelStopsAtTheFieldsEdges() {
		select.LoadLevel1();
		// At 0.4 a frame, 2000 frames cover 800 units, more than the 400 and 240 to the corner, so
		// only the field's edge stops the level at (0, 0).
		Fly(2000, Left, Bottom);
		Assert.True(Position.x == 0 && Position.y == 0);
		Fly(3000, Right, Top);
		Assert.True(Position.x == 800 && Position.y == 480);
	}
	
	[Fact]
	public void ZoomButtonsScaleTheLevelAndItsSpeed() {
		select.LoadLevel1();
		Fly(20, ZoomIn);
		Assert.Equal(1.65f, Scale);
		Fly(1, Right);
		// Speed grows with scale: 0.4 times 1.65 gives 0.66 in one frame.
		Assert.Equal(400.66f, Position.x, 3);
		Fly(20, ZoomOut);
		Assert.Equal(0.3f, Scale);
	}
	
	[Fact]
	public void TheLoopVolumeFollowsTheScale() {
		select.LoadLevel1();
		Fly(1, ZoomIn);
		Assert.True(Scale > 1);
		// At the top scale of 1.65 this formula gives full volume, 1.
		Assert.Equal(0.3f + 0.7f * Scale / 1.65f, sound.volume, 4);
	}
	
	[Fact]
	public void ClosingALevelReturnsToTheLevelSelect() {
		select.LoadLevel1();
		Fly(10, Right, ZoomIn);
		Main.Instance.CloseLevel();
		Assert.Equal(MenuState.LevelSelect, Menu.Instance.state);
		Assert.True(select.levelSelectContainer.activeSelf && !select.gameContainer.activeSelf);
		Assert.False(Main.Instance.activeLevel.activeSelf);
		Assert.True(Position.x == 400 && Position.y == 240 && Scale == 1);
		Assert.False(sound.isPlaying);
	}
	
	[Fact]
	public void TheCameraShowsOnTheTextureUntilStopped() {
		UITexture texture = WebCamHandler.Instance.GetComponent<UITexture>();
		Assert.Null(texture.mainTexture);
		// The camera shows only after a frame, since the permission answer is given after Start.
		scene.Frame();
		WebCamTexture camera = (WebCamTexture)texture.mainTexture;
		Assert.Same(camera, texture.material.mainTexture);
		Assert.True(camera.isPlaying);
		WebCamHandler.Instance.StopWebCam();
		Assert.False(camera.isPlaying);
		// A second stop leaves the camera stopped.
		WebCamHandler.Instance.StopWebCam();
		Assert.False(camera.isPlaying);
	}
	
	[Fact]
	public void ARefusedCameraShowsNothing() {
		scene = Scene.Load(false);
		scene.Frame();
		Assert.Null(WebCamHandler.Instance.GetComponent<UITexture>().mainTexture);
		// Stopping when there is no camera must not throw.
		WebCamHandler.Instance.StopWebCam();
	}
}
