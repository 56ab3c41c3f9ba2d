/*
 * Pans and zooms the active level object under held control buttons, once per frame while
 * gameStarted is true. Button states live in buttonsList, which Awake fills and
 * SetBoolByButtonType updates. LoadLevel activates a level, starts the copter loop sound and reads
 * clamping bounds from the parent widget. CloseLevel reverses this and returns to the level select
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {
	public static Main Instance;
	
	public bool gameStarted;
	public GameObject[] levels;
	public GameObject activeLevel;
	public int levelIndex;
	public AudioClip[] levelSounds;
	public AudioClip copterSound;
	/// <summary>
	/// These fields only seed buttonsList in Awake; later presses change buttonsList, not these
	/// fields.
	/// </summary>
	public bool leftPress, rightPress, bottomPress, topPress, zoomInPress, zoomOutPress;
	
	public float copterSpeed = 20.0f;
	public float copterScaleSpeed = 10.0f;
	/// <summary>
	/// x is the zoom-out scale target and y the zoom-in target; y also scales the loop volume.
	/// </summary>
	public Vector2 zoomBorders = new Vector2(0.3f, 1.65f);
	
	private float horizontalMove;
	private float verticalMove;
	private float zoom;
	private Vector2 moveVector;
	private Vector2 scaleVector;
	private Vector2 currentPosition;
	private Vector2 currentPosClamp;
	private Vector2 startVector;
	
	/// <summary>
	/// Tracks the level's x scale and multiplies pan speed, so a zoomed-in level pans faster.
	/// </summary>
	private float currentScaleValue = 1.0f;
	private bool canMove = true;
	/// <summary>
	/// Awake adds each of the six ControlsButtonType keys once, so the indexer lookups in
	/// CalcMoveVector and CalcZoom always find their key.
	/// </summary>
	private SortedDictionary<ControlsButtonType, bool> buttonsList = new SortedDictionary<ControlsButtonType, bool>();
	
	private int parentWidth;
	private int parentHeight;
	

	private void Awake() {
		Instance = this;
		
		buttonsList.Add(ControlsButtonType.Left, leftPress);
		buttonsList.Add(ControlsButtonType.Right, rightPress);
		buttonsList.Add(ControlsButtonType.Top, topPress);
		buttonsList.Add(ControlsButtonType.Bottom, bottomPress);
		buttonsList.Add(ControlsButtonType.ZoomIn, zoomInPress);
		buttonsList.Add(ControlsButtonType.ZoomOut, zoomOutPress);
	}

	private void Start () {
	}
	
	private void Update () {
		CopterMove();
	}
	
	private void CopterMove() {
		if(gameStarted) {
			CalcMoveVector();			
			CalcZoom();
		}		
	}
	
	private void CalcMoveVector() {
		// Each held button shifts the target by copterSpeed times scale, and opposite buttons
		// cancel; with speed 20 and scale 1, Left plus Top gives an offset of (-20, 20).
		currentPosition = moveVector = activeLevel.transform.localPosition;
		
		if(buttonsList[ControlsButtonType.Left]) {
			moveVector -= Vector2.right * copterSpeed * currentScaleValue;
		}
		if(buttonsList[ControlsButtonType.Right]) {
			moveVector += Vector2.right * copterSpeed * currentScaleValue;
		}
		if(buttonsList[ControlsButtonType.Top]) {
			moveVector += Vector2.up * copterSpeed * currentScaleValue;
		}
		if(buttonsList[ControlsButtonType.Bottom]) {
			moveVector -= Vector2.up * copterSpeed * currentScaleValue;
		}
		
		if((moveVector.x != currentPosition.x) || (moveVector.y != currentPosition.y)) {
			if(canMove) {
				
      			// The step is capped at speed times scale times deltaTime, which ties movement to
      			// time rather than frame rate: 20 * 1 * 0.016 gives 0.32 units per frame.
      			currentPosClamp = Vector3.MoveTowards(activeLevel.transform.localPosition, moveVector, copterSpeed * currentScaleValue * Time.deltaTime);
				
	      		// Keeps the level inside the parent widget's size, from 0 up to its width and
	      		// height.
	      		currentPosClamp.x = Mathf.Clamp(currentPosClamp.x, 0, parentWidth);
				currentPosClamp.y = Mathf.Clamp(currentPosClamp.y, 0, parentHeight);
				
	      		activeLevel.transform.localPosition = currentPosClamp;
				
			}
		}
	}
	
	private void CalcZoom() {		
		// ZoomIn wins when both zoom buttons are held; with neither held, the target becomes
		// Vector2.one.
		if(buttonsList[ControlsButtonType.ZoomIn]) {
			scaleVector.x = scaleVector.y = zoomBorders.y;
		} else if(buttonsList[ControlsButtonType.ZoomOut]) {
			scaleVector.x = scaleVector.y = zoomBorders.x;
		} else if((!buttonsList[ControlsButtonType.ZoomIn]) && (!buttonsList[ControlsButtonType.ZoomOut]) && (scaleVector != Vector2.one)) {
			scaleVector = Vector2.one;	
		}
		
		if(scaleVector != Vector2.one) { 
			activeLevel.transform.localScale = Vector3.MoveTowards(activeLevel.transform.localScale, scaleVector, copterScaleSpeed * Time.deltaTime);
			
			currentScaleValue = activeLevel.transform.localScale.x;
			
			// At full zoom-in, 0.3 + 0.7 * 1.65 / 1.65 = 1.0; at scale 0.3, the volume is about
			// 0.43.
			SoundPlayer.Instance.SetLoopVolume(0.3f + 0.7f * currentScaleValue / zoomBorders.y);
		}
	}
	
	public void SetBoolByButtonType(ControlsButtonType type, bool value) {
		buttonsList[type] = value;
	}
	
	public void LoadLevel(int levelIndex) {
		this.levelIndex = levelIndex;
		
		// Restores normal time so the deltaTime-based motion runs.
		Time.timeScale = 1.0f;	
		
		activeLevel = levels[levelIndex];
		activeLevel.SetActive(true);
		// Remembered so CloseLevel can put the level back where it started.
		startVector = activeLevel.transform.localPosition;
		
		SoundPlayer.Instance.PlayLoopSound(copterSound);
		SoundPlayer.Instance.SetLoopVolume(0.5f);
		
		gameStarted = true;
		
		parentWidth = activeLevel.transform.parent.GetComponent<UIWidget>().width;
		parentHeight = activeLevel.transform.parent.GetComponent<UIWidget>().height;
	}
	
	public void CloseLevel() {		
		gameStarted = false;
		
		SelectLevel.Instance.ShowLevelSelect();
		
		activeLevel.SetActive(false);
		// Position, scale and currentScaleValue are reset together, so the next load starts
		// unzoomed at its start point.
		activeLevel.transform.localPosition = startVector;
		activeLevel.transform.localScale = Vector3.one;
		
		currentScaleValue = 1.0f;
		
		SoundPlayer.Instance.StopLoopSound();
	}
}
