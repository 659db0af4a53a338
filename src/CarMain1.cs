/*
 * Runs one driving level. Start looks up the checkpoint count and countdown seconds for the loaded
 * scene index, clears the static counters of the clear1 to clear10 classes, and selects the
 * startup car. Each frame, Update runs the countdown, feeds the current pedal and steer values to
 * the selected car through SendInput, and handles keyboard shortcuts. OnGUI draws the HUD and the
 * option, pause, crash, timeout, win and lap-result panels, writes PlayerPrefs flags, and rebuilds
 * forwardValue, reverseValue and steerValue from touches or tilt for the next SendInput. State is
 * shared through static fields, PlayerPrefs strings such as "crashed", "clear", "tilt" and
 * "showoption", and Time.timeScale, which the panels set to 0 to freeze play.
 */
using UnityEngine;
using System;

[Serializable]
public class CarMain1 : MonoBehaviour
{
    public CarControl[] Cars;
    public int startupCar;
    public CameraControl MainCamera;
    /// <summary>
    /// When true, SendInput switches between drive and reverse only after the car has nearly
    /// stopped with both pedals released; when false, the gear follows forward speed and whichever
    /// pedal is pressed.
    /// </summary>
    public bool reverseRequiresStop;
    public Rigidbody Payload;
    public float slowTime = 0.25f;
    public bool showHelp;
    public bool guiEnabled = true;
    public GUITexture speedBOX;
    public GUIStyle BigTextStyle;
    public GUIStyle TextStyle;
    public GUIStyle BoxStyle;
    public GUISkin guiSkin;
    [NonSerialized]
    public static int score = 0;
    public Texture CarPositionWIN;
    public Texture CarPositionLOSE;
    [NonSerialized]
    public static float time = 20;
    /// <summary>
    /// Whole seconds left, truncated from time. OnGUI treats 0 as time out, so Start sets it to 1
    /// so that the panel does not show before the countdown starts.
    /// </summary>
    private int seconds;
    private GameObject guiTextToDisplayTime;
    private string textToDisplay;
    public GameObject animatedbiker;
    public GameObject victory;
    public GameObject simplebiker;
    public AnimationClip anim1;
    public Texture option_tex;
    public GUITexture btnLeft;
    public GUITexture btnRight;
    public GUITexture accelerateTexture;
    public GUITexture brakeTexture;
    public GameObject acel;
    public GameObject right;
    public GameObject left;
    public GameObject break1;
    public GUITexture RestartBtn;
    public GUITexture PauseTexture;
    public Texture RestartGame;
    public Texture MainMenu;
    public Texture Resume;
    public bool Taps = false;
    public bool lapes = false;
    public bool DebugFlag = false;
    /// <summary>
    /// True while the pause or option panel is up. It hides the in-game buttons and stops the pause
    /// button from being drawn.
    /// </summary>
    private bool isPause;
    private bool loading_bool;
    public Texture loading_tex;
    private bool crashed_bol = false;
    [NonSerialized]
    public static int crashed_count = 0;
    /// <summary>
    /// Index into Cars. SwitchCar keeps it in range by wrapping.
    /// </summary>
    private int m_currentCar;
    private CarControl m_Car;
    private CarTelemetry m_CarTelemetry;
    private CarSettings m_CarSettings;
    private CarCameras m_CarCameras;
    private CarControl m_SecondaryCar;
    /// <summary>
    /// Latch for reverseRequiresStop mode. It is set when the car is nearly still with no pedal
    /// pressed and cleared once the pedal opposite the current gear is pressed. Gear changes happen
    /// only while it is set.
    /// </summary>
    private bool m_bBrakeRelease;
    private bool m_bAccelRelease;
    /// <summary>
    /// Compared with squared speeds (vz², vx²) and angular speed, and also directly with raw pedal
    /// values in the plain gear mode.
    /// </summary>
    private float GEARSPEEDMIN = 0.2f;
    /// <summary>
    /// Pedal and steer values written by OnGUI from touch or tilt and read by SendInput in the next
    /// Update.
    /// </summary>
    public float forwardValue;
    public float steerValue;
    public float reverseValue;
    public float handbrakeValue;
    public int buttonSize = 150;
    [NonSerialized]
    public static int checkpoints;
    public bool lockControls = false;
    public Texture levelwin_tex;
    public Texture pause_bg;
    public Texture gameover_bg;
    public Texture timeout_bg;
    public Texture crashed_bg;
    public GameObject majic;
    private float startTime;
    public string textTime;
    public GUISkin ControlSkin;
    public CaclPos_Laps MyPosition;
    public GUIText SpeedText;
    public LapCounter Laps;
    public int Carlaps;
    public WheelCollider RL_Collider;
    public WheelCollider RR_Collider;
    private bool pauseAd = true;
    private bool gameOverAd = true;
    private float SW;
    private float SH;
    private Texture pause_tex;
    private Texture levelclear_tex;
    private bool wondow_bool;
    /// <summary>
    /// Becomes true through the delayed timeractive call. Until then the countdown does not run and
    /// the timer label is hidden.
    /// </summary>
    private bool timeactive_bol;
    /// <summary>
    /// Set by the crash, timeout and win panels. Once set, it stops Update from re-showing the
    /// steer buttons and blocks the pause button and pause panel.
    /// </summary>
    private bool main_bool;
    private bool left_bool;
    private bool right_bool;
    private bool crash_bool;
    private bool win_bool;
    private bool timeout_bool;
    private bool levelClearAd = true;
    public AudioClip music;
    
