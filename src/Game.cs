using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour
{
    [SerializeField] private string iosGameId;
    [SerializeField] private string androidGameId;
    [SerializeField] private bool enableTestMode = false;

    private const string PROJECT_NAME = "TRIPLE DIAMOND";
    private const string PROJECT_ID = "triple";
    private const string PROJECT_VERSION = "1.2";
    private const string DEVELOPER_CODE = "novaplay";

    // NOTE: Change fonts here!!
    private const string NUMBER_FONT = @"Fonts/Digital-7MonoA";
    private const string COMMON_FONT = @"Fonts/Exo2-Bold";
    private const string TITLE_FONT = @"Fonts/Titania-Regular";
    private const string BOLD_FONT = @"Fonts/Exo2-ExtraBold";

    // NOTE: Change some URLs here!! - App Store
    private const string APPLE_ID = "YOUR_APPLE_APP_ID";
    private const string APP_ID = "com.novaplay.triple";
    private const string CROSS_URL = "http://cross.zensavik.example/cross/?title=novaplay." + PROJECT_ID;
    private const string REVIEW_URL_IOS = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + APPLE_ID + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
    private const string REVIEW_URL_ANDROID = "market://details?id=com.novaplay.triple";
    private const string DEVELOPER_URL_IOS = "itms-apps://itunes.apple.com/developer/novaplay-studio/idYOUR_DEVELOPER_ID";
    private const string DEVELOPER_URL_ANDROID = "market://search?q=pub:NovaPlay Studio";

    // NOTE: Variable for Screen and screen ratio
    private float S_WIDTH;
    private float S_HEIGHT;
    private float W_WIDTH;
    private float W_HEIGHT;
    private float BANNER_HEIGHT;

    // NOTE: CUSTOM GAME VARIABLE
    private const int HOURLY_REWARD = 25;
    private const int DAILY_REWARD = 250;
    private const int AD_REWARD = 20;

    private const int REEL_COUNT = 3;
    private const int MULTIPLE = 3;

    public static Game TheGame;

    public AudioClip buttonSound;
    public AudioClip stopSound;
    public AudioClip winSound;
    public AudioClip loseSound;
    public AudioClip creditSound;
    public AudioClip[] reelSound;
    
    private AudioSource audioSource;
    private AudioSource reelSource;

    private GameObject gameView;
    private GameObject freeView;
    private GameObject bannerView;

    private Reel[] reels;
    private List<Image> lights;

    private bool isSound;
    private bool isNoAD;
    private bool isReview;
    private bool isSpinning;
    private bool isRunningEffect;

    private int play_count;
    private int lucky_timer;

    private Number creditNumber, creditNumber_free;
    private Number winNumber;
    private Text betNumber;
    private GameObject freeCredit;

    private DateTime hourly;
    private DateTime daily;
    private long ticks;

    private Text hourlyText;
    private Text dailyText;
    private Button hourlyButton;
    private Button dailyButton;

    private bool isHourly;
    private bool isDaily;

    // Result
    private int _credit;
    private int _bet;
    private int _win;
    private int win_type;

    private int[][] reel;
    private int[] reel_index;
    private int[] reel_item;
    private int[] reel_win;
    private int[] reel_status;
    private string bannerLink;
    private bool isBanner;
    private bool isFreeView;

    private GoogleMobileAdsScript admob;

    // GooglePlay Game Services
    private static Action<bool> ff;
    private static Action<bool> fg;
    private string[] achievementID = { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3", "ACHIEVEMENT_ID_4", "ACHIEVEMENT_ID_5", "ACHIEVEMENT_ID_6" };

    private void Awake()
    {
        Physics.gravity = new Vector3(0, 0, 0);

        S_WIDTH = Screen.width;
        S_HEIGHT = Screen.height;

        if (S_WIDTH / S_HEIGHT > 640f / 1136f)
        {
            W_WIDTH = 1136 * (S_WIDTH / S_HEIGHT);
            W_HEIGHT = 1136;
        }
        else
        {
            W_WIDTH = 640;
            W_HEIGHT = 640 * (S_HEIGHT / S_WIDTH);
        }

        Camera.main.orthographicSize = W_HEIGHT / 2;

        admob = GetComponent<GoogleMobileAdsScript>();

        float heightDp = Screen.height * 160 / Screen.dpi;
        if (heightDp > 720)
        {
            BANNER_HEIGHT = 90 * Screen.dpi / 160 * W_HEIGHT / Screen.height;
        }
        else
        {
            BANNER_HEIGHT = 50 * Screen.dpi / 160 * W_HEIGHT / Screen.height;
        }

        if (BANNER_HEIGHT > (W_HEIGHT - 1136) / 2 + 140)
        {
            BANNER_HEIGHT = 50 * Screen.dpi / 160 * W_HEIGHT / Screen.height;
            admob.InitAds(false);
        }
        else
        {
            admob.InitAds(true);
        }
        Debug.Log("BANNER_HEIGHT:" + BANNER_HEIGHT);

        // NOTE: Frame Rate Configuration
        Application.targetFrameRate = 60;
        if (S_HEIGHT > 1000)
        {
            Time.fixedDeltaTime = 0.005f;
        }
        else
        {
            Time.fixedDeltaTime = 0.005f;
        }

        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;

        reelSource = gameObject.AddComponent<AudioSource>();
        reelSource.playOnAwake = false;
        reelSource.volume = 0.5f;
        reelSource.loop = true;
        reelSource.clip = reelSound[0];

#if UNITY_ANDROID
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(HandleAuthenticated);
#endif        
    }

    // Use this for initialization
    void Start()
    {
        TheGame = this;

        // NOTE: Setting and variable initialization
        isSound = bool.Parse(SecurityPlayerPrefs.GetString("isSound", true.ToString()));
        isReview = bool.Parse(SecurityPlayerPrefs.GetString("isReview" + PROJECT_VERSION, false.ToString()));
        isNoAD = false;

        // NOTE : Time to Add credits
        hourly = DateTime.Parse(SecurityPlayerPrefs.GetString("hourly", DateTime.UtcNow.AddMinutes(5).ToString()));
        daily = DateTime.Parse(SecurityPlayerPrefs.GetString("daily", DateTime.UtcNow.AddHours(1).ToString()));

        SecurityPlayerPrefs.SetString("hourly", hourly.ToString());
        SecurityPlayerPrefs.SetString("daily", daily.ToString());

        play_count = SecurityPlayerPrefs.GetInt("PlayCount", 0);
        _credit = SecurityPlayerPrefs.GetInt("Credit", 300);
        _bet = SecurityPlayerPrefs.GetInt("Bet", 3);
        _win = 0;

        lucky_timer = 0;
        isSpinning = false;

        string[] reelPos = SecurityPlayerPrefs.GetString("Reel", "0|0|0").Split('|');
        Debug.Log("reel_position: " + reelPos[0] + "," + reelPos[1] + "," + reelPos[2]);
        win_type = 0;

        // NOTE: REEL Configuration
        this.reel = new int[REEL_COUNT][];
        reel[0] = new int[] { 1, 0, 6, 0, 4, 0, 5, 0, 3, 0, 2, 0, 5, 0, 2, 0, 3, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0, 6, 0 };
        reel[1] = new int[] { 1, 0, 5, 0, 3, 0, 4, 0, 2, 0, 6, 0, 4, 0, 5, 0, 3, 0, 2, 0, 4, 0, 2, 0, 3, 0, 6, 0, 5, 0 };
        reel[2] = new int[] { 1, 0, 4, 0, 2, 0, 6, 0, 3, 0, 5, 0, 3, 0, 4, 0, 2, 0, 5, 0, 6, 0, 3, 0, 5, 0, 4, 0, 2, 0 };
        reel_index = new int[REEL_COUNT];
        reel_index[0] = int.Parse(reelPos[0]);
        reel_index[1] = int.Parse(reelPos[1]);
        reel_index[2] = int.Parse(reelPos[2]);
        reel_status = new int[REEL_COUNT];
        reel_item = new int[REEL_COUNT];
        reel_win = new int[REEL_COUNT];

        gameView = GameObject.Find("GameView");
        freeView = GameObject.Find("FreeView");
        bannerView = GameObject.Find("BannerView");

        // NOTE: initializaation of game panel
        initGameView();
        initFreeView();

        int open = SecurityPlayerPrefs.GetInt("OpenCount", 0);  
        if (open > 0)
        {
            StartCoroutine(wwwBannerInfo());
        }
        SecurityPlayerPrefs.SetInt("OpenCount", open + 1);

        // setup unity aids
        string gameId = null;

#if UNITY_EDITOR
        gameId = null; // only for the editor
#elif UNITY_IOS
        gameId = iosGameId;
#elif UNITY_ANDROID
        gameId = androidGameId;
#endif
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
            return;
        }

        if (!Advertisement.isSupported)
        {
            Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
            return;
        }

        if (!Advertisement.isInitialized)
        {
            Debug.Log($"Initialize Unity Ads using Game ID {gameId} with Test Mode {(enableTestMode ? "enabled" : "disabled")}.");
            Advertisement.Initialize(gameId, enableTestMode);
        }
        else
        {
            Debug.Log("Unity Ads is already initialized." + enableTestMode.ToString());
        }
    }

    // GooglePlay Game Services
    void HandleAuthenticated(bool success)
    {
        Debug.Log("HandleAuthenticated: " + success);
    }

    void HandleAchievement(bool success)
    {
        Debug.Log("AchievementReport: " + (success ? "Success" : "Fail"));
    }

    private void initFreeView()
    {
        GameObject popup, obj, label;
        SpriteState hourlyState;

        //NOTE: background
        GameObject bg = new GameObject();
        bg.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
        bg.GetComponent<RectTransform>().sizeDelta = new Vector2(W_WIDTH, W_HEIGHT);
        bg.transform.SetParent(freeView.transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);


        //NOTE: popup
        popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup");
        popup.GetComponent<Image>().type = Image.Type.Sliced;
        popup.GetComponent<RectTransform>().sizeDelta = new Vector2(540, 600);
        popup.transform.SetParent(bg.transform, false);
        popup.transform.localPosition = Vector3.zero;
        //NOTE: close button
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound(buttonSound);
            if (!isNoAD)
            {
                if (admob.isActiveAndEnabled && admob.IsInterstitialReady)
                {
                    admob.ShowInterstitial(() =>
                    {
                        freeView.SetActive(false);
                        creditNumber_free.SetNumber(_credit);
                        isRunningEffect = false;
                        isFreeView = false;
                        ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 10 && (play_count > 50));
                    });
                }
                else
                {
                    if (Advertisement.IsReady("video"))
                    {
                        Debug.Log("Advertisement.IsReady");
                        var adsOption = new ShowOptions {resultCallback = result =>  {
                            freeView.SetActive(false);
                            creditNumber_free.SetNumber(_credit);
                            isRunningEffect = false;
                            isFreeView = false;
                            ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 10 && (play_count > 50));
                        }};
                        Advertisement.Show("video", adsOption);
                    }
                    else
                    {
                        freeView.SetActive(false);
                        creditNumber_free.SetNumber(_credit);
                        isRunningEffect = false;
                        isFreeView = false;
                        ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 10 && (play_count > 50)); 
                    }
                }
            }
            else
            {
                freeView.SetActive(false);
                creditNumber_free.SetNumber(_credit);
                isRunningEffect = false;
                isFreeView = false;
                ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 10 && (play_count > 50));
            }
        });
        obj.transform.SetParent(bg.transform, false);
        obj.transform.localPosition = new Vector3(popup.GetComponent<RectTransform>().rect.size.x / 2, popup.GetComponent<RectTransform>().rect.size.y / 2);

        // NOTE: Free Credits text
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_freecredits");
        obj.GetComponent<Image>().SetNativeSize();
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 60, 0f);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(popup.GetComponent<RectTransform>().rect.size.x - 60, 60);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 150, 0f);

        //NOTE: credit
        label = CreateLabel(NUMBER_FONT, "888,888,888", 45, new Color(100 / 255f, 90 / 255f, 90 / 255f, 0.5f), new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 40, 60), TextAnchor.MiddleRight);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 3, 0);

        label = CreateLabel(NUMBER_FONT, "", 45, Color.red, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 40, 60), TextAnchor.MiddleRight);
        label.AddComponent<Number>().SetNumber(_credit);
        label.GetComponent<Number>().SetAudio(audioSource, creditSound);
        label.AddComponent<Outline>().effectColor = new Color(150 / 255f, 0f, 0f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 3, 0);
        creditNumber_free = label.GetComponent<Number>();

        label = CreateLabel(COMMON_FONT, "CREDIT", 30, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 40, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        //NOTE: Hourly Free Credits
        ticks = DateTime.UtcNow.Ticks;
        hourlyState = new SpriteState();
        hourlyState.disabledSprite = Resources.Load<Sprite>("Images/bt_gray");

        obj = new GameObject("HourlyObject");
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(popup.GetComponent<RectTransform>().rect.size.x - 60, 100);
        hourlyButton = obj.AddComponent<Button>();
        hourlyButton.image = obj.GetComponent<Image>();
        hourlyButton.transition = Selectable.Transition.SpriteSwap;
        hourlyButton.spriteState = hourlyState;
        hourlyButton.onClick.AddListener(GetHourly);
        hourlyButton.interactable = isHourly;
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 250, 0f);

        label = CreateLabel(COMMON_FONT, "HOURLY FREE CREDITS", 27, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 80, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 22, 0);

        label = CreateLabel(COMMON_FONT, isHourly ? "COLLECT NOW" : "00:12:12", 40, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 80, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, -12, 0);
        hourlyText = label.GetComponent<Text>();

        //NOTE: Daily Free Credits
        obj = new GameObject("DailyObject");
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(popup.GetComponent<RectTransform>().rect.size.x - 60, 100);
        dailyButton = obj.AddComponent<Button>();
        dailyButton.image = obj.GetComponent<Image>();
        dailyButton.transition = Selectable.Transition.SpriteSwap;
        dailyButton.spriteState = hourlyState;
        dailyButton.onClick.AddListener(GetDaily);
        dailyButton.interactable = isDaily;
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 370, 0f);

        label = CreateLabel(COMMON_FONT, "DAILY FREE CREDITS", 27, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 80, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 22, 0);

        label = CreateLabel(COMMON_FONT, isDaily ? "COLLECT NOW" : "00:00:00", 40, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 80, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, -12, 0);
        dailyText = label.GetComponent<Text>();

        //NOTE: Reward Ad
        obj = new GameObject("RewardAds");
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(popup.GetComponent<RectTransform>().rect.size.x / 2 - 30, 55);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-popup.GetComponent<RectTransform>().rect.size.x / 2 + 30, -55);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
        obj.GetComponent<Button>().spriteState = hourlyState;
        obj.GetComponent<Button>().onClick.AddListener(OnRewardAds);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 495, 0f);

        label = CreateLabel(COMMON_FONT, "WATCH VIDEO &        \n     GET " + AD_REWARD + " CREDITS", 35, Color.white, new Vector2(obj.GetComponent<RectTransform>().rect.size.x - 80, 100), TextAnchor.MiddleCenter, 0.9f);
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        freeView.SetActive(false);
    }

    private void initGameView()
    {
        GameObject panel, setting, obj;

        // NOTE - Background Setting
        GameObject bg = new GameObject();
        bg.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bg");
        bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
        bg.transform.SetParent(gameView.transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);

        // NOTE - Machine background
        GameObject machine = new GameObject();
        machine.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/machine");
        machine.GetComponent<Image>().SetNativeSize();

        machine.transform.SetParent(bg.transform, false);
        machine.transform.localPosition = new Vector3(0, 0, 0);

        setting = new GameObject();
        setting.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_setting");
        setting.GetComponent<Image>().SetNativeSize();
        setting.AddComponent<Button>().image = setting.GetComponent<Image>();
        setting.GetComponent<Button>().onClick.AddListener(OnSetting);

        setting.transform.SetParent(bg.transform, false);
        setting.transform.localPosition = new Vector3(W_WIDTH / 2 - 50, W_HEIGHT / 2 - 50);

        panel = new GameObject();
        panel.transform.SetParent(machine.transform, false);
        panel.transform.localPosition = new Vector3(0, -110, 0);

        // NOTE : Blind Image.
        GameObject blind = new GameObject();
        blind.AddComponent<Image>().color = Color.black;
        blind.GetComponent<Image>().type = Image.Type.Sliced;
        blind.GetComponent<RectTransform>().offsetMax = new Vector2(311, 190);
        blind.GetComponent<RectTransform>().offsetMin = new Vector2(-311, -190);
        blind.transform.SetParent(panel.transform, false);
        blind.transform.localPosition = new Vector3(0, -40, 0);

        //NOTE - Set Reel View
        reels = new Reel[REEL_COUNT];
        for (int i = 0; i < REEL_COUNT; i++)
        {
            GameObject rp = new GameObject("Panel");
            rp.AddComponent<RectMask2D>();
            rp.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel");
            rp.GetComponent<Image>().type = Image.Type.Sliced;
            rp.GetComponent<RectTransform>().offsetMax = new Vector2(130 / 2 + 20, 260 / 2);
            rp.GetComponent<RectTransform>().offsetMin = new Vector2(-130 / 2 - 20, -260 / 2);
            rp.transform.SetParent(panel.transform, false);
            rp.transform.localPosition = new Vector3((i - 1) * 197, 0, 0);

            GameObject reelObject = new GameObject("Reel_" + i);
            reelObject.AddComponent<Reel>().initReel(i, reel[i], reel_index[i]);            
            reelObject.AddComponent<RectTransform>().offsetMax = new Vector2(100, 100);
            reelObject.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -100);
            reelObject.transform.SetParent(rp.transform, false);
            reelObject.transform.localPosition = new Vector3(0, 0, 0);
            
            reels[i] = reelObject.GetComponent<Reel>();

            GameObject reel_cover = new GameObject("ReelCover_" + i);
            reel_cover.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_cover");
            reel_cover.GetComponent<Image>().SetNativeSize();
            reel_cover.transform.SetParent(panel.transform, false);
            reel_cover.transform.localPosition = new Vector3((i - 1) * 197, 0, 0);
        }

        lights = new List<Image>();
        for (int i = 0; i < 12; i++)
        {
            obj = new GameObject();
            obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/light_off");
            obj.GetComponent<Image>().SetNativeSize();
            obj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
            obj.transform.SetParent(panel.transform, false);
            obj.transform.localPosition = new Vector3((i / 3 == 0 || i / 3 == 3 ? 200 : 197) / 2f * (2 * (i / 3) - 3), 100 * (i % 3 - 1));

            obj = new GameObject("Light_" + i / 3 + "" + i % 3);
            obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/light_on");
            obj.GetComponent<Image>().SetNativeSize();
            obj.GetComponent<Image>().enabled = false;
            obj.transform.SetParent(panel.transform, false);
            obj.transform.localPosition = new Vector3((i / 3 == 0 || i / 3 == 3 ? 200 : 197) / 2f * (2 * (i / 3) - 3), 100 * (i % 3 - 1));

            lights.Add(obj.GetComponent<Image>());
        }

        GameObject edge = new GameObject();
        edge.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/line_0");
        edge.GetComponent<Image>().SetNativeSize();
        edge.transform.SetParent(machine.transform, false);
        edge.transform.localPosition = new Vector3(0, -110, 0);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(36, 27);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-36, -27);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(240, -280, 0);

        panel = CreateLabel(NUMBER_FONT, "8", 45, new Color(100 / 255f, 90 / 255f, 90 / 255f, 0.5f), new Vector2(40, 100));
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);

        panel = CreateLabel(NUMBER_FONT, _bet.ToString(), 45, Color.red, new Vector2(40, 100));
        panel.AddComponent<Outline>().effectColor = new Color(150 / 255f, 0f, 0f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);
        betNumber = panel.GetComponent<Text>();

        panel = CreateLabel(COMMON_FONT, "BET", 25, new Color(255 / 255f, 0f, 255 / 255f), new Vector2(200, 100));
        panel.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, -37, 0);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(75, 27);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-75, -27);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(90, -280, 0);

        panel = CreateLabel(NUMBER_FONT, "8,888", 45, new Color(100 / 255f, 90 / 255f, 90 / 255f, 0.5f), new Vector2(100, 100), TextAnchor.MiddleRight);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);

        panel = CreateLabel(NUMBER_FONT, _win.ToString("N0"), 45, Color.red, new Vector2(100, 100), TextAnchor.MiddleRight);
        panel.AddComponent<Number>().SetNumber(0);
        panel.AddComponent<Outline>().effectColor = new Color(150 / 255f, 0f, 0f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);
        winNumber = panel.GetComponent<Number>();

        panel = CreateLabel(COMMON_FONT, "WINNER PAID", 25, new Color(255 / 255f, 0f, 255 / 255f), new Vector2(200, 100));
        panel.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, -37, 0);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(125, 27);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-125, -27);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(-150, -280, 0);

        panel = CreateLabel(NUMBER_FONT, "888,888,888", 45, new Color(100f / 255f, 90f / 255f, 90f / 255f, 0.5f), new Vector2(210, 100), TextAnchor.MiddleRight);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);

        panel = CreateLabel(NUMBER_FONT, "", 45, Color.red, new Vector2(210, 100), TextAnchor.MiddleRight);
        panel.AddComponent<Number>().SetNumber(_credit);
        panel.GetComponent<Number>().SetAudio(audioSource, creditSound);
        panel.AddComponent<Outline>().effectColor = new Color(150f / 255f, 0f, 0f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, 5, 0);
        creditNumber = panel.GetComponent<Number>();

        panel = CreateLabel(COMMON_FONT, "CREDITS", 25, new Color(255 / 255f, 0f, 255 / 255f), new Vector2(200, 100));
        panel.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        panel.transform.SetParent(obj.transform, false);
        panel.transform.localPosition = new Vector3(0, -37, 0);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_spin");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;

        SpriteState state;
        state = new SpriteState();
        state.pressedSprite = Resources.Load<Sprite>("Images/bt_spin_on");
        obj.GetComponent<Button>().spriteState = state;
        obj.GetComponent<Button>().onClick.AddListener(StartSpin);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(240, -400);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betmax");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
        state = new SpriteState();
        state.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
        obj.GetComponent<Button>().spriteState = state;
        obj.GetComponent<Button>().onClick.AddListener(onMaxBet);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(110, -400);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_betone");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
        state = new SpriteState();
        state.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_on");
        obj.GetComponent<Button>().spriteState = state;
        obj.GetComponent<Button>().onClick.AddListener(onBetOne);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(-10, -400);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_leader");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
        state = new SpriteState();
        state.pressedSprite = Resources.Load<Sprite>("Images/bt_leader_on");
        obj.GetComponent<Button>().spriteState = state;
        obj.GetComponent<Button>().onClick.AddListener(OnLeaderBoard);

        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(-135, -400);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_free");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().transition = Selectable.Transition.SpriteSwap;
        state = new SpriteState();
        state.pressedSprite = Resources.Load<Sprite>("Images/bt_free_on");
        obj.GetComponent<Button>().spriteState = state;
        obj.GetComponent<Button>().onClick.AddListener(onFreeCredits);
        obj.transform.SetParent(machine.transform, false);
        obj.transform.localPosition = new Vector3(-250, -400);

        freeCredit = obj;
        freeCredit.AddComponent<Blink>();
        freeCredit.GetComponent<Blink>().startBlink("Images/bt_free_fire");
    }

    private void StartSpin()
    {
        if (_credit < _bet) return;
        if (isSpinning) return;

        PlaySound(buttonSound);

        isSpinning = true;
        isRunningEffect = false;
        _credit -= _bet;
        _win = 0;
        play_count++;

        creditNumber.SetNumber(_credit);
        winNumber.SetNumber(_win);

        //NOTE: Lucky Time logic provided to user
        if (lucky_timer <= 0)
        {
            if (
                play_count == 0
                || _credit < _bet * 10
                || (
                    (_credit < 1000 && UnityEngine.Random.Range(0, 1000) < 5)
                    ||
                    (_credit >= 1000 && _credit < 5000 && UnityEngine.Random.Range(0, 1000) < 4)
                    ||
                    (_credit >= 5000 && UnityEngine.Random.Range(0, 1000) < 3)
                )
            )
            {
                lucky_timer = UnityEngine.Random.Range(7, 12);
            }
        }
        int max_pos = 35;
        if (lucky_timer > 0)
        {
            max_pos += 30;
            lucky_timer--;
        }

        reel_index[0] = UnityEngine.Random.Range(0, reel[0].Length);
        reel_index[1] = UnityEngine.Random.Range(0, reel[1].Length);
        reel_index[2] = UnityEngine.Random.Range(0, reel[2].Length);

        //NOTE: Max win logic..
        if (UnityEngine.Random.Range(0, 100) < max_pos)
        {
            reel_index[0] = UnityEngine.Random.Range(0, reel[0].Length);
        }
        else
        {
            reel_index[0] = UnityEngine.Random.Range(2, reel[0].Length - 1);
        }
        if (UnityEngine.Random.Range(0, 100) < max_pos)
        {
            reel_index[1] = UnityEngine.Random.Range(0, reel[1].Length);
        }
        else
        {
            reel_index[1] = UnityEngine.Random.Range(2, reel[1].Length - 1);
        }
        if (UnityEngine.Random.Range(0, 100) < max_pos)
        {
            reel_index[2] = UnityEngine.Random.Range(0, reel[2].Length);
        }
        else
        {
            reel_index[2] = UnityEngine.Random.Range(2, reel[2].Length - 1);
        }

        for (int i = 0; i < REEL_COUNT; i++)
        {
            reel_item[i] = reel[i][reel_index[i]];
        }

        GetWin();


        Debug.Log("Result: (" + reel_item[0] + "," + reel_item[1] + "," + reel_item[2] + ")"
            + " Win Type : (" + reel_win[0] + "," + reel_win[1] + "," + reel_win[2] + ")"
            + " Win: " + _win);

        SpinReels();
    }

    private void GetWin()
    {

        int win = 0;
        int wintype = 0;
        int[] item = { reel_item[0], reel_item[1], reel_item[2] };
        int[] special = new int[REEL_COUNT];

        if (item[0] == 1 && item[1] == 1 && item[2] == 1)
        {
            win = (_bet == 3 ? 5000 : (_bet == 2 ? 2500 : 1000));

            wintype = 1;
            special = new int[3] { 1, 1, 1 };
        }
        else
        {
            if ((item[0] == 2 || item[0] == 1) && (item[1] == 2 || item[1] == 1) && (item[2] == 2 || item[2] == 1))
            {
                win = 80 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 2;
                special = new int[3] { 1, 1, 1 };
            }
            else if ((item[0] == 3 || item[0] == 1) && (item[1] == 3 || item[1] == 1) && (item[2] == 3 || item[2] == 1))
            {
                win = 40 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 3;
                special = new int[3] { 1, 1, 1 };
            }
            else if ((item[0] == 4 || item[0] == 1) && (item[1] == 4 || item[1] == 1) && (item[2] == 4 || item[2] == 1))
            {
                win = 25 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 4;
                special = new int[3] { 1, 1, 1 };
            }
            else if ((item[0] == 5 || item[0] == 1) && (item[1] == 5 || item[1] == 1) && (item[2] == 5 || item[2] == 1))
            {
                win = 10 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 5;
                special = new int[3] { 1, 1, 1 };
            }
            else if ((item[0] == 6 || item[0] == 1) && (item[1] == 6 || item[1] == 1) && (item[2] == 6 || item[2] == 1))
            {
                win = 10 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 6;
                special = new int[3] { 1, 1, 1 };
            }
            else if ((item[0] == 3 || item[0] == 4 || item[0] == 5 || item[0] == 1)
                && (item[1] == 3 || item[1] == 4 || item[1] == 5 || item[1] == 1)
                && (item[2] == 3 || item[2] == 4 || item[2] == 5 || item[2] == 1))
            {
                win = 5 * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = 7;
                special = new int[3] { 1, 1, 1 };
            }
            else if (item[0] == 6 || item[1] == 6 || item[2] == 6)
            {
                special = new int[]{
                    (item[0] == 6 || item[0] == 1) ? 1 : 0,
                    (item[1] == 6 || item[1] == 1) ? 1 : 0,
                    (item[2] == 6 || item[2] == 1) ? 1 : 0
                };
                int count = (item[0] == 6 ? 1 : 0) + (item[1] == 6 ? 1 : 0) + (item[2] == 6 ? 1 : 0);

                win = (count == 2 ? 5 : 2) * _bet * (item[0] == 1 ? MULTIPLE : 1) * (item[1] == 1 ? MULTIPLE : 1) * (item[2] == 1 ? MULTIPLE : 1);
                wintype = (count == 2 ? 8 : 9);
            }
        }
        _win = win;
        win_type = wintype;
        reel_win = special;
    }

    private void SpinReels()
    {
        if (isSound)
        {
            reelSource.clip = reelSound[UnityEngine.Random.Range(0, 4)];
            reelSource.Play();
        }

        for (int i = 0; i < REEL_COUNT; i++)
        {
            reels[i].spinReel(0.2f * i);
            reel_status[i] = 1;
        }
        reels[0].stopReel(UnityEngine.Random.Range(10, 20) * 0.03f, reel_index[0]);
    }

    public void onReelBroke(int value)
    {
        int s = value / 10;
        int reelNum = value % 10;

        Debug.Log("Value: " + s + ", " + reelNum);

        if (reelNum < REEL_COUNT - 1)
        {
            int add = UnityEngine.Random.Range(2, 5);
            if (reelNum == 1 && add == 2)
            {
                if (reel_item[0] == 1 && (reel_item[1] == 1 || reel_item[1] == 2 || reel_item[1] == 3)
                    || (reel_item[0] == 2 && (reel_item[1] == 1 || reel_item[1] == 2) || reel_item[0] == 3 && (reel_item[1] == 1 || reel_item[1] == 3)))
                {
                    add = add + UnityEngine.Random.Range(20, 30);
                }
            }
            reels[reelNum + 1].stopReel((add + s) * 0.03f, reel_index[reelNum + 1]);
        }
    }

    public void onReelStopped(int tag)
    {
        PlaySound(stopSound);

        reel_status[tag] = 0;
        int spinning = 0;

        for (int i = 0; i < REEL_COUNT; i++)
        {
            if (reel_status[i] == 1)
            {
                spinning = 1;
            }
        }

        if (spinning == 0)
        {
            if (isSound)
            {
                reelSource.Stop();
            }
            StopSpin();
        }
    }

    private void StopSpin()
    {
        if (_win > 0)
        {
            PlaySound(winSound);
        }
        else
        {
            PlaySound(loseSound);
        }
        UpdateResult();

        if (_win > 0)
        {
            isRunningEffect = true;
            for (int i = 0; i < REEL_COUNT; i++)
            {
                if (reel_win[i] > 0)
                {
                    reels[i].runEffect();
                }
            }

            StartCoroutine(ShowLightEffect());
            StartCoroutine(ShowCoins(gameView, Mathf.Min(50 + _win / 5, 100)));
        }
        else
        {
            isSpinning = false;
        }
    }

    private IEnumerator ShowLightEffect(int stage = 0)
    {
        for (int i = 0; i < 12; i++)
        {
            lights[i].enabled = false;
        }
        if (!isRunningEffect) yield break;

        if (stage % 42 < 12)
        {
            for (int i = 0; i < 4; i++)
            {
                lights[i * 3 + (2 - stage % 3)].enabled = true;
            }

            yield return new WaitForSeconds(.15f);
            StartCoroutine(ShowLightEffect(stage + 1));
        }
        else if (stage % 42 < 24)
        {
            if (stage % 2 == 0)
            {
                for (int i = 0; i < 12; i++)
                {
                    lights[i].enabled = true;
                }
            }

            yield return new WaitForSeconds(.15f);
            StartCoroutine(ShowLightEffect(stage + 1));
        }
        else if (stage % 42 < 42)
        {
            for (int i = 0; i < 4; i++)
            {
                for (int k = 0; k < Mathf.Min(stage % 6, 6 - stage % 6); k++)
                {
                    lights[i * 3 + k].enabled = true;
                }
            }

            yield return new WaitForSeconds(.15f);
            StartCoroutine(ShowLightEffect(stage + 1));
        }
    }

    private IEnumerator ShowCoins(GameObject view, int total, int stage = 0)
    {
        if (!isRunningEffect || stage >= total) yield break;

        GameObject obj = new GameObject();
        obj.AddComponent<Coin>().Drop(view, W_HEIGHT / 2, W_WIDTH);

        yield return new WaitForSeconds(.05f);
        StartCoroutine(ShowCoins(view, total, stage + 1));

    }

    //NOTE: Stop effect
    public void onStopEffect()
    {
        isRunningEffect = false;
    }

    private void onNumberAnimationEnded()
    {
        if (isSpinning)
        {
            isSpinning = false;
            for (int i = 0; i < REEL_COUNT; i++)
            {
                reels[i].stopEffect();
            }
            ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 5 && (play_count > 50));
        }
        else if (isFreeView)
        {
            isRunningEffect = false;
            ShowReviewAlert(gameView, (!isReview) && UnityEngine.Random.Range(0, 100) < 5 && (play_count > 50));
        }
    }

    //NOTE: Update Credits
    private void UpdateResult()
    {
        _credit += _win;

        creditNumber.SetNumberWithAnimation(_credit);
        winNumber.SetNumberWithAnimation(_win);

        SecurityPlayerPrefs.SetInt("Credit", _credit);
        SecurityPlayerPrefs.SetInt("Bet", _bet);
        SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll", 0) + _win);
        SecurityPlayerPrefs.SetInt("PlayCount", SecurityPlayerPrefs.GetInt("PlayCount", 0) + 1);
        SecurityPlayerPrefs.SetString("Reel", "" + reel_index[0] + "|" + reel_index[1] + "|" + reel_index[2]);

        int value = SecurityPlayerPrefs.GetInt("WinAll", _win);
        if (_win > 0)
        {
            Social.ReportScore(value, "LEADERBOARD_ID", (success) =>
            {
                if (success)
                {
                    Debug.Log("ReporotScore: Success");
                }
                else
                {
                    Debug.Log("ReporotScore: Fail");
                }
            });
            if (win_type > 0 && win_type < 7)
            {
                Social.ReportProgress(achievementID[win_type - 1], 100, (bool success) => { });
            }
        }
    }

    private void OnSetting()
    {
        Debug.Log("OnSetting");
        PlaySound(buttonSound);
        GameObject bg, popup, obj, label;

        //NOTE: background
        bg = new GameObject();
        bg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f, 0f, 0f, 0.5f));
        bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);

        bg.transform.SetParent(gameView.transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);

        //NOTE: popup
        popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup");
        popup.GetComponent<Image>().type = Image.Type.Sliced;
        popup.GetComponent<RectTransform>().offsetMax = new Vector2(270, 390);
        popup.GetComponent<RectTransform>().offsetMin = new Vector2(-270, -390);
        popup.transform.SetParent(bg.transform, false);
        popup.transform.localPosition = Vector3.zero;

        //NOTE: close button
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
        obj.GetComponent<Image>().SetNativeSize();
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound(buttonSound);
            if (!isNoAD)
            {
                if (admob.isActiveAndEnabled && admob.IsInterstitialReady)
                {
                    admob.ShowInterstitial(() =>
                    {
                        ShowReviewAlert(gameView, UnityEngine.Random.Range(0, 100) < 5 && (!isReview) && (play_count > 50));
                        Destroy(bg);
                    });
                }
                else
                {
                    if (Advertisement.IsReady("video"))
                    {
                        Debug.Log("Advertisement.IsReady");
                        var adsOption = new ShowOptions {resultCallback = result =>  {
                            ShowReviewAlert(gameView, UnityEngine.Random.Range(0, 100) < 5 && (!isReview) && (play_count > 50));
                            Destroy(bg);
                        }};
                        Advertisement.Show("video", adsOption);
                    }
                    else
                    {
                        Destroy(bg);
                        ShowReviewAlert(gameView, UnityEngine.Random.Range(0, 100) < 5 && (!isReview) && (play_count > 50));
                    }
                }
            }
            else
            {
                Destroy(bg);
                ShowReviewAlert(gameView, UnityEngine.Random.Range(0, 100) < 5 && (!isReview) && (play_count > 50));
            }
        });
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(popup.GetComponent<RectTransform>().rect.size.x / 2, popup.GetComponent<RectTransform>().rect.size.y / 2);

        //NOTE: OPTION Text
        obj = CreateLabel(TITLE_FONT, "OPTIONS", 65, Color.red, new Vector2(400, 120));
        obj.AddComponent<Outline>().effectColor = new Color(255 / 255f, 255 / 255f, 0f, 0.7f);
        obj.GetComponent<Outline>().effectDistance = new Vector2(2, -2);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 60, 0f);

        //NOTE: SOUND - ON/OFF
        obj = new GameObject();
        var soundImage = obj.AddComponent<Image>();
        soundImage.sprite = Resources.Load<Sprite>(isSound ? "Images/bt_green" : "Images/bt_gray");
        soundImage.type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(480, 80);
        obj.AddComponent<Button>().image = soundImage;

        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 160, 0f);
        obj.transform.SetParent(popup.transform, false);

        label = CreateLabel(BOLD_FONT, isSound ? "SOUND ON" : "SOUND OFF", 35, Color.white, new Vector2(400, 80));
        var soundText = label.GetComponent<Text>();
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            isSound = !isSound;
            if (isSound)
            {
                soundImage.sprite = Resources.Load<Sprite>("Images/bt_green");
                soundText.text = "SOUND ON";
                soundText.color = Color.white;
            }
            else
            {
                soundImage.sprite = Resources.Load<Sprite>("Images/bt_gray");
                soundText.text = "SOUND OFF";
                soundText.color = new Color(1f, 1f, 0.7f);
            }
            SecurityPlayerPrefs.SetString("isSound", isSound.ToString());
            PlaySound(buttonSound);
            if (!isSound)
            {
                reelSource.Stop();
            }
        });

        //NOTE: Achivement Text
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(240, 40);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-240, -40);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(OnAchievement);

        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 260, 0f);

        label = CreateLabel(BOLD_FONT, "ACHIEVEMENTS", 35, Color.white, new Vector2(400, 80));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        //NOTE: LeaderBoard Text
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(240, 40);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-240, -40);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(OnLeaderBoard);

        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 360, 0f);

        label = CreateLabel(BOLD_FONT, "LEADERBOARD", 35, Color.white, new Vector2(400, 80));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        //NOTE: MORE GAMES Text
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(240, 40);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-240, -40);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(OnCompany);

        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 460, 0f);

        label = CreateLabel(BOLD_FONT, "★★ MORE GAMES ★★", 35, Color.white, new Vector2(400, 80));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        label = CreateLabel(COMMON_FONT, "Do you like '" + PROJECT_NAME + "'? Please write a review!\n<size=45><color=#ffff00ff>★★★★★</color></size>", 30, Color.white, new Vector2(480, 200), TextAnchor.MiddleCenter, 0.9f);
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(popup.transform, false);
        label.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 600, 0f);

        //NOTE: review button
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(480, 80);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(onReview);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 700, 0f);

        label = CreateLabel(BOLD_FONT, "WRITE A REVIEW", 35, Color.white, new Vector2(400, 80));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);
    }

    private void onMaxBet()
    {
        if (isSpinning) return;

        PlaySound(buttonSound);
        _bet = Mathf.Max(1, Mathf.Min(3, _credit));
        betNumber.text = "" + _bet;
        StartSpin();
    }

    private void onBetOne()
    {
        if (isSpinning) return;

        PlaySound(buttonSound);
        _bet = 1 + _bet % 3;
        betNumber.text = "" + _bet;
    }

    private void onFreeCredits()
    {
        PlaySound(buttonSound);
        creditNumber_free.SetNumber(_credit);
        freeView.SetActive(true);

        isFreeView = true;

        #region Admob interstitial Ads
        if (!isNoAD)
        {
            var adsScript = gameObject.GetComponent<GoogleMobileAdsScript>();

            if (adsScript.isActiveAndEnabled)
            {
                adsScript.ShowInterstitial(null);
            }
        }
        #endregion Interstitial Ads
    }

    //NOTE: Get Hourly reward
    private void GetHourly()
    {
        if (isHourly)
        {
            PlaySound(buttonSound);
            hourly = DateTime.UtcNow.AddHours(1);
            SecurityPlayerPrefs.SetString("hourly", hourly.ToString());
            _credit += HOURLY_REWARD;
            creditNumber.SetNumber(_credit);
            creditNumber_free.SetNumberWithAnimation(_credit);
            SecurityPlayerPrefs.SetInt("Credit", _credit);
            isHourly = false;
            hourlyButton.interactable = false;
            UpdateTimer();

            isRunningEffect = true;
            StartCoroutine(ShowCoins(freeView, 30));
        }
    }

    //NOTE: Get Daily Reward
    private void GetDaily()
    {
        if (isDaily)
        {
            PlaySound(buttonSound);
            daily = DateTime.UtcNow.AddDays(1);
            SecurityPlayerPrefs.SetString("daily", daily.ToString());
            _credit += DAILY_REWARD;
            creditNumber.SetNumber(_credit);
            creditNumber_free.SetNumberWithAnimation(_credit);
            SecurityPlayerPrefs.SetInt("Credit", _credit);
            isDaily = false;
            dailyButton.interactable = false;
            UpdateTimer();

            isRunningEffect = true;
            StartCoroutine(ShowCoins(freeView, 50));
        }
    }

    //NOTE: Get 20 credit from Reward Ad.
    private void GetAdReward()
    {
        PlaySound(buttonSound);

        _credit += AD_REWARD;
        creditNumber.SetNumber(_credit);
        creditNumber_free.SetNumberWithAnimation(_credit);
        SecurityPlayerPrefs.SetInt("Credit", _credit);
    }

    //NOTE: When pressed REWARD ADS
    private void OnRewardAds()
    {
        PlaySound(buttonSound);

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log("Monetization.IsReady");
            var adsOption = new ShowOptions {resultCallback = result =>  {
                switch (result)
                {
                    case ShowResult.Finished:
                        Debug.Log("The ad was successfully shown.");
                        ShowAlert(freeView, "FREE CREDITS EARNED", "You earned " + AD_REWARD + " Free Credits!", "OK", GetAdReward);
                        break;
                    case ShowResult.Skipped:
                        Debug.Log("The ad was skipped before reaching the end.");
                        break;
                    case ShowResult.Failed:
                        Debug.LogError("The ad failed to be shown.");
                        break;
                }
            }};

            Advertisement.Show("rewardedVideo", adsOption);
        }
    }

    //NOTE: Show LeaderBoard
    private void OnLeaderBoard()
    {
        Debug.Log("OnLeaderBoard");
        PlaySound(buttonSound);

#if UNITY_IOS
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                HandleAuthenticated(success);
                if (success)
                {
                    Social.ShowLeaderboardUI();
                }
            });
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
#endif

