/*
 * Runs a full-screen banner with a back button and a get-it button, reading taps every frame. A
 * tap that raycasts onto a button tints it, plays the press sound and stores its ID. Update then
 * stops polling taps until UpdateButtonPressed has counted buttonPressedDelay seconds. At that
 * point it resets the tints and acts on the ID: back asks callbackMenuScript to close the banner,
 * and get-it opens a web page. Start stretches the background on iPhone 5 aspect screens and pins
 * the back button to the top-left corner.
 */
using UnityEngine;

public class AdBannerScript : MonoBehaviour {

    public enum AdGame {
        AD_GAME_IHZ,
        AD_GAME_BMX
    };

    /// <summary>
    /// Button IDs are compared against currentButtonID, which stays -1 until the first press.
    /// </summary>
    private int BUTTON_BACK = 0;
    private int BUTTON_GET_IT = 1;
    
    public Camera adBannerCamera;
    public Transform mainMenuBackground;
    public Transform mainMenuBackButton;
    public Transform mainMenuGetItButton;
    bool tappedOutsideButtons = false;
    /// <summary>
    /// Seconds a pressed button stays tinted before its action runs; at 60 fps, 0.2 s is about 12
    /// frames.
    /// </summary>
    private float buttonPressedDelay = 0.2f;
    private float buttonPressedTimer = 0.0f;
    private bool buttonPressed = false;
    private Color buttonPressedColor = new Color(0.6f, 0.6f, 0.6f, 1.0f);
    private Color buttonReleasedColor = Color.white;
    private int currentButtonID = -1;
    public MenuScript_A callbackMenuScript;
    
    AdGame currentAdGame;
    static public int rotationCount = 0;
    
    string gameURL = string.Empty;

    public GameObject soundButtonPress;
    
    
    // Use this for initialization
    void Start () {
        if (GlobalSettings.IsIphone5Aspect())
        {
            // Widens the background 20% in x and 4% in z and lowers it 8 units for the taller
            // screen; an x scale of 10 becomes 12.
            mainMenuBackground.localScale = new Vector3(mainMenuBackground.localScale.x * 1.2f, mainMenuBackground.localScale.y, mainMenuBackground.localScale.z * 1.04f);
            mainMenuBackground.position = new Vector3(mainMenuBackground.position.x, mainMenuBackground.position.y - 8, mainMenuBackground.position.z);
        }
        else
        {
        }

        // Offsets of 35 and 35 from the top-left corner are resolved by GlobalSettings against
        // adBannerCamera.
        GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 35, 35, mainMenuBackButton, adBannerCamera);
	}
	
	// Update is called once per frame
	void Update () {
        // While a press is pending, new taps are not read, so a second tap cannot replace
        // currentButtonID before the first action runs.
        if (buttonPressed)
            UpdateButtonPressed();
        else
            CheckForButtonPress();
	}
    
    void PlayAudio(GameObject audioObj)
    {
        if (GlobalSettings.soundEnabled) {
            // soundVolume is on a 0-100 scale; 75 gives an AudioSource volume of 0.75.
            audioObj.audio.volume = (GlobalSettings.soundVolume / 100f) * 1.0f;
            audioObj.audio.Play();
        }
    }

    /// <summary>
    /// Returns true for any Fire1 press this frame, even one outside both buttons; only a hit on a
    /// button sets buttonPressed, so a miss leaves polling on.
    /// </summary>
    bool CheckForButtonPress() {
        tappedOutsideButtons = false;
        
        if(Input.GetButtonDown("Fire1")) {
            if(CheckButtonHit(mainMenuBackButton)) {
                OnButtonPressed(BUTTON_BACK);
            }
            else if(CheckButtonHit(mainMenuGetItButton)) {
                OnButtonPressed(BUTTON_GET_IT);
            }
            else {
                tappedOutsideButtons = true;
            }
            if (!tappedOutsideButtons) {
                PlayAudio(soundButtonPress);
            }
            this.tappedOutsideButtons = false;
            // Restarts the count so the tint lasts a full buttonPressedDelay from this tap.
            this.buttonPressedTimer = 0.0f;
            return true;
        }

        return false;
    }

    
    void ResetButtonColours() {
        this.mainMenuBackButton.renderer.material.color = this.buttonReleasedColor;
        this.mainMenuGetItButton.renderer.material.color = this.buttonReleasedColor;
        this.buttonPressed = false;
    }
        
    /// <summary>
    /// The action runs on the first frame the timer reaches the delay, and only once, because
    /// ResetButtonColours clears buttonPressed and Update goes back to polling.
    /// </summary>
    void UpdateButtonPressed() {
        this.buttonPressedTimer += Time.deltaTime;
        if(this.buttonPressedTimer >= this.buttonPressedDelay) {
            this.ResetButtonColours();
            this.buttonPressedTimer = 0.0f;
            
            if(this.currentButtonID == BUTTON_BACK) {
                this.callbackMenuScript.CloseADBanner();
            }
            else if(this.currentButtonID == BUTTON_GET_IT) {
                Application.OpenURL("https://www.facebook.com/ExamplePublisher");
            }
        }
    }
    
    
    void OnButtonPressed(int buttonID) {
        if(buttonID == BUTTON_BACK) {
            this.mainMenuBackButton.renderer.material.color = this.buttonPressedColor;
        }
        else if(buttonID == BUTTON_GET_IT) {
            this.mainMenuGetItButton.renderer.material.color = this.buttonPressedColor;
        }
        
        this.currentButtonID = buttonID;
        this.buttonPressed = true;
    }
    
    
    /// <summary>
    /// Casts a ray from the main camera through the pointer and checks whether the first collider
    /// hit is buttonCheck; no hit, or a hit on any other object, returns false.
    /// </summary>
    bool CheckButtonHit(Transform buttonCheck) {
        Vector2 mousePos = Input.mousePosition;
        RaycastHit hit;
        
        Camera currentCamera = Camera.main;
        
        if(Physics.Raycast(currentCamera.ScreenPointToRay(mousePos), out hit)) {
            if(hit.transform.Equals(buttonCheck)) {
                return true;
            }
        }
        
        return false;
    }


}