    public virtual void customConfiguration()
    {
        // Mirrors and image effects are turned off on the main camera before any car is selected.
        MainCamera.showMirrors = false;
        MainCamera.enableImageEffects = false;
    }
    
    public virtual CarControl getSelectedCar()
    {
        return Cars[m_currentCar];
    }
    
    public virtual void Start()
    {
        // SW and SH are read once here, as the engine gives a constructor no screen. Rects built
        // from them do not follow later resolution or orientation changes, while rects using
        // Screen directly do.
        SW = Screen.width;
        SH = Screen.height;
        majic.SetActive(false);
        this.levelClearAd = true;
        this.gameOverAd = true;
        this.pauseAd = true;
        PlayerPrefs.SetInt("Pause",0);
        PlayerPrefs.SetInt("GameOver",0);
        PlayerPrefs.SetInt("LevelClear",0);
        crash_bool = false;
        timeout_bool = false;
        win_bool = false;
        loading_bool = false;
        seconds = 1;
        timeactive_bol = false;
        // These counters are statics, so without this reset they would keep the counts from the
        // previous scene load.
        clear1.checkpointcount = 0;
        clear2.checkpointcount = 0;
        clear3.checkpointcount = 0;
        clear4.checkpointcount = 0;
        clear5.checkpointcount = 0;
        clear6.checkpointcount = 0;
        clear7.checkpointcount = 0;
        clear8.checkpointcount = 0;
        clear9.checkpointcount = 0;
        clear10.checkpointcount = 0;
        // Values per scene index. For example, scene 3 gives 6 checkpoints and a 15 second
        // countdown. Only scene 1 also clears score and crashed_bol, so score carries over between
        // later levels.
        if (Application.loadedLevel == 1) {
            checkpoints = 2;
            crashed_bol = false;
            score = 0;
            time = 10;
            print("timeeeeeeeeeeeeeeer");
            print(time);
        }
        if (Application.loadedLevel == 2) {
            checkpoints = 4;
            time = 10;
        }
        if (Application.loadedLevel == 3) {
            checkpoints = 6;
            time = 15;
        }
        if (Application.loadedLevel == 4) {
            checkpoints = 8;
            time = 30;
        }
        if (Application.loadedLevel == 5) {
            checkpoints = 11;
            time = 40;
        }
        if (Application.loadedLevel == 6) {
            checkpoints = 13;
            time = 50;
        }
        if (Application.loadedLevel == 7) {
            checkpoints = 15;
            time = 60;
        }
        if (Application.loadedLevel == 8) {
            checkpoints = 17;
            time = 80;
        }
        if (Application.loadedLevel == 9) {
            checkpoints = 19;
            time = 90;
        }
        if (Application.loadedLevel == 10) {
            checkpoints = 38;
            time = 100;
        }
        // Result panels read these two keys each frame. Resetting them to "false" stops a crash or
        // clear stored by an earlier run from showing a panel as soon as the level starts.
        guiTextToDisplayTime = GameObject.Find("timer");
        PlayerPrefs.SetString("clear","false");
        PlayerPrefs.SetString("crashed","false");
        // Font sizes scale with screen width. On a 1280 pixel wide screen, style 1 (HUD numbers)
        // gets 25 and style 2 gets 128.
        this.guiSkin.customStyles[1].fontSize = (int)(Screen.width * 0.02f);
        this.guiSkin.customStyles[2].fontSize = (int)(Screen.width * 0.1f);
        this.customConfiguration();
        m_currentCar = this.startupCar;
        this.loadResources();
        // Telemetry must be fetched before SelectCar, because SelectCar hands it the new car only
        // when it is present.
        m_CarTelemetry = GetComponent<CarTelemetry>();
        // m_Car is still null here, so SelectCar skips the step that keeps the previous car as the
        // secondary target.
        this.SelectCar(this.Cars[m_currentCar]);
    }
    
    public virtual void loadResources()
    {
        this.levelclear_tex = (Texture)Resources.Load("level_clear",typeof(Texture));
    }
    