#if UNITY_ANDROID
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(HandleAuthenticated);
        }
        PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
#endif
    }

    //NOTE: Show Achivement
    private void OnAchievement()
    {
        Debug.Log("OnAchievement");
        PlaySound(buttonSound);

#if UNITY_IOS
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                HandleAuthenticated(success);
                if (success)
                {
                    Social.ShowAchievementsUI();
                }
            });
        }
        else
        {
            Social.ShowAchievementsUI();
        }
#endif

#if UNITY_ANDROID
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(HandleAuthenticated);
        }
        Social.ShowAchievementsUI();
#endif
    }

    //NOTE: Show AppStore for short Review.
    private void onReview()
    {
        PlaySound(buttonSound);

#if UNITY_IOS
        Application.OpenURL(REVIEW_URL_IOS);
#endif

#if UNITY_ANDROID
        Application.OpenURL(REVIEW_URL_ANDROID);
#endif
    }

    //NOTE: Open other games
    private void OnCompany()
    {
        PlaySound(buttonSound);

#if UNITY_IOS
        Application.OpenURL(DEVELOPER_URL_IOS);
#endif

#if UNITY_ANDROID
        Application.OpenURL(DEVELOPER_URL_ANDROID);
#endif
    }

    //NOTE: Set Sound
    private void PlaySound(AudioClip clip, float delay = 0)
    {
        if (isSound)
        {
            if (delay > 0)
            {
                audioSource.clip = clip;
                audioSource.PlayDelayed(delay);
                return;
            }
            else
            {
                audioSource.PlayOneShot(clip);
            }
        }
    }

    //NOTE: Show Alert
    private void ShowAlert(GameObject view, string title, string body, string ok, Action callback)
    {
        GameObject bg, popup, obj;

        bg = new GameObject();
        bg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f, 0f, 0f, 0.5f));
        bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);

        bg.transform.SetParent(view.transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);

        popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup");
        popup.GetComponent<Image>().type = Image.Type.Sliced;
        popup.GetComponent<RectTransform>().offsetMax = new Vector2(270, 160);
        popup.GetComponent<RectTransform>().offsetMin = new Vector2(-270, -160);
        popup.transform.SetParent(bg.transform, false);

        obj = CreateLabel(BOLD_FONT, title, 42, new Color(255f / 255f, 255f / 255f, 0.5f), new Vector2(500, 100));
        obj.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 55, 0f);

        obj = CreateLabel(COMMON_FONT, body, 30, Color.white, new Vector2(500, 200));
        obj.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, 10, 0f);

        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 60);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound(buttonSound);
            if (callback != null) callback();
            Destroy(bg);
        });

        obj.transform.localPosition = new Vector3(0f, -popup.GetComponent<RectTransform>().rect.size.y / 2 + 55, 0f);
        obj.transform.SetParent(popup.transform, false);

        popup = CreateLabel(BOLD_FONT, ok, 30, Color.white, new Vector2(200, 60));
        popup.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        popup.transform.SetParent(obj.transform, false);
        popup.transform.localPosition = new Vector3(0, 0, 0);
    }

    //NOTE: Show Confirm - Button 2EA
    private void ShowConfirm(GameObject view, string title, string body, string cancle, string ok, Action callback)
    {
        GameObject bg, popup, obj, label;

        bg = new GameObject();
        bg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f, 0f, 0f, 0.5f));
        bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);

        bg.transform.SetParent(view.transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);

        popup = new GameObject();
        popup.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup");
        popup.GetComponent<Image>().type = Image.Type.Sliced;
        popup.GetComponent<RectTransform>().offsetMax = new Vector2(270, 160);
        popup.GetComponent<RectTransform>().offsetMin = new Vector2(-270, -160);
        popup.transform.SetParent(bg.transform, false);

        obj = CreateLabel(BOLD_FONT, title, 42, new Color(255f / 255f, 255f / 255f, 0.5f), new Vector2(500, 100));
        obj.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, popup.GetComponent<RectTransform>().rect.size.y / 2 - 55, 0f);

        obj = CreateLabel(COMMON_FONT, body, 30, Color.white, new Vector2(500, 200));
        obj.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        obj.transform.SetParent(popup.transform, false);
        obj.transform.localPosition = new Vector3(0f, 10, 0f);

        //NOTE: Right Button
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(110, 30);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-110, -30);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound(buttonSound);
            if (callback != null) callback();
            Destroy(bg);
        });

        obj.transform.localPosition = new Vector3(120, -popup.GetComponent<RectTransform>().rect.size.y / 2 + 55, 0f);
        obj.transform.SetParent(popup.transform, false);

        label = CreateLabel(BOLD_FONT, ok, 30, Color.white, new Vector2(200, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);

        //NOTE: Left Button
        obj = new GameObject();
        obj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_gray");
        obj.GetComponent<Image>().type = Image.Type.Sliced;
        obj.GetComponent<RectTransform>().offsetMax = new Vector2(110, 30);
        obj.GetComponent<RectTransform>().offsetMin = new Vector2(-110, -30);
        obj.AddComponent<Button>().image = obj.GetComponent<Image>();
        obj.GetComponent<Button>().onClick.AddListener(() =>
        {
            PlaySound(buttonSound);
            Destroy(bg);
        });

        obj.transform.localPosition = new Vector3(-120, -popup.GetComponent<RectTransform>().rect.size.y / 2 + 55, 0f);
        obj.transform.SetParent(popup.transform, false);

        label = CreateLabel(BOLD_FONT, cancle, 30, Color.white, new Vector2(200, 60));
        label.AddComponent<Outline>().effectColor = new Color(0f, 0f, 0f, 0.7f);
        label.transform.SetParent(obj.transform, false);
        label.transform.localPosition = new Vector3(0, 0, 0);
    }

    //NOTE: Show Review Alert.?
    private void ShowReviewAlert(GameObject view, bool show)
    {
        if (show)
        {
            ShowConfirm(view, "Enjoying " + PROJECT_NAME + "?", "Please rate us or leave us a review!!\n<size=50><color=#ff9900>★★★★★</color></size>", "LATER", "REVIEW NOW", () =>
            {
                isReview = true;
                SecurityPlayerPrefs.SetString("isReview" + PROJECT_VERSION, isReview.ToString());
                onReview();
            });
        }
    }

    private void ResultConfirmView(string arg)
    {
        Debug.Log("arg:" + arg);
        if (arg.Equals("REVIEW"))
        {
            isReview = true;
            SecurityPlayerPrefs.SetString("isReview" + PROJECT_VERSION, isReview.ToString());
            onReview();
        }
        else if (arg.Equals("GetAdReward"))
        {
            GetAdReward();
        }
    }

    //NOTE: Create TextSetting
    public static GameObject CreateLabel(string font, string label, int font_size, Color color, Vector2 label_size, TextAnchor anchor = TextAnchor.MiddleCenter, float line_space = 1f)
    {
        GameObject text = new GameObject();
        Text t = text.AddComponent<Text>();
        t.font = Resources.Load<Font>(font);
        t.text = label;
        if (font_size <= 0)
        {
            t.resizeTextForBestFit = true;
        }
        else
        {
            t.fontSize = font_size;
            t.resizeTextMaxSize = font_size;
            t.resizeTextForBestFit = true;
        }
        t.color = color;
        t.alignment = anchor;
        t.rectTransform.sizeDelta = label_size;
        t.lineSpacing = line_space;
        t.raycastTarget = false;
        return text;
    }

    void UpdateTimer()
    {
        ticks = DateTime.UtcNow.Ticks;

        if (!isHourly)
        {
            if ((hourly.Ticks - ticks) < 0)
            {
                isHourly = true;
                hourlyText.text = "COLLECT NOW";
                hourlyButton.interactable = true;
                freeCredit.GetComponent<Blink>().resumeBlick();
            }
            else
            {
                TimeSpan t = new TimeSpan(hourly.Ticks - ticks);
                hourlyText.text = "" + t.ToString().Substring(0, 8);
            }
        }
        if (!isDaily)
        {
            if ((daily.Ticks - ticks) < 0)
            {
                isDaily = true;
                dailyText.text = "COLLECT NOW";
                dailyButton.interactable = true;
                freeCredit.GetComponent<Blink>().resumeBlick();
            }
            else
            {
                TimeSpan t = new TimeSpan(daily.Ticks - ticks);
                dailyText.text = "" + t.ToString().Substring(0, 8);
            }
        }
    }

    void Update()
    {
        if (!isHourly || !isDaily)
        {
            if (ticks / TimeSpan.TicksPerSecond < DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond)
            {
                UpdateTimer();
            }
        }
        if (!isHourly && !isDaily)
        {
            freeCredit.GetComponent<Blink>().pauseBlink();
        }
    }

    private IEnumerator wwwBannerInfo()
    {
        string url = CROSS_URL + "&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "&lang=" + Language();
        Debug.Log("url:" + url);
        WWW www = new WWW(url);
        yield return www;

        string bannerInfo = www.text;
        string[] bannerInfoArray = bannerInfo.Split('|');
        if (bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0)
        {
            string imageUrl = bannerInfoArray[0];
            bannerLink = bannerInfoArray[1];

            string[] urlArray = imageUrl.Split('/');
            string fileName = urlArray[urlArray.Length - 1];
            string filePath = Application.temporaryCachePath + "/" + fileName;
            if (File.Exists(filePath))
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                Texture2D texture_tmp = new Texture2D(2, 2, TextureFormat.RGB24, false);
                texture_tmp.LoadImage(bytes);
                ShowBanner(texture_tmp);
            }
            else
            {
                StartCoroutine(wwwBannerImage(imageUrl));
            }
        }
    }

    private IEnumerator wwwBannerImage(string imageUrl)
    {
        WWW www = new WWW(imageUrl);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) yield break;
        Texture2D texture = www.texture;

        string[] urlArray = imageUrl.Split('/');
        string fileName = urlArray[urlArray.Length - 1];
        string suffix = fileName.Substring(fileName.Length - 3).ToLower();
        string filePath = Application.temporaryCachePath + "/" + fileName;

        byte[] bytes = suffix.Equals("png") ? texture.EncodeToPNG() : texture.EncodeToJPG();
        File.WriteAllBytes(filePath, bytes);

        ShowBanner(texture);
    }

    private void ShowBanner(Texture2D texture)
    {
        if (isBanner)
        {
            return;
        }
        isBanner = true;

        GameObject bg, banner, close;
        bg = new GameObject("BlackScreen");
        bg.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.3f);
        bg.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bg.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);
        bg.transform.localPosition = new Vector3(0, 0, 0);
        bg.transform.SetParent(bannerView.transform, false);

        banner = new GameObject("Banner");
        banner.AddComponent<Image>().sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector3(0.5f, 0.5f));
        banner.GetComponent<Image>().SetNativeSize();
        banner.AddComponent<Button>().image = banner.GetComponent<Image>();
        banner.GetComponent<Button>().onClick.AddListener(() =>
        {
            Application.OpenURL(bannerLink);
            Destroy(bg);
            Destroy(banner);
            isBanner = false;
        });
        banner.transform.localPosition = new Vector3(0, 0, 0);
        banner.transform.SetParent(bannerView.transform, false);
        if (texture.width * 1.1f > W_WIDTH || texture.height * 1.1f > W_HEIGHT)
        {
            float scale = 1f / Mathf.Max(texture.width * 1.1f / W_WIDTH, texture.height * 1.1f / W_HEIGHT);
            banner.transform.localScale = new Vector3(scale, scale, 1f);
        }

        close = new GameObject("BannerClose");
        close.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
        close.GetComponent<Image>().SetNativeSize();
        close.AddComponent<Button>().image = close.GetComponent<Image>();
        close.GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(bg);
            Destroy(banner);
            isBanner = false;
        });
        close.transform.localPosition = new Vector3(texture.width / 2 - 10, texture.height / 2 - 10, 0);
        close.transform.SetParent(banner.transform, false);

        SecurityPlayerPrefs.SetString("banner", DateTime.UtcNow.ToString());
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            if (hourly > DateTime.UtcNow)
            {
                Utilities.SendNotification(1, (long)(hourly - DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "★Time to pick your Hourly Free Credits! Play " + PROJECT_NAME + "!");
            }
            if (daily > DateTime.UtcNow)
            {
                Utilities.SendNotification(2, (long)(daily - DateTime.UtcNow).TotalSeconds, PROJECT_NAME, "★Daily Free Credits are ready! Play " + PROJECT_NAME + "!");
            }

            Utilities.SendNotification(3, 259200, PROJECT_NAME, "★Time for a BIG WIN! Play " + PROJECT_NAME + "!");
            Utilities.SendNotification(4, 432000, PROJECT_NAME, "★Feeling lucky? Come & Play " + PROJECT_NAME + "!");
            Utilities.SendNotification(5, 630000, PROJECT_NAME, "★FREE CREDITS are ready! Come & Pla " + PROJECT_NAME + "!");
            Utilities.SendNotification(6, 1296000, PROJECT_NAME, "★Lucky Today?! Come & Play " + PROJECT_NAME + "!");
            Utilities.SendNotification(7, 2592000, PROJECT_NAME, "★ALL REELS are ready to SPIN! Play " + PROJECT_NAME + "!");
            Utilities.SendNotification(8, 5184000, PROJECT_NAME, "★Time to SPIN for a BIG WIN! Play " + PROJECT_NAME + "!");
            Utilities.SendNotification(9, 7776000, PROJECT_NAME, "\uFE0F★WIN Triple Sevens NOW! Play " + PROJECT_NAME + "!");

            ArrayList remind = new ArrayList();
            remind.Add("101|xxxx-01-01|★Happy New Year! Play " + PROJECT_NAME + "!");
            remind.Add("102|xxxx-02-14|★Happy Valentine's Day! Play " + PROJECT_NAME + "!");
            remind.Add("103|xxxx-03-17|★Happy St. Patrick's Day! Play " + PROJECT_NAME + "!");
            remind.Add("104|xxxx-07-04|★Happy 4th of July! Play " + PROJECT_NAME + "!");
            remind.Add("105|xxxx-10-31|★Happy Halloween! Play" + PROJECT_NAME + "!");
            remind.Add("106|xxxx-12-24|★Merry Christmas!! Play " + PROJECT_NAME + "!");
            remind.Add("107|xxxx-12-25|★Merry Christmas!! Play " + PROJECT_NAME + "!");

            remind.Add("192|2019-04-21|★\uFE0EHappy Easter!! Come & Play " + PROJECT_NAME + "!!");
            remind.Add("193|2019-05-12|★\uFE0EHappy Mother's Day!! Come & Play " + PROJECT_NAME + "!!");
            remind.Add("194|2019-06-16|★\uFE0EHappy Father's Day!! Time to make a BIG WIN with " + PROJECT_NAME + "!!");
            remind.Add("195|2019-11-28|★\uFE0EHappy Thanksgiving!! Come & Play " + PROJECT_NAME + "!!");

            remind.Add("201|2020-01-25|★\uFE0EHappy Lunar New Year with " + PROJECT_NAME + "!!");
            remind.Add("202|2020-04-12|★\uFE0EHappy Easter!! Come & Play " + PROJECT_NAME + "!!");
            remind.Add("203|2020-05-10|★\uFE0EHappy Mother's Day!! Come & Play " + PROJECT_NAME + "!!");
            remind.Add("204|2020-06-21|★\uFE0EHappy Father's Day!! Time to make a BIG WIN with " + PROJECT_NAME + "!!");
            remind.Add("205|2020-11-26|★\uFE0EHappy Thanksgiving!! Come & Play " + PROJECT_NAME + "!!");

            foreach (var element in remind)
            {
                DateTime date;
                string[] arr = element.ToString().Split('|');
                if (arr.Length != 3)
                {
                    continue;
                }
                string message = arr[2];
                int id = int.Parse(arr[0]);
                if (arr[1].Contains("xxxx"))
                {
                    date = DateTime.Parse(arr[1].Replace("xxxx", DateTime.Now.Year.ToString())).AddHours(UnityEngine.Random.Range(12, 21));
                    if (date.DayOfYear < DateTime.Now.DayOfYear)
                    {
                        date = date.AddYears(1);
                    }
                }
                else
                {
                    date = DateTime.Parse(arr[1]).AddHours(UnityEngine.Random.Range(12, 21));
                    if (date < DateTime.Now)
                    {
                        continue;
                    }
                }
                Utilities.SendNotification(id, (long)(date - DateTime.UtcNow).TotalSeconds, PROJECT_NAME, message);
            }
        }
        else
        {
            Utilities.CancelNotification(1);
            Utilities.CancelNotification(2);

            string last = SecurityPlayerPrefs.GetString("banner", "");
            if (last.CompareTo("") == 0)
            {
                last = DateTime.UtcNow.ToString();
                SecurityPlayerPrefs.SetString("banner", last);
            }
            if (DateTime.Parse(last).AddHours(4).CompareTo(DateTime.UtcNow) < 0)
            {
                StartCoroutine(wwwBannerInfo());
            }
        }
    }

    private string Language()
    {
        SystemLanguage lang = Application.systemLanguage;
        if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified)
        {
            return "zh";
        }
        else if (lang == SystemLanguage.Korean)
        {
            return "ko";
        }
        else if (lang == SystemLanguage.Japanese)
        {
            return "ja";
        }
        else if (lang == SystemLanguage.ChineseTraditional)
        {
            return "tw";
        }
        else if (lang == SystemLanguage.Vietnamese)
        {
            return "vi";
        }
        else if (lang == SystemLanguage.Thai)
        {
            return "th";
        }
        else if (lang == SystemLanguage.Indonesian)
        {
            return "id";
        }
        else if (lang == SystemLanguage.Arabic)
        {
            return "ar";
        }
        else if (lang == SystemLanguage.French)
        {
            return "fr";
        }
        else if (lang == SystemLanguage.German)
        {
            return "de";
        }
        else if (lang == SystemLanguage.Portuguese)
        {
            return "pt";
        }
        else if (lang == SystemLanguage.Russian)
        {
            return "ru";
        }
        else if (lang == SystemLanguage.Spanish)
        {
            return "es";
        }
        else if (lang == SystemLanguage.Italian)
        {
            return "it";
        }
        else if (lang == SystemLanguage.Turkish)
        {
            return "tr";
        }
        else
        {
            return "en";
        }
    }
}
