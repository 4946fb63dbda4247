/*
 * Splash screen that draws the Logo texture across the middle of the screen and loads Scene1 once
 * switchSceneTimer seconds have passed.
 */
using UnityEngine;

public class Preloader : MonoBehaviour {
	
	private float timer;
	public float switchSceneTimer;
	
	public Texture Logo;
	public float a;

	private void Awake () {
	}
	
	private void Update (){
		
		timer += Time.deltaTime;
		if (timer > switchSceneTimer){
			Application.LoadLevel ("Scene1");
			timer = 0f;
		}
		
	}
	
	private void OnGUI (){
		GUI.DrawTexture (new Rect (0, Screen.height/5, Screen.width, Screen.height/1.7f), Logo);
	}
}
