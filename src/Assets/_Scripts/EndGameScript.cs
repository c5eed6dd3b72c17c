/*
 * Runs the end credits scene. Start widens the background on iPhone 5 aspect screens and hides the
 * loading hourglass off-screen. It starts menu music only if none is already playing and keeps
 * that music alive across scene loads. It also tints the background and shadows and fills the body
 * and shadow text. Update waits pauseDelay seconds, then scrolls the text parent upward. A tap, or
 * timeToScrollAll seconds of scrolling, shows the hourglass and sets a flag so the menu scene
 * loads on the next frame; Escape loads it at once.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour {
	
	public Transform loadingHourglass;
	
	public GameObject soundButtonPress;
	public GameObject soundMenuMusic;
	
	private TextMesh titleMesh;
	private TextMesh bodyMesh;
	private TextMesh titleMeshShadow;
	private TextMesh bodyMeshShadow;
	
	public Transform textTitle;
	public Transform textBody;
	public Transform textTitleShadow;
	public Transform textBodyShadow;
	
	public Transform scrollingTextParent;
	
	public Transform endgameBackground;
	
	/// <summary>
	/// The scene is still for 2.8 s, then scrolls for 41 s at 0.7 units per second, moving the text
	/// about 28.7 units before the scene ends by itself.
	/// </summary>
	float pauseDelay = 2.8f;
	float pauseTimer = 0;
	
	float timeToScrollAll = 41.0f;
	float timeSinceStart = 0.0f;
	
	/// <summary>
	/// Returns false, so the music check below never holds back playback.
	/// </summary>
	public bool IsIpodMusicPlaying() {
		return false;
	}
	
	
	bool loadMenuNextFrame = false;
	
	bool firstLoad = true;
	bool pauseFinished = false;
	bool startMenuMusic = false;
	
	
	// Use this for initialization
	void Start () {			
        // Achievements are synched on entry only when scoreLagIssues is set.
        if(GlobalSettings.scoreLagIssues)
        {
            GlobalSettings.SynchAchievements(true);
        }
       
        if(GlobalSettings.IsIphone5Aspect()) {
            endgameBackground.localScale = new Vector3(1.3f * endgameBackground.localScale.x, 1.0f * endgameBackground.localScale.y , 1.0f * endgameBackground.localScale.z );
        }
        
		// Places the hourglass at the top-right corner of the main camera, then hides it until the
		// scene is about to leave.
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_RIGHT, 1, 1, loadingHourglass, Camera.main);
        HideGUIButton(loadingHourglass);
        
        HideGUIButton(loadingHourglass);
		
		// Music that GlobalSettings already holds and that is playing is left alone; otherwise
		// this scene's clip becomes the shared one.
		if(GlobalSettings.soundMenuMusic != null) {
			if(GlobalSettings.soundMenuMusic.audio.isPlaying) {
				startMenuMusic = false;
            }
            else {
                startMenuMusic = true;
            }
		}
        else {
            startMenuMusic = true;
        }
        
        if(startMenuMusic) {
            if(GlobalSettings.soundEnabled) {
                if(!IsIpodMusicPlaying()) {
                GlobalSettings.soundMenuMusic = soundMenuMusic;
		        soundMenuMusic.audio.Play();
		        // Keeps the music object alive when the menu scene loads, so the track carries on.
		        DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
            }
            }
        }
		
		endgameBackground.renderer.material.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		
		titleMesh = (TextMesh) textTitle.GetComponent("TextMesh");
		bodyMesh = (TextMesh) textBody.GetComponent("TextMesh");
		titleMeshShadow = (TextMesh) textTitleShadow.GetComponent("TextMesh");
		bodyMeshShadow = (TextMesh) textBodyShadow.GetComponent("TextMesh");
		
		textTitleShadow.renderer.material.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		bodyMeshShadow.renderer.material.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		
		
		bodyMesh.text = @"Stickman Snowboarder - (c) Northwind Studio 2012



Published by Bluepeak Publishing Company
visit publisher.example for more great games



Developed by Northwind Studio


Programming - Oscar Quill
Design - Tom Ardent
Game Art - Felix Morrow
Music - Ivo Kestrel
Cinematic - Hugo Lark



Beta Testers:
Sam Field              Rosa Vale
Priya Quill                Kai Rune
Leo Marsh            Owen Pike
Eli Ford            Noah Grey
Ida Stone                Remy Cole
Yuri Banks           Zane Holt




Northwind Studio thanks:
Hugo Lark, Priya Quill, Gil at Prime31
Nora Beck, Abe & Lena Frost
Cody Ray, Drew Nash, Finn Roe at Coralfin
Jude Hale, Uma & Vic Quill, Remy Cole
Tess & Rory Vance, Ada & Theo Crane
Cal & June Royce, Q-Ray and Ezra Wilde
Milo Dunn-Price, Reed Calloway, Seth Ormond
boardshop.example, Leo Marsh, Vince Q Lowe
Corner Cafe, Harborview, Anyone else we forgot...







Keep Riding...";
// Shadow meshes copy the text so both layers always match; the title keeps whatever text the scene
// gave it.
bodyMeshShadow.text = bodyMesh.text;
titleMeshShadow.text = titleMesh.text;
	}
	
	void PlayAudio(GameObject audioObj)
    {
        if (GlobalSettings.soundEnabled) {
            audioObj.audio.volume = (GlobalSettings.soundVolume / 100f) * 1.0f;
            audioObj.audio.Play();
        }
    }
    
    /// <summary>
    /// Hides a transform by moving it 99999 units left; the -200 test makes repeated calls do
    /// nothing, and ShowGUIButton moves it back only while it is hidden.
    /// </summary>
    void HideGUIButton(Transform buttonToHide) {
        if(buttonToHide.position.x > -200) {
            buttonToHide.position = new Vector3(buttonToHide.position.x - 99999, buttonToHide.position.y, buttonToHide.position.z);
        }
    }
    
    void ShowGUIButton(Transform buttonToShow) {
        if(buttonToShow.position.x < -200) {
            buttonToShow.position = new Vector3(buttonToShow.position.x + 99999, buttonToShow.position.y, buttonToShow.position.z);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
		// Escape, which is also the Android back key, leaves at once without the hourglass.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
			return;
		}
		
		if(firstLoad) {
			firstLoad = false;
		}
		
		if(pauseFinished == false) {
			pauseTimer += Time.deltaTime;
			if(pauseTimer > pauseDelay) {
				pauseFinished = true;
			}
		}
		else {			
			timeSinceStart += Time.deltaTime;
			
			scrollingTextParent.Translate(0, 0.7f * Time.deltaTime, 0);
		}
		
		// Because the load waits until the next Update, the frame that shows the hourglass is
		// rendered first.
		if(loadMenuNextFrame) {
			Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
			return;
		}
		
		// Taps also count during the opening pause, so the credits can be skipped before they
		// scroll.
		if(Input.GetButtonDown("Fire1")) {
            ShowGUIButton(loadingHourglass);
			loadMenuNextFrame = true;
			PlayAudio(soundButtonPress);
		}
		else if(timeSinceStart > timeToScrollAll) {
            ShowGUIButton(loadingHourglass);
			loadMenuNextFrame = true;
		}
		
	}
}
