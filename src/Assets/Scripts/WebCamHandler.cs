using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the first camera's feed on the attached UITexture. Start runs as a coroutine that waits
/// for webcam permission, then creates a WebCamTexture at the requested size and 24 fps, assigns it
/// to the texture and its material, and plays it. resultString records which branch ran, and
/// StopWebCam stops playback only if a texture exists and is playing.
/// </summary>
public class WebCamHandler : MonoBehaviour {
	public static WebCamHandler Instance;
	public bool iosFix;
	public int requestWidth = 320;
	public int requestHeight = 240;
	
	private WebCamTexture webcam;
	private UITexture texture;
	private WebCamDevice[] devices;
	private string deviceName;
	private WebCamTexture wct;
	private string resultString;
	private bool update = false;
	private Color32[] data;
	private Quaternion baseRotation;
	
	private void Awake() {
		texture = GetComponent<UITexture>();
		
		SwitchOffIfWP8();
		IOSFix();
		
		Instance = this;
	}
	
	private IEnumerator Start () {
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
		
		if(Application.HasUserAuthorization(UserAuthorization.WebCam)) {
			devices = WebCamTexture.devices;
			// Takes the first listed device; an empty device list throws here.
			deviceName = devices[0].name;
			
			wct = new WebCamTexture(deviceName, requestWidth, requestHeight, 24);
			texture.mainTexture = wct;
			texture.material.mainTexture = wct;
			
			baseRotation = transform.rotation;
			
			wct.Play();
			
			resultString = "no problems";
		} else {
			resultString = "no permission!";
		}
	}

	private void Update () {
    	if(wct) {
		}
	}
	
	public void StopWebCam() {
		if((wct != null) && (wct.isPlaying)) {
			wct.Stop();
		}
	}
	
	private void SwitchOffIfWP8() {
	}
	
	private void IOSFix() {
	}
}
