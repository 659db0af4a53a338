/*
 * Runs the main menu scene. Start normalizes the stored music and sound settings. Update plays
 * timed music cues, toggles the quit dialog on Escape and sets listener volume. OnGUI draws the
 * active screen and handles its buttons. Screens pass control by flipping shared flags, so each
 * button sets the next screen's flag and clears its own. Because a flag changed late in OnGUI only
 * affects blocks drawn after it, some screens appear only on the next pass. Time.timeScale is held
 * at 0 while settings or the quit dialog shows, and set back to 1 on leaving them.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The main menu, drawn on every OnGUI pass from flags. menu_bool shows the title screen,
/// level_bool level select, SettingBool settings, HelpTextureBool help, buttons_bool the bottom
/// button row, and the static isQuit the quit dialog. Music and sound settings are stored in
/// PlayerPrefs as the strings True and False.
/// </summary>
[System.Serializable]
public class Menu22 : MonoBehaviour
{
	Texture2D mainMenuBtnBG;
	Texture missionBtn;
	Texture helpBtn;
	Texture helpText;
	Texture startBtn;
	Texture instructionBG;
	Texture backText;
	Texture musicOnText;
	Texture musicOffText;
	Texture texShare;
	Texture texApp;
	Texture texSoundOn;
	Texture texSoundOff;
	Texture texTitle;
	Texture texBG;
    public Texture mainscreen_bg;
    public Texture locked;
    public Texture texQuit;
    Texture sett;
    public Texture SettingBG;
    public Texture level_bg;
    bool level_bool;
    bool level1_bool;
    bool level1_hov;
    bool level2_hov;
    bool level3_hov;
    bool level4_hov;
    bool level5_hov;
    bool level6_hov;
    bool level7_hov;
    bool level8_hov;
    bool level9_hov;
    bool level10_hov;
    bool loading_bool;




    /// <summary>
    /// Delay Load waits after starting the activity indicator; it stays at 0 as declared.
    /// </summary>
    float loadingcount = 0;
    public Texture loading_tex;
    public Texture loading2_tex;
    float menu_button;
    float level1_botton;
    float level2_botton;
    float level1_play;
    float level2_play;
    float moveRDia;
    bool level2_bool;
    bool level3_bool;
    bool level4_bool;
    bool level5_bool;
    bool level6_bool;
    bool level7_bool;
    bool level8_bool;
    bool level9_bool;
    bool level10_bool;
    public static bool level1_select_bool;
    public static bool level2_select_bool;
    Texture Close_Btn;
    public Texture hlp;
    public Texture menuBG;
    public Texture title;
    /// <summary>
    /// Starts true so the title screen shows on the first pass.
    /// </summary>
    bool menu_bool = true;
    public Texture title1;
    public Texture Logo_text;
    bool SettingBool;
    /// <summary>
    /// Starts true so the bottom button row shows on the first pass.
    /// </summary>
    bool buttons_bool = true;
    bool HelpTextureBool;

    Texture texTryMe;
    public AudioClip buttonClick;
    /// <summary>
    /// Being static, isQuit is shared by every Menu22 and keeps its value across scene loads until
    /// something sets it.
    /// </summary>
    public static bool isQuit;

    /// <summary>
    /// Buttons take their look by index from mySkin.customStyles, up to index 31, so reordering
    /// styles in the skin changes which image each button shows.
    /// </summary>
    public GUISkin mySkin;
    /// <summary>
    /// SW and SH are read once, in Start, as the engine gives field initializers no screen, so
    /// rects built from them keep that size. The few rects that use Screen.width directly follow
    /// later size changes.
    /// </summary>
    float SW;
   float SH;
    Rect rectTryMe;
    bool istexTryMe = true;



 
   
    public GameObject Music;
    public AudioClip music1,music2;
    /// <summary>
    /// Each flag lets its music cue fire once and is cleared when that cue plays.
    /// </summary>
    bool music1_bol = true, music2_bol = true,music3_bol=true;
    int seconds,seconds1;
	/// <summary>
	/// Countdown in seconds that drives the music cues; it starts at 70 and keeps falling past
	/// zero.
	/// </summary>
	float time=70;
	float time1;
    

	public void Start()
	{
        SW = Screen.width;
        SH = Screen.height;
        // Square with a side of 0.256 of screen height, placed in the bottom-left corner.
        rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);

        // Any stored value other than False, including an unset key, is rewritten as True. Music
        // therefore defaults to on, and later checks only ever see True or False.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        // The same normalization for SoundOn, which gates the button click sounds.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }

		 level1_hov = false;
         level2_hov = false;
         level3_hov = false;
         level4_hov = false;
         level5_hov = false;
         level6_hov = false;
         level7_hov = false;
         level8_hov = false;
         level9_hov = false;
         level10_hov = false;
         loading_bool = false;
         PlayerPrefs.SetString("showoption", "true");

	}
	

	public void Update()
	{

		// Time.deltaTime is scaled by timeScale, so the countdown, and with it the music cues,
		// stops while settings or the quit dialog holds timeScale at 0.
		time -= Time.deltaTime;

		 // The cast truncates, so seconds reads 69 for the whole span where time is between 69 and
		 // 70. Each cue's condition therefore holds over many frames, and its flag makes it fire
		 // once.
		 seconds = (int)time;

            // A cue plays only if MusicOn is True while the countdown is on its second. A cue
            // missed while muted is not replayed, because that second passes.
            if (PlayerPrefs.GetString("MusicOn") == "True" && music1_bol && seconds == 69)
            {
                music1_bol = false;
                audio.PlayOneShot(music1, 5);
            }
            if (PlayerPrefs.GetString("MusicOn") == "True" && music2_bol && seconds == 50)
            {
                music1_bol = false;
                music2_bol = false;
                audio.PlayOneShot(music2, 5);
            }
            // The 30-second cue plays music2 again, guarded by its own flag music3_bol.
            if (PlayerPrefs.GetString("MusicOn") == "True" && music3_bol && seconds == 30)
            {
                music3_bol = false;
                music1_bol = false;
                music2_bol = false;
                audio.PlayOneShot(music2, 5);
            }


        
       


		   // Opening the dialog this way leaves timeScale to OnGUI, which sets it to 0 on each
		   // pass while isQuit holds.
		   if (Input.GetKeyDown (KeyCode.Escape)) {
				print ("escapeeeeeeeeeeeeeeeeeeeeeeeeeee");
				isQuit = !isQuit;
				// Closing the dialog by the key resumes time, as its No button does.
				if (!isQuit)
					Time.timeScale = 1;
			}


            // The music setting drives the global listener volume, so turning MusicOn off also
            // silences button clicks and every other sound in the scene, whatever SoundOn says.
            if (PlayerPrefs.GetString("MusicOn") == "True")
                AudioListener.volume = 1;
            if (PlayerPrefs.GetString("MusicOn") == "False")
                AudioListener.volume = 0;

        }

/// <summary>
/// Coroutine that shows the large handheld activity indicator and then waits loadingcount seconds;
/// it never stops the indicator itself.
/// </summary>
public IEnumerator Load(){
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large); 
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(loadingcount);
}






    public void OnGUI()
    {


        // loading_bool chooses the full-screen backdrop: the loading image once a level button has
        // been pressed, the menu background otherwise.
        if (loading_bool == true)
        {
            GUI.DrawTexture(new Rect(SW * 0.0f, SH * 0f, SW * 1f, SH * 1f), loading_tex);
        }


        if (loading_bool == false)
        {
            GUI.DrawTexture(new Rect(SW * 0.0f, SH * 0f, SW * 1f, SH * 1f), mainscreen_bg);
        }



        // The quit dialog hides the level panel, as it does the title screen.
        if (level_bool == true && loading_bool==false && !isQuit)
        {
            // Reset on every pass while level select is shown.
            Time.timeScale = 1;
            GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.9f, Screen.height * 0.7f), level_bg);


            // Back button that hides the level panel and brings back the title screen and the
            // bottom row.
            if (GUI.Button(new Rect(SW * 0.04f, SH * 0.875f, SW * 0.16f, SH * 0.09f), string.Empty, mySkin.customStyles[15]))
            {
                Time.timeScale = 1;
                level_bool = false;
                buttons_bool = true;
                menu_bool = true;
            }

            //level 1
            if (GUI.Button(new Rect(SW * 0.19f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[16]))
            {
                //level 1 game play
                loading_bool = true;
                // Only the level 1 button starts the Load coroutine before loading; the other
                // level buttons call LoadLevel directly.
                StartCoroutine("Load");
                Application.LoadLevel(1);
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    audio.PlayOneShot(buttonClick, 2);
                }
            }

            //Level 2
            if (PlayerPrefs.GetString("level2_unlock_bool") == "true")
            {
                // A locked level draws customStyles[31] in the same slot, with a button that does
                // nothing when clicked. A level counts as unlocked only when its preference is
                // exactly lowercase true, unlike the True used by the sound settings.
                if (GUI.Button(new Rect(SW * 0.32f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[17]))
                    {
                    // Setting loading_bool first makes any further OnGUI pass in this scene draw
                    // loading_tex and skip the level panel.
                    loading_bool = true;
                    Application.LoadLevel(2);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
                else
                {
                if (GUI.Button(new Rect(SW * 0.32f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                    {
                        
                }
            }

            //Level 3
            if (PlayerPrefs.GetString("level3_unlock_bool") == "true")
            {
                // Styles jump from 17 to 23 here: levels 3 to 10 use customStyles[23] to [30].
                if (GUI.Button(new Rect(SW * 0.45f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[23]))
                {
                    loading_bool = true;
                    Application.LoadLevel(3);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.45f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {

                }
            }

            //Level 4
            if (PlayerPrefs.GetString("level4_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.58f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[24]))
                {
                    loading_bool = true;
                    Application.LoadLevel(4);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.58f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {

                }
            }



            if (PlayerPrefs.GetString("level5_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.71f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[25]))
                {
                    loading_bool = true;
                    Application.LoadLevel(5);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {

                if (GUI.Button(new Rect(SW * 0.71f, SH * 0.27f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {

                }
            }

            if (PlayerPrefs.GetString("level6_unlock_bool") == "true")
            {
                // The second row reuses the five x positions of the first, 0.19 to 0.71 of SW and
                // 0.13 apart, at 0.45 of SH instead of 0.27. Levels 6 to 10 load scenes 6 to 10.
                if (GUI.Button(new Rect(SW * 0.19f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[26]))
                {
                    loading_bool = true;
                    Application.LoadLevel(6);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.19f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {
     
                }
            }




            if (PlayerPrefs.GetString("level7_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.32f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[27]))
                {
                    loading_bool = true;
                    Application.LoadLevel(7);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.32f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {


                }
            }





            if (PlayerPrefs.GetString("level8_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.45f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[28]))
                {
                    loading_bool = true;
                    Application.LoadLevel(8);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.45f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {
 
                }
            }



            if (PlayerPrefs.GetString("level9_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.58f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[29]))
                {
                    loading_bool = true;
                    Application.LoadLevel(9);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.58f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {

                }
            }

            if (PlayerPrefs.GetString("level10_unlock_bool") == "true")
            {
                if (GUI.Button(new Rect(SW * 0.71f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[30]))
                {
                    loading_bool = true;
                    Application.LoadLevel(10);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.71f, SH * 0.45f, SW * 0.08f, SH * 0.1f), string.Empty, mySkin.customStyles[31]))
                {

                }
            }
        }




 		// The skin is set only after the level panel. Those buttons pass mySkin styles explicitly,
 		// so they do not rely on it.
 		GUI.skin = mySkin;
		// Drawn only while the quit dialog is closed and no other screen has cleared menu_bool. It
		// paints mainscreen_bg again over the backdrop, then menuBG and the title1 banner.
		if (!isQuit && menu_bool == true)
		{
            GUI.DrawTexture(new Rect(SW * 0.0f, SH * 0f, SW * 1f, SH * 1f), mainscreen_bg);
            GUI.DrawTexture(new Rect(SW * 0.0f, SH * 0f, SW * 1f, SH * 1f), menuBG);
            GUI.DrawTexture(new Rect(SW * 0.1f, SH * 0.15f, SW * 0.9f, SH * 0.15f), title1);
		}
	// Help is drawn over the other screens and is not hidden by isQuit. Any key press closes it.
	if (HelpTextureBool == true)
        {
            GUI.DrawTexture(new Rect(SW * 0.01f, SH * 0.02f, SW * 0.97f, SH * 0.95f), hlp);
         

            // OnGUI can run several times per frame, but Input.anyKeyDown stays true for the whole
            // frame, so every pass of that frame sees the same press.
            if (Input.anyKeyDown)
            {
                HelpTextureBool = false;
                // Invoke with a 0 delay schedules Button_true instead of calling it, so the bottom
                // row returns on a later update rather than in this pass.
                Invoke("Button_true", 0f);
            }
        }

if (!isQuit)
{
          

		
			if (buttons_bool)
            {
			
									
				 	// Settings button. The settings block further down runs in this same pass, so
				 	// the panel appears at once.
				 	if (GUI.Button(new Rect(SW * 0.32f, SH * 0.875f, SW * 0.12f, SH * 0.06f), sett,mySkin.customStyles[2]))
					{
                    SettingBool = true;
                    buttons_bool = false;

                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }

					}
        
			
	
            

		        // Help button; unlike the other bottom-row buttons, it plays no click sound.
		        if (GUI.Button(new Rect(SW * 0.56f, SH * 0.875f, SW * 0.08f, SH * 0.06f), helpBtn, mySkin.customStyles[5]))
                {
                    HelpTextureBool = true;
                    buttons_bool = false;
		        }


                // Level select button. The level panel is drawn earlier in OnGUI, so it first
                // appears on the next pass.
                if (GUI.Button(new Rect(SW * 0.08f, SH * 0.875f, SW * 0.08f, SH * 0.06f), string.Empty,mySkin.customStyles[1]))
				{

                    Time.timeScale = 1;                                  
                    menu_bool = false;
                    buttons_bool = false;

                    level_bool = true;

                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }

                    

				}
				// Opens a store page in the browser; the Android branch and the other branch pass
				// the same address.
				if (GUI.Button(new Rect(SW * 0.785f, SH * 0.875f, SW * 0.08f, SH * 0.06f), string.Empty,mySkin.customStyles[3]))
				{
					
                    if (Application.platform == RuntimePlatform.Android)
						Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
					else
						Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
				}
           
		
            }

            // !level_bool keeps settings hidden while the level panel shows. While settings are
            // up, timeScale is held at 0 on every pass, and menu_bool is cleared so the title
            // screen is not drawn under the panel.
            if (SettingBool && !level_bool)
            {

                Time.timeScale = 0;
                GUI.DrawTexture(new Rect(SW * 0.08f, SH * 0.15f, SW * 0.85f, SH * 0.65f), SettingBG);
                menu_bool = false;
                // Each toggle shows the current state and flips the stored string. Update applies
                // MusicOn to the listener volume on the next frame.
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.45f, SH * 0.45f, SW * 0.17f, SH * 0.08f), musicOnText, mySkin.customStyles[6]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(SW * 0.45f, SH * 0.45f, SW * 0.17f, SH * 0.08f), musicOffText, mySkin.customStyles[7]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
                        PlayerPrefs.Save();
                    }
                }
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.7f, SH * 0.45f, SW * 0.17f, SH * 0.08f), texSoundOn, mySkin.customStyles[9]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(SW * 0.7f, SH * 0.45f, SW * 0.17f, SH * 0.08f), texSoundOff, mySkin.customStyles[10]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                    }
                }
                // Close brings back the bottom row, normal time and the title screen. The title
                // reappears from the next pass, since its block ran earlier in this one.
                if (GUI.Button(new Rect(SW * 0.2f, SH * 0.45f, SW * 0.17f, SH * 0.08f), Close_Btn, mySkin.customStyles[8]))
                {

                    SettingBool = false;
                    buttons_bool = true;
                    Time.timeScale = 1;
                    print("Press ho raha haiiiiiiiiiiii");
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                    menu_bool = true;

                }
            } 
        }
        else
        {
            // Quit dialog, shown in place of the bottom row and settings whenever isQuit is set.
            // It holds timeScale at 0 on every pass.
            GUI.DrawTexture(new Rect(SW * 0.0f, SH * 0f, SW * 1f, SH * 1f), mainscreen_bg);
            GUI.DrawTexture(new Rect(SW * 0.08f, SH * 0.15f, SW * 0.85f, SH * 0.65f), texQuit);
            Time.timeScale = 0;
	

            // Yes quits the application; in the editor Application.Quit is ignored, so the dialog
            // stays open there.
            if (GUI.Button(new Rect(SW * 0.3f, SH * 0.475f, SW * 0.12f, SH * 0.08f),string.Empty,mySkin.customStyles[20]))
                    {
                       
                       
                              
                        Application.Quit();
                        Debug.Log("Yes BUtton Clicked");

                    }

            // No closes the dialog and restores time, just as the Escape key does.
            if (GUI.Button(new Rect(SW * 0.54f, SH * 0.475f, SW * 0.09f, SH * 0.08f), string.Empty,mySkin.customStyles[19]))
                        {
                            Time.timeScale = 1;

                            Debug.Log("No BUtton Clicked");
                            isQuit = false;
                        }

                   
		}
    }
	
	/// <summary>
	/// Called through Invoke when help closes, to show the bottom row again.
	/// </summary>
	public void Button_true()
	{
		buttons_bool = true;
	}



   


}