    public virtual void Update()
    {
        if (!this.isPause && !main_bool) {
            // Steering buttons are hidden in tilt mode and shown otherwise. This is refreshed
            // every frame unless paused or on a result screen, so those keep their own visibility.
            if (PlayerPrefs.GetString("tilt") == "true") {
                right.SetActive(false);
                left.SetActive(false);
            }
            else {
                right.SetActive(true);
                left.SetActive(true);
            }
        }
        // Invoke is queued again every frame. The first call fires about 3 scaled seconds after
        // play starts, and later calls only set an already true flag.
        Invoke("timeractive",3);
        if (timeactive_bol) {
            // Time.deltaTime is scaled, so with timeScale at 0 on a panel the countdown stops. For
            // example, from 10 s, after 9.3 s time is 0.7, the cast gives 0, and OnGUI shows the
            // timeout panel.
            time -= Time.deltaTime;
            seconds = (int)time;
        }
        // Only the exact string "False" mutes. A missing key or any other value gives full volume,
        // and this is reapplied every frame.
        if (PlayerPrefs.GetString("MusicOn") == "False") {
            AudioListener.volume = 0;
        }
        else {
            AudioListener.volume = 1;
        }
        this.Carlaps = LapCounter.CarLaps;
        // Uses the pedal values OnGUI produced in the previous frame.
        SendInput(m_Car);
        bool bShift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
        if (Input.GetKeyDown(KeyCode.E) && this.Payload) {
            this.Payload.rigidbody.AddForce(new Vector3(0,6,0),ForceMode.VelocityChange);
        }
        if (Input.GetKeyDown(KeyCode.R) && !bShift) {
            // Plain R always loads scene 1, not the current scene.
            Application.LoadLevel(1);
        }
        if (Input.GetKeyDown(KeyCode.PageUp)) {
            this.SwitchCar(-1);
        }
        if (Input.GetKeyDown(KeyCode.PageDown)) {
            this.SwitchCar(1);
        }
        // Reset for a flipped car: it stops all motion, keeps only the heading (yaw), and lifts
        // the car 1.6 units so it drops back onto its wheels.
        if (Input.GetKeyDown(KeyCode.Return)) {
            m_Car.rigidbody.velocity = Vector3.zero;
            m_Car.rigidbody.angularVelocity = Vector3.zero;
            Vector3 angles = m_Car.transform.localEulerAngles;
            angles.x = 0;
            angles.z = 0;
            m_Car.transform.localEulerAngles = angles;
            m_Car.transform.position = m_Car.transform.position + new Vector3(0,1.6f,0);
        }
        if (Input.GetKeyDown(KeyCode.R)) {
            // Shift+R is kept apart from plain R, which reloads scene 1 above.
            if (bShift) {
                CarDamage cd = m_Car.GetComponent<CarDamage>();
                if (cd) {
                    cd.DoBounce();
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha1)) {
            m_CarSettings.abs = !m_CarSettings.abs;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2)) {
            m_CarSettings.tc = !m_CarSettings.tc;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3)) {
            m_CarSettings.esp = !m_CarSettings.esp;
        }
        if (Input.GetKeyDown(KeyCode.Alpha4)) {
            m_CarSettings.tractionAxle++;
        }
        if (Input.GetKeyDown(KeyCode.Alpha5)) {
            m_CarSettings.stabilizerMode++;
        }
        if (Input.GetKeyDown(KeyCode.I)) {
            m_CarSettings.externalInput = !m_CarSettings.externalInput;
        }
        if (Input.GetKeyDown(KeyCode.C)) {
            MainCamera.Next();
        }
        if (Input.GetKeyDown(KeyCode.F1)) {
            MainCamera.SwitchTo(0);
        }
        if (Input.GetKeyDown(KeyCode.F2)) {
            MainCamera.SwitchTo(1);
        }
        if (Input.GetKeyDown(KeyCode.F3)) {
            MainCamera.SwitchTo(2);
        }
        if (Input.GetKeyDown(KeyCode.F4)) {
            MainCamera.SwitchTo(3);
        }
        if (Input.GetKeyDown(KeyCode.F5)) {
            MainCamera.SwitchTo(4);
        }
        if (Input.GetKeyDown(KeyCode.F6)) {
            MainCamera.SwitchTo(5);
        }
        if (Input.GetKeyDown(KeyCode.M)) {
            MainCamera.ToggleMap();
        }
        if (Input.GetKeyDown(KeyCode.V)) {
            m_CarCameras.Next();
        }
        if (m_CarTelemetry && Input.GetKeyDown(KeyCode.B)) {
            if (!bShift) {
                m_CarTelemetry.Enabled = !m_CarTelemetry.Enabled;
            }
            else {
                m_CarTelemetry.Curves = !m_CarTelemetry.Curves;
            }
        }
        if (Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.Escape)) {
            showHelp = !showHelp;
        }
    }
    
    public virtual void timeractive()
    {
        timeactive_bol = true;
    }
    
    public virtual void SwitchCar(int iDir)
    {
        // With zero or one car there is nothing to switch to.
        if (Cars.Length < 2) {
            return;
        }
        DisableCar(Cars[m_currentCar]);
        // Mathf.Sign returns 1 for 0, so a zero direction steps forward. For example, with 3 cars
        // at index 2, +1 gives 3, which wraps to 0.
        m_currentCar = (int)(m_currentCar + Mathf.Sign(iDir));
        if (m_currentCar < 0) {
            m_currentCar = Cars.Length - 1;
        }
        else {
            if (m_currentCar >= Cars.Length) {
                m_currentCar = 0;
            }
        }
        SelectCar(Cars[m_currentCar]);
    }
    
    public virtual void DisableCar(CarControl Car)
    {
        // The car being left gets no throttle, full brake and no fixed cameras, so it comes to
        // rest instead of keeping the last input.
        CarCameras cc = Car.GetComponent<CarCameras>();
        cc.showFixedCams = false;
        Car.motorInput = 0;
        Car.brakeInput = 1;
    }
    
    public virtual void SelectCar(CarControl Car)
    {
        // Must run before m_CarCameras is reassigned below. The outgoing car's look-at point
        // becomes the camera's second target and the car is kept as m_SecondaryCar.
        if (this.m_Car) {
            MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
            m_SecondaryCar = m_Car;
        }
        m_Car = Car;
        m_CarSettings = m_Car.GetComponent<CarSettings>();
        m_CarCameras = m_Car.GetComponent<CarCameras>();
        MainCamera.Target = m_Car.transform;
        m_CarCameras.showFixedCams = true;
        if (m_CarTelemetry) {
            m_CarTelemetry.Target = Car;
        }
    }
    
    public virtual void SendInput(CarControl Car)
    {
        // vz is the speed along the car's nose (negative when rolling backward) and vx the
        // sideways speed. Both are squared below, while rz stays an unsquared angular speed.
        float vz = Vector3.Dot(Car.rigidbody.velocity,Car.transform.forward);
        float vx = Vector3.Dot(Car.rigidbody.velocity,Car.transform.right);
        float rz = Car.rigidbody.angularVelocity.magnitude;
        float fMag = vz * vz;
        vx *= vx;
        float fFwd = 0.0f;
        float fRev = 0.0f;
        if (this.reverseRequiresStop) {
            // Nearly stopped means vz² < 0.2, so |vz| < about 0.45. With no pedal pressed, the
            // gear drops to neutral and gear changes are allowed again.
            if (fMag < GEARSPEEDMIN && forwardValue == 0 && reverseValue == 0) {
                m_bBrakeRelease = true;
                Car.gearInput = 0;
            }
            if ((Car.gearInput >= 0 && forwardValue == 0) || (Car.gearInput < 0 && reverseValue == 0)) {
                this.m_bAccelRelease = true;
            }
            // At rest the pressed pedal picks the gear. If both are pressed, forward wins because
            // it is tested last. While moving with little slip or spin, a gear that opposes the
            // direction of travel is snapped to match it when either pedal is pressed.
            if (m_bBrakeRelease) {
                if (fMag < GEARSPEEDMIN) {
                    if (reverseValue > 0) {
                        Car.gearInput = -1;
                    }
                    if (forwardValue > 0) {
                        Car.gearInput = 1;
                    }
                }
                else {
                    if (vx < GEARSPEEDMIN && rz < GEARSPEEDMIN) {
                        if (vz > 0 && Car.gearInput <= 0) {
                            if (forwardValue > 0 || reverseValue > 0) {
                                Car.gearInput = 1;
                            }
                        }
                        if (vz < 0 && Car.gearInput >= 0) {
                            if (forwardValue > 0 || reverseValue > 0) {
                                Car.gearInput = -1;
                            }
                        }
                    }
                }
            }
            // In reverse gear the pedals swap roles. The brake pedal drives backward and the
            // accelerator brakes. For example, gear -1 with reverseValue 1 gives motor 1 and brake
            // 0.
            if (Car.gearInput < 0) {
                fFwd = reverseValue;
                fRev = forwardValue;
            }
            else {
                fFwd = forwardValue;
                fRev = reverseValue;
            }
            // Pressing the pedal that brakes in the current gear clears the latch, so the gear
            // cannot flip until the car stops with both pedals released again.
            if (fRev > 0) {
                this.m_bBrakeRelease = false;
            }
        }
        else {
            // Above 0.2 forward speed, both pedals act normally, so the brake slows the car rather
            // than selecting reverse.
            if (vz > GEARSPEEDMIN) {
                Car.gearInput = 1;
                fFwd = forwardValue;
                fRev = reverseValue;
            }
            else {
                // Stopped or rolling backward with the brake pressed selects reverse, and the
                // brake value becomes throttle with no braking.
                if (vz <= GEARSPEEDMIN && reverseValue > GEARSPEEDMIN) {
                    Car.gearInput = -1;
                    fFwd = reverseValue;
                    fRev = 0;
                }
                else {
                    if (forwardValue > GEARSPEEDMIN && reverseValue <= 0) {
                        Car.gearInput = 1;
                        fFwd = forwardValue;
                        fRev = 0;
                    }
                    else {
                        // Reached only when neither pedal value alone chose a drive case above.
                        // Motor and brake stay at zero whatever gear is set here.
                        if (forwardValue > GEARSPEEDMIN) {
                            Car.gearInput = 1;
                        }
                        else {
                            if (reverseValue > GEARSPEEDMIN) {
                                Car.gearInput = -1;
                            }
                            else {
                                Car.gearInput = 0;
                            }
                        }
                    }
                }
            }
        }
        Car.steerInput = steerValue;
        Car.motorInput = fFwd;
        Car.brakeInput = fRev;
        Car.handbrakeInput = handbrakeValue;
    }
    
    private Rect ScrRect(float x, float y, float wd, float ht)
    {
        // Arguments are fractions of the current screen. For example, (0.5, 0, 0.5, 0.1) on an
        // 800x600 screen gives a rect at (400, 0) sized 400x60.
        return new Rect(x * Screen.width,y * Screen.height,wd * Screen.width,ht * Screen.height);
    }
    
    private void GUIBoxedText(Rect pos, string text, GUIStyle textStyle, Color textColor)
    {
        GUI.Box(pos,string.Empty);
        // The style is shared, so its colour is restored after the label to keep later uses of
        // that style unchanged.
        Color oldCol = textStyle.normal.textColor;
        textStyle.normal.textColor = textColor;
        GUI.Label(pos,text,textStyle);
        textStyle.normal.textColor = oldCol;
    }
    
    public virtual void OnGUI()
    {
        // A hidden pause button. It is drawn here, as the engine refuses GUI calls in Update.
        if (GUI.Button(new Rect(SW * 0.4f,SH * 0.3f,SW * 0.15f,SH * 0.07f),string.Empty,guiSkin.customStyles[7])) {
            this.isPause = true;
            Time.timeScale = 0;
        }
        // These three left-edge buttons (skin styles 10 to 12) are drawn only during normal play.
        // Any pause, crash, timeout or win state hides them.
        if (PlayerPrefs.GetString("showoption") != "true") {
            if (!isPause) {
                if (!crash_bool) {
                    if (!timeout_bool) {
                        if (!win_bool) {
                            if (GUI.Button(new Rect(SW * 0.01f,SH * 0.3f,SW * 0.12f,SH * 0.12f),string.Empty,guiSkin.customStyles[10])) {
                            }
                        }
                    }
                }
            }
            if (!isPause) {
                if (!crash_bool) {
                    if (!timeout_bool) {
                        if (!win_bool) {
                            if (GUI.Button(new Rect(SW * 0.01f,SH * 0.4f,SW * 0.12f,SH * 0.12f),string.Empty,guiSkin.customStyles[11])) {
                            }
                        }
                    }
                }
            }
            if (!isPause) {
                if (!crash_bool) {
                    if (!timeout_bool) {
                        if (!win_bool) {
                            if (GUI.Button(new Rect(SW * 0.01f,SH * 0.5f,SW * 0.12f,SH * 0.12f),string.Empty,guiSkin.customStyles[12])) {
                            }
                        }
                    }
                }
            }
        }
        // The option panel forces a pause, hides all on-screen controls and freezes time. The left
        // button (style 8) selects tilt steering and keeps the steer buttons hidden. The right
        // button (style 9) selects touch steering. Both clear "showoption" and restore time.
        if (PlayerPrefs.GetString("showoption") == "true") {
            isPause = true;
            right.SetActive(false);
            left.SetActive(false);
            acel.SetActive(false);
            break1.SetActive(false);
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(Screen.width * 0.1f,Screen.height * 0.15f,Screen.width * 0.8f,Screen.height * 0.7f),option_tex);
            if (GUI.Button(new Rect(SW * 0.25f,SH * 0.4f,SW * 0.18f,SH * 0.25f),string.Empty,guiSkin.customStyles[8])) {
                isPause = false;
                acel.SetActive(true);
                break1.SetActive(true);
                right.SetActive(false);
                left.SetActive(false);
                PlayerPrefs.SetString("tilt","true");
                Time.timeScale = 1;
                PlayerPrefs.SetString("showoption","false");
            }
            if (GUI.Button(new Rect(SW * 0.6f,SH * 0.4f,SW * 0.18f,SH * 0.25f),string.Empty,guiSkin.customStyles[9])) {
                isPause = false;
                acel.SetActive(true);
                break1.SetActive(true);
                right.SetActive(true);
                left.SetActive(true);
                Time.timeScale = 1;
                PlayerPrefs.SetString("tilt","false");
                PlayerPrefs.SetString("showoption","false");
            }
        }
        // Once a reload is requested, a full-screen loading image is drawn. loading_bool also
        // stops the result panels from drawing over it.
        if (loading_bool) {
            GUI.DrawTexture(new Rect(SW * 0,SH * 0,SW * 1,SH * 1),loading_tex);
        }
        if (!isPause) {
            if (!main_bool) {
                if (PlayerPrefs.GetString("showoption") != "true") {
                    // Escape pauses here and also toggles showHelp in Update.
                    if (GUI.Button(new Rect(SW * 0.025f,SH * 0.05f,SW * 0.06f,SH * 0.08f),string.Empty,guiSkin.customStyles[7]) || Input.GetKeyDown(KeyCode.Escape)) {
                        acel.SetActive(false);
                        right.SetActive(false);
                        left.SetActive(false);
                        break1.SetActive(false);
                        isPause = true;
                        Time.timeScale = 0;
                    }
                }
            }
        }
        if (timeactive_bol) {
            GUI.Label(new Rect(Screen.width * 0.08f,Screen.height * 0.55f,Screen.width * 0.2f,Screen.height * 0.2f),string.Empty + seconds,guiSkin.customStyles[1]);
        }
        // Shown when another component stores "crashed" as "true" and the level is not already
        // cleared. gameOverAd makes the GameOver flag be written once per appearance of the panel.
        // Style 4 goes to scene 0, and style 5 reloads the current scene.
        if (PlayerPrefs.GetString("crashed") == "true") {
            if (!loading_bool) {
                if (PlayerPrefs.GetString("clear") != "true") {
                    if (this.gameOverAd) {
                        PlayerPrefs.SetInt("GameOver",1);
                        this.gameOverAd = false;
                    }
                    crash_bool = true;
                    GUI.DrawTexture(new Rect(SW * 0.08f,SH * 0.15f,SW * 0.85f,SH * 0.65f),gameover_bg);
                    GUI.DrawTexture(new Rect(Screen.width * 0.33f,Screen.height * 0.3f,Screen.width * 0.35f,Screen.height * 0.08f),crashed_bg);
                    main_bool = true;
                    acel.SetActive(false);
                    right.SetActive(false);
                    left.SetActive(false);
                    break1.SetActive(false);
                    Time.timeScale = 0;
                    if (GUI.Button(new Rect(SW * 0.3f,SH * 0.5f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[4])) {
                        this.gameOverAd = true;
                        Time.timeScale = 1;
                        Application.LoadLevel(0);
                    }
                    if (GUI.Button(new Rect(SW * 0.54f,SH * 0.5f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[5])) {
                        this.gameOverAd = true;
                        crashed_bol = false;
                        score = 0;
                        Time.timeScale = 1;
                        loading_bool = true;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                }
            }
        }
        // The timeout panel uses the same layout and buttons as the crash panel. main_bool is set
        // even while loading, so the steer buttons stay hidden during the reload.
        if (seconds == 0) {
            if (PlayerPrefs.GetString("clear") != "true") {
                this.main_bool = true;
                if (!loading_bool) {
                    if (this.gameOverAd) {
                        PlayerPrefs.SetInt("GameOver",1);
                        this.gameOverAd = false;
                    }
                    GUI.DrawTexture(new Rect(SW * 0.08f,SH * 0.15f,SW * 0.85f,SH * 0.65f),gameover_bg);
                    GUI.DrawTexture(new Rect(Screen.width * 0.33f,Screen.height * 0.3f,Screen.width * 0.35f,Screen.height * 0.08f),timeout_bg);
                    timeout_bool = true;
                    acel.SetActive(false);
                    right.SetActive(false);
                    left.SetActive(false);
                    break1.SetActive(false);
                    Time.timeScale = 0;
                    if (GUI.Button(new Rect(SW * 0.3f,SH * 0.5f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[4])) {
                        this.gameOverAd = true;
                        Time.timeScale = 1;
                        Application.LoadLevel(0);
                    }
                    if (GUI.Button(new Rect(SW * 0.54f,SH * 0.5f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[5])) {
                        this.gameOverAd = true;
                        crashed_bol = false;
                        score = 0;
                        Time.timeScale = 1;
                        loading_bool = true;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                }
            }
        }
        // Clearing swaps the plain biker for the animated one. Each scene from 1 to 9 unlocks the
        // key for the next index, and no branch covers scene 10. Time is not frozen here.
        if (PlayerPrefs.GetString("clear") == "true") {
            victory.SetActive(true);
            animatedbiker.SetActive(true);
            simplebiker.SetActive(false);
            GUI.contentColor = Color.red;
            if (!loading_bool) {
                GUI.DrawTexture(new Rect(SW * 0.08f,SH * 0.15f,SW * 0.85f,SH * 0.65f),levelwin_tex);
                if (this.levelClearAd) {
                    PlayerPrefs.SetInt("LevelClear",1);
                    this.levelClearAd = false;
                }
                win_bool = true;
                main_bool = true;
                acel.SetActive(false);
                right.SetActive(false);
                left.SetActive(false);
                break1.SetActive(false);
                if (Application.loadedLevel == 1) {
                    PlayerPrefs.SetString("level2_unlock_bool","true");
                }
                if (Application.loadedLevel == 2) {
                    PlayerPrefs.SetString("level3_unlock_bool","true");
                }
                if (Application.loadedLevel == 3) {
                    PlayerPrefs.SetString("level4_unlock_bool","true");
                }
                if (Application.loadedLevel == 4) {
                    PlayerPrefs.SetString("level5_unlock_bool","true");
                }
                if (Application.loadedLevel == 5) {
                    PlayerPrefs.SetString("level6_unlock_bool","true");
                }
                if (Application.loadedLevel == 6) {
                    PlayerPrefs.SetString("level7_unlock_bool","true");
                }
                if (Application.loadedLevel == 7) {
                    PlayerPrefs.SetString("level8_unlock_bool","true");
                }
                if (Application.loadedLevel == 8) {
                    PlayerPrefs.SetString("level9_unlock_bool","true");
                }
                if (Application.loadedLevel == 9) {
                    PlayerPrefs.SetString("level10_unlock_bool","true");
                }
                if (GUI.Button(new Rect(SW * 0.7f,SH * 0.45f,SW * 0.18f,SH * 0.08f),string.Empty,guiSkin.customStyles[4])) {
                    this.levelClearAd = true;
                    Time.timeScale = 1;
                    Application.LoadLevel(0);
                    loading_bool = true;
                }
                // Next level (style 3): scenes 1 to 9 each load the following index. On scene 10
                // no branch matches, so the click only sets loading_bool and restores time.
                if (GUI.Button(new Rect(SW * 0.2f,SH * 0.45f,SW * 0.13f,SH * 0.08f),string.Empty,guiSkin.customStyles[3])) {
                    this.levelClearAd = true;
                    loading_bool = true;
                    Time.timeScale = 1;
                    if (Application.loadedLevel == 1) {
                        PlayerPrefs.SetString("level2_unlock_bool","true");
                        Application.LoadLevel(2);
                    }
                    if (Application.loadedLevel == 2) {
                        PlayerPrefs.SetString("level3_unlock_bool","true");
                        Application.LoadLevel(3);
                    }
                    if (Application.loadedLevel == 3) {
                        PlayerPrefs.SetString("level4_unlock_bool","true");
                        Application.LoadLevel(4);
                    }
                    if (Application.loadedLevel == 4) {
                        PlayerPrefs.SetString("level5_unlock_bool","true");
                        Application.LoadLevel(5);
                    }
                    if (Application.loadedLevel == 5) {
                        PlayerPrefs.SetString("level6_unlock_bool","true");
                        Application.LoadLevel(6);
                    }
                    if (Application.loadedLevel == 6) {
                        PlayerPrefs.SetString("level7_unlock_bool","true");
                        Application.LoadLevel(7);
                    }
                    if (Application.loadedLevel == 7) {
                        PlayerPrefs.SetString("level8_unlock_bool","true");
                        Application.LoadLevel(8);
                    }
                    if (Application.loadedLevel == 8) {
                        PlayerPrefs.SetString("level9_unlock_bool","true");
                        Application.LoadLevel(9);
                    }
                    if (Application.loadedLevel == 9) {
                        PlayerPrefs.SetString("level10_unlock_bool","true");
                        Application.LoadLevel(10);
                    }
                }
                if (GUI.Button(new Rect(SW * 0.45f,SH * 0.45f,SW * 0.18f,SH * 0.08f),string.Empty,guiSkin.customStyles[5])) {
                    this.levelClearAd = true;
                    loading_bool = true;
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }
        GUI.contentColor = Color.red;
        // HUD numbers for checkpoints and score, drawn in red above the timer label. GUI.skin is
        // then switched so that the lap-result buttons below use ControlSkin.
        GUI.Label(new Rect(Screen.width * 0.083f,Screen.height * 0.35f,Screen.width * 0.2f,Screen.height * 0.2f),string.Empty + checkpoints,guiSkin.customStyles[1]);
        GUI.contentColor = Color.red;
        GUI.Label(new Rect(Screen.width * 0.083f,Screen.height * 0.45f,Screen.width * 0.2f,Screen.height * 0.2f),string.Empty + score,guiSkin.customStyles[1]);
        GUI.skin = ControlSkin;
        // Lap-race result. Position 1 shows the win box and leaves time running. Any other
        // position freezes time and shows the lose box. Both offer restart and main menu.
        if (Laps.lapes == true) {
            // mapRect is used only for button coordinates. On a 1000x800 screen it is 500x336.8,
            // which puts restart at about (333, 396), sized 125x112.
            Rect mapRect = new Rect(Screen.width * 0.25f,Screen.height * 0.15f,Screen.width * 0.5f,Screen.height * 0.421f);
            print("laps completed.");
            if (MyPosition.Position == 1) {
                GUI.Box(new Rect(Screen.width * 0.15f,Screen.height * 0.25f,Screen.width * 0.9f,Screen.height * 0.5f),CarPositionWIN);
                if (GUI.Button(new Rect(mapRect.width / 1.5f,mapRect.height / 0.85f,mapRect.width / 4,mapRect.height / 3),RestartGame)) {
                    Time.timeScale = 1;
                    this.isPause = false;
                    this.lockControls = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (GUI.Button(new Rect(mapRect.width / 0.85f,mapRect.height / 0.85f,mapRect.width / 4,mapRect.height / 3),MainMenu)) {
                    Time.timeScale = 1;
                    this.lockControls = false;
                    this.isPause = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(0);
                }
            }
            else {
                Time.timeScale = 0;
                print("LOSE condition");
                GUI.Box(new Rect(Screen.width * 0.15f,Screen.height * 0.25f,Screen.width * 0.9f,Screen.height * 0.5f),CarPositionLOSE);
                if (GUI.Button(new Rect(mapRect.width / 1.5f,mapRect.height / 0.85f,mapRect.width / 4,mapRect.height / 3),RestartGame)) {
                    Time.timeScale = 1;
                    this.isPause = false;
                    this.lockControls = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (GUI.Button(new Rect(mapRect.width / 0.85f,mapRect.height / 0.85f,mapRect.width / 4,mapRect.height / 3),MainMenu)) {
                    Time.timeScale = 1;
                    this.lockControls = false;
                    this.isPause = false;
                    AudioListener.volume = 1;
                    Application.LoadLevel(0);
                }
            }
        }
        // The values are cleared and rebuilt from current touches on every OnGUI call. When
        // LapCounter.CarLaps is above 1 they stay zero, so the car gets no throttle or steering.
        steerValue = 0;
        forwardValue = 0;
        reverseValue = 0;
        if (LapCounter.CarLaps <= 1) {
            if (PlayerPrefs.GetString("tilt") != "true") {
                int fingerDownCount = Input.touchCount;
                // Touches are checked in order and later ones overwrite earlier ones. A touch
                // outside all four buttons sets steering to 0, so a stray later finger cancels a
                // held steer button. Touching brake and accelerator together leaves whichever
                // touch came last.
                for (int i = 0; i < fingerDownCount; i++) {
                    Touch tfingerDown = Input.GetTouch(i);
                    if (btnLeft.HitTest(tfingerDown.position)) {
                        steerValue = -1;
                    }
                    else {
                        if (btnRight.HitTest(tfingerDown.position)) {
                            steerValue = 1;
                        }
                        else {
                            if (brakeTexture.HitTest(tfingerDown.position)) {
                                forwardValue = 0;
                                reverseValue = 1;
                            }
                            else {
                                if (accelerateTexture.HitTest(tfingerDown.position)) {
                                    forwardValue = 1;
                                    reverseValue = 0;
                                }
                                else {
                                    steerValue = 0;
                                }
                            }
                        }
                    }
                }
            }
            else {
                // Tilt steering scales the device's sideways acceleration by 3 with no clamp here.
                // For example, x = 0.2 gives 0.6. Only the two pedal buttons are read from
                // touches.
                steerValue = Input.acceleration.x * 3;
                int fingerDownCount = Input.touchCount;
                for (int i = 0; i < fingerDownCount; i++) {
                    Touch tfingerDown = Input.GetTouch(i);
                    if (brakeTexture.HitTest(tfingerDown.position)) {
                        forwardValue = 0;
                        reverseValue = 1;
                    }
                    else {
                        if (accelerateTexture.HitTest(tfingerDown.position)) {
                            forwardValue = 1;
                            reverseValue = 0;
                        }
                    }
                }
            }
        }
        // The pause panel draws only when no result panel and no option panel is up. pauseAd makes
        // the Pause flag be written once per pause.
        if (this.isPause) {
            if (!main_bool) {
                if (PlayerPrefs.GetString("showoption") != "true") {
                    Time.timeScale = 0;
                    if (this.pauseAd) {
                        PlayerPrefs.SetInt("Pause",1);
                        this.pauseAd = false;
                    }
                    GUI.DrawTexture(new Rect(SW * 0.08f,SH * 0.15f,SW * 0.85f,SH * 0.65f),pause_bg);
                    // Resume restores the on-screen controls and time, and restarts audio on
                    // objects found by the names "Main Camera" and "Sport Coupe".
                    if (GUI.Button(new Rect(SW * 0.2f,SH * 0.45f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[6])) {
                        this.pauseAd = true;
                        acel.SetActive(true);
                        right.SetActive(true);
                        left.SetActive(true);
                        break1.SetActive(true);
                        Time.timeScale = 1;
                        this.isPause = false;
                        this.lockControls = false;
                        AudioListener.volume = 1;
                        GameObject.Find("Main Camera").audio.Play();
                        GameObject.Find("Sport Coupe").audio.Play();
                    }
                    // Restart (style 5) reloads the current scene, and the menu button (style 4)
                    // loads scene 0. Both first restore time and show the loading image.
                    if (GUI.Button(new Rect(SW * 0.45f,SH * 0.45f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[5])) {
                        this.pauseAd = true;
                        Time.timeScale = 1;
                        this.isPause = false;
                        this.lockControls = false;
                        AudioListener.volume = 1;
                        loading_bool = true;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    if (GUI.Button(new Rect(SW * 0.7f,SH * 0.45f,SW * 0.17f,SH * 0.08f),string.Empty,guiSkin.customStyles[4])) {
                        Time.timeScale = 1;
                        this.lockControls = false;
                        this.isPause = false;
                        AudioListener.volume = 1;
                        loading_bool = true;
                        Application.LoadLevel(0);
                    }
                }
            }
        }
    }
}
