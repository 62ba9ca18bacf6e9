/*
 * Runs one endless tunnel run. Each frame it moves the player and the follow camera forward at
 * speed, spawns arch segments ahead with random prism obstacles, deletes arches already passed,
 * and orbits around the tunnel axis while the screen is held. Distance comes from speed on each
 * physics step, and the best distance is stored in PlayerPrefs under "bestscore". A trigger hit
 * ends the run; a finished rewarded ad can resume it through ContinueGame, while restarts reload
 * the scene and carry state in the "reload", "ads" and "color" preferences. Speed rises in timed
 * bursts scheduled with Invoke, and the collision handler's CancelInvoke stops all pending timers.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Avatar : MonoBehaviour
{
    /// <summary>
    /// Update gives both bodies the same forward velocity every frame, so the camera keeps pace
    /// with the player.
    /// </summary>
    public Rigidbody rb, FollowCameraRb;
    public GameObject ArchSupports, ArchSupport, FinishGameObject, GameOver, IsPlayingPage, FinishObj;
    public Animator IsPlayingPageSpeedAnimator;
    public Text GameOverM;

    public AudioClip Explosion, TickTock, GrowSound, Correct;
    public AudioSource _audioSource;

    public Text SpeedText, DistanceText, BestScoreFirstPage;
    /// <summary>
    /// speed is the z velocity in world units per second; the shown speed and the distance both use
    /// speed / 3.
    /// </summary>
    public float speed, distance;
    public int scoreNrOfArch;

    /// <summary>
    /// Counts only arches made while playing; it gates obstacle spawning and moves the obstacle
    /// color on every three arches.
    /// </summary>
    public int NrOfArchWasCreated;
    public bool isPlaying;
    private float lastPositionZ = -1.5f;
    /// <summary>
    /// Local z where the next arch is placed; it grows by 100 per arch.
    /// </summary>
    private float ArchSupportlastPositionZ;
    /// <summary>
    /// Volume and VolumeInt are parallel arrays indexed by the stored "sound" preference.
    /// </summary>
    public GameObject[] Volume;
    public float[] VolumeInt;

    public Button PlayButton;

    /// <summary>
    /// Three hint animators: 0 and 2 fade first, and 1 fades two seconds later.
    /// </summary>
    public Animator[] StartTouchLeftAndRight;
    /// <summary>
    /// Weapons, WeaponsVector3 and WeaponsVector2 are parallel arrays indexed by weaponId; the
    /// Vector3 is the tilt axis, and the Vector2 x and y scale right and left turns.
    /// </summary>
    public GameObject[] Weapons;
    public Vector3[] WeaponsVector3;
    public Vector2[] WeaponsVector2;
    /// <summary>
    /// Accumulated weapon tilt. It stops at about ±50 while turning and eases back toward zero on
    /// release.
    /// </summary>
    private float weaponRotation = 0;


    [Header("Camera")]
    public float CameraSpeed;
    /// <summary>
    /// Orbit angle in radians around the tunnel axis.
    /// </summary>
    float CameraTimeCounter;
    /// <summary>
    /// 0 means not turning, 1 means the right half is held, and 2 means the left half is held.
    /// </summary>
    public int CameraMoving;

    [Header("Collision Obstacle")]
    public GameObject Prism;
    /// <summary>
    /// positionsPrism and RotationAngleZ are parallel and need at least six entries, because
    /// newObstaclesCreate picks an index from 0 to 5.
    /// </summary>
    public Vector3[] positionsPrism;
    public Vector3[] RotationAngleZ;

    string RateUsLink = "https://play.google.com/store/apps/details?id=com.TelriRio.tunnelhurry";

    [SerializeField]
    bool reload, isBestScore;

    [SerializeField]
    public float lastSpeed;

    /// <summary>
    /// Arches between weapon changes: 6 for the first change, then 5.
    /// </summary>
    int changeWepon = 6, weaponId;

    /// <summary>
    /// Makes Update schedule the hint timers only once per scene load.
    /// </summary>
    bool isPlayingFirstTime;

    private void Awake()
    {
        // The first spawned arch sits 100 beyond the template arch.
        ArchSupportlastPositionZ = ArchSupport.transform.localPosition.z + 100;

        // A reload requested with isPlay false starts play at once through the play button's
        // handlers. The flag is then cleared so later loads don't auto-start. Awake runs before
        // Start, so reload is already set when Start makes its arches.
        if (PlayerPrefs.GetInt("reload", 0) == 1)
        {
            reload = true;
            PlayerPrefs.SetInt("reload", 0);
            PlayButton.onClick.Invoke();
            newObstaclesCreate();
        }
    }

    void FixedUpdate()
    {
        if (isPlaying)
        {
            // The whole-number shown speed drives distance: speed 30 with fixedDeltaTime 0.02 adds
            // 0.02 × 10 = 0.2 per step, which is 10 m per second and matches "10m/s". Speeds below
            // 3 add nothing.
            distance += (Time.fixedDeltaTime * (int)(speed / 3));
        }

        // Runs on every physics step, whether or not the run is playing.
        printTextLive();
    }
    void printTextLive()
    {
        int SpeedToDistanceText = 3;

        SpeedText.text = (int)(speed / SpeedToDistanceText) + "m/s";
        DistanceText.text = (int)(distance) + "m";

        // The stored best is written only at game over, so the highlight fires once the distance
        // passes the previous best.
        if (PlayerPrefs.GetInt("bestscore", 0) < (int)(distance))
        {
            if (!isBestScore) { PlayTickTock(Correct); }
            isBestScore = true;
            DistanceText.color = new Color(255, 249, 0);
        }
    }

    #region GameOver
    /// <summary>
    /// Any trigger contact ends the run; CollisionScript forwards contacts from other objects here.
    /// </summary>
    public void OnTriggerEnter(Collider collision)
    {
        print("collision - " + collision.gameObject.name);
        // Stops every pending Invoke on this component: the speed bursts, the 10-second wait and
        // the hint timers.
        CancelInvoke();
        // Resets the burst counter so the first burst after a continue runs its full length.
        speedFunGrowingTemp = 0;

        IsPlayingPageSpeedAnimator.enabled = false;
        _audioSource.Stop();

        GameOver.SetActive(true);
        IsPlayingPage.SetActive(false);
        _audioSource.PlayOneShot(Explosion, 1);

        GameOverM.text = (int)distance + "m";
        if (PlayerPrefs.GetInt("bestscore", 0) < (int)(distance))
        {
            PlayerPrefs.SetInt("bestscore", (int)(distance));
        }

        isPlaying = false;

        // A second trigger while already stopped keeps the first saved speed instead of 0.
        if (speed != 0)
        {
            lastSpeed = speed;
        }
        speed = 0;

    }

    /// <summary>
    /// Reached from HandleContinueCallBack after a finished ad. It restarts the burst cycle that
    /// CancelInvoke stopped at game over.
    /// </summary>
    void ContinueGame()
    {
        GameOver.SetActive(false);
        IsPlayingPage.SetActive(true);

        isPlaying = true;

        speed = lastSpeed;
        // Clears the obstacles on the first three arches so a continued run is not hit again at
        // once. Needs at least three children; one already cleared is skipped.
        Destroy(ArchSupports.transform.GetChild(0).gameObject.transform.Find("CollisionObs")?.gameObject);
        Destroy(ArchSupports.transform.GetChild(1).gameObject.transform.Find("CollisionObs")?.gameObject);
        Destroy(ArchSupports.transform.GetChild(2).gameObject.transform.Find("CollisionObs")?.gameObject);

        Invoke("StartSpeedFunGrowing", 10);
        PlayTickTock(TickTock);
    }
    #endregion

    #region Start
    void Start()
    {
        // On a normal load NrOfArchWasCreated is still 0, so these two arches get no prisms.
        newObstaclesCreate();
        newObstaclesCreate();

        soundRefresh();
        // Initializes ads before any Show call.
        Advertisement.Initialize("YOUR_GAME_ID");

        BestScoreFirstPage.text = "Best Score: " + PlayerPrefs.GetInt("bestscore", 0).ToString();
    }

    /// <summary>
    /// Scheduled 4 s after play starts; hint 1 fades 2 s after hints 0 and 2.
    /// </summary>
    void touchLeftAndRightSemns()
    {
        StartTouchLeftAndRight[0].Play("disapear");
        StartTouchLeftAndRight[2].Play("disapear");
        Invoke("touchLeftAndRightText", 2);
    }
    void touchLeftAndRightText()
    {
        StartTouchLeftAndRight[1].Play("disapear");
    }
    /// <summary>
    /// Runs 7 s after play starts. It hides all three hints and shows the current weapon.
    /// </summary>
    void DeletetouchLeftAndRight()
    {
        StartTouchLeftAndRight[0].gameObject.SetActive(false);
        StartTouchLeftAndRight[1].gameObject.SetActive(false);
        StartTouchLeftAndRight[2].gameObject.SetActive(false);

        Weapons[weaponId].SetActive(true);

    }

    /// <summary>
    /// Shows only the icon for the stored level and applies its volume; "sound" must be a valid
    /// index in both arrays.
    /// </summary>
    void soundRefresh()
    {
        for (int i = 0; i < Volume.Length; i++)
        {
            Volume[i].SetActive(false);
        }
        Volume[PlayerPrefs.GetInt("sound", 0)].SetActive(true);

        _audioSource.volume = VolumeInt[PlayerPrefs.GetInt("sound", 0)];
    }
    public void editSound(int sound)
    {
        PlayerPrefs.SetInt("sound", sound);
        soundRefresh();
    }
    #endregion

    #region Obstacles Spanel
    /// <summary>
    /// Places one obstacle inside an arch. It is parented to Parent, its local x and y are offset
    /// by the absolute local x and y of the arch, its local z is posZ, and its world rotation is
    /// Rotation. Every child renderer and FinishObj get the current arch color.
    /// </summary>
    private void SpanedObj(GameObject Spaned, GameObject Parent, GameObject LastParent, float posZ, Vector3 Position, Vector3 Rotation)
    {
        GameObject spanedObj = Instantiate(Spaned, Position, transform.rotation) as GameObject;

        spanedObj.transform.SetParent(Parent.transform);
        spanedObj.transform.localPosition = new Vector3(
            (Position.x) + Mathf.Abs(LastParent.transform.localPosition.x),
            (Position.y) + Mathf.Abs(LastParent.transform.localPosition.y), posZ);
        spanedObj.transform.eulerAngles = Rotation;

        foreach (Transform child in spanedObj.transform)
        {
            // Integer division moves the color on every three arches: color preference 2 with
            // NrOfArchWasCreated 7 gives 2 + (2 − 1) = 3.
            Color32 colorTemp = GetColor(PlayerPrefs.GetInt("color", 0) + (NrOfArchWasCreated / 3 - 1));

            child.gameObject.GetComponent<Renderer>().material.color = colorTemp;
            FinishObj.GetComponent<Renderer>().material.color = colorTemp;
        }
        spanedObj.SetActive(true);
    }

    /// <summary>
    /// Maps 0–8 to fixed colors and anything else to white; every color has alpha 0.
    /// </summary>
    Color32 GetColor(int index)
    {

        // Folds indexes above 8: 10 gives 10 − 8 − 1 = 1 and 17 gives 17 − 16 − 1 = 0, while 16
        // gives −1, which falls to the default white.
        if (index > 8)
        {
            index = index - index / 8 * 8 - 1;
        }

        switch (index)
        {
            case 0:
                return new Color32(255, 89, 47, 0);
            case 1:
                return new Color32(255, 193, 47, 0);
            case 2:
                return new Color32(107, 255, 47, 0);
            case 3:
                return new Color32(47, 255, 191, 0);
            case 4:
                return new Color32(47, 110, 255, 0);
            case 5:
                return new Color32(125, 47, 255, 0);
            case 6:
                return new Color32(213, 47, 255, 0);
            case 7:
                return new Color32(255, 0, 11, 0);
            case 8:
                return new Color32(255, 255, 255, 0);
            default:
                return new Color32(255, 255, 255, 0);
        }
    }

    /// <summary>
    /// Appends an arch after the last one. Its rotation comes from the first child, so ArchSupports
    /// needs at least one child.
    /// </summary>
    void newObstaclesCreate()
    {
        GameObject supp = Instantiate(ArchSupport, ArchSupport.transform.position, ArchSupports.transform.GetChild(0).gameObject.transform.rotation) as GameObject;

        supp.transform.SetParent(ArchSupports.transform);
        supp.name = ArchSupport.name + " " + (NrOfArchWasCreated + 1);

        Vector3 Transf = ArchSupport.transform.localPosition;
        supp.transform.localPosition = new Vector3(Transf.x, Transf.y, ArchSupportlastPositionZ);

        // Keeps the finish marker 5 units past the next free slot.
        ArchSupportlastPositionZ += 100;
        FinishGameObject.transform.localPosition = new Vector3(FinishGameObject.transform.localPosition.x, FinishGameObject.transform.localPosition.y, ArchSupportlastPositionZ + 5);

        // Only arches made during play are counted.
        if (isPlaying)
        {
            NrOfArchWasCreated += 1;
        }

        // After a reload, arches up to count 3 stay empty; otherwise every counted arch gets
        // obstacles.
        int ReloadNumber = 0;
        if (reload) { ReloadNumber = 3; }
        if (NrOfArchWasCreated > ReloadNumber)
        {
            // Two prisms per arch, at local z 0 and 50. The int Random.Range excludes 6, so the
            // index runs from 0 to 5.
            for (int i = 0; i < 2; i++)
            {
                int PositonPrism = Random.Range(0, 6);
                SpanedObj(Prism, supp.transform.Find("CollisionObs").gameObject, supp, i * 50, positionsPrism[PositonPrism], RotationAngleZ[PositonPrism]);
            }
        }
    }
    #endregion

    void Update()
    {
        // On the first playing frame, schedules the hint fade at 4 s and the hint removal at 7 s.
        if (isPlaying && !isPlayingFirstTime)
        {
            Invoke("touchLeftAndRightSemns", 4);
            Invoke("DeletetouchLeftAndRight", 7);
            isPlayingFirstTime = true;
        }

        // Velocity is set every frame, so speed 0 after game over stops both bodies.
        rb.velocity = new Vector3(0f, 0f, speed);
        FollowCameraRb.velocity = new Vector3(0f, 0f, speed);

        if (isPlaying && Input.GetButton("Fire1"))
        {
            Press();
        }
        else
        {
            // Roation back
            CameraMoving = 0;
        }

        // Crossing each 100-unit boundary spawns one arch ahead and destroys the oldest, which
        // keeps the arch count steady. With scoreNrOfArch 0, crossing z 100 triggers it.
        if (((scoreNrOfArch + 1) * 100) < transform.localPosition.z)
        {
            newObstaclesCreate();
            scoreNrOfArch += 1;
            Destroy(ArchSupports.transform.GetChild(0).gameObject);

            // Weapons change at arch 6 and then at each multiple of 5 (10, 15, …) until the last
            // weapon; the tilt count restarts for the new weapon.
            if (scoreNrOfArch % changeWepon == 0 && weaponId < Weapons.Length - 1)
            {
                Weapons[weaponId].SetActive(false);
                weaponId += 1;
                Weapons[weaponId].SetActive(true);
                weaponRotation = 0;
                if(changeWepon == 6){ changeWepon = 5; } 
            }
        }

        #region CameraRotation

        // Turning moves the player and the camera along a circle of radius 1/6 around the tunnel
        // axis and keeps z.
        if (CameraMoving != 0)
        {

            float turnStep = Time.deltaTime * CameraSpeed;
            if (CameraMoving == 1)
            {
                CameraTimeCounter += turnStep;
            }
            else
            {
                CameraTimeCounter -= turnStep;
            }
            float orbitX = Mathf.Cos(CameraTimeCounter) / 6;
            float orbitY = Mathf.Sin(CameraTimeCounter) / 6;

            transform.position = new Vector3(orbitX, orbitY, transform.position.z);
            FollowCameraRb.gameObject.transform.position = new Vector3(orbitX, orbitY, transform.position.z);

            // The roll uses the same step times 60, in degrees, for both the player and the
            // camera.
            turnStep = (60 * (Time.deltaTime * CameraSpeed));
            float weaponTurnStep = turnStep * 2;

            if (CameraMoving == 1)
            {
                transform.eulerAngles += new Vector3(0, 0, turnStep);
                FollowCameraRb.gameObject.transform.eulerAngles += new Vector3(0, 0, turnStep);

                // Tilt stops at −50 for right turns and at 50 for left turns.
                if (Weapons[weaponId].activeInHierarchy && weaponRotation > -50)
                {
                    Weapons[weaponId].transform.Rotate(
                        WeaponsVector3[weaponId].x * (weaponTurnStep * WeaponsVector2[weaponId].x),
                        WeaponsVector3[weaponId].y * (weaponTurnStep * WeaponsVector2[weaponId].x),
                        WeaponsVector3[weaponId].z * (weaponTurnStep * WeaponsVector2[weaponId].x));
                    weaponRotation -= weaponTurnStep;
                }
            }
            else
            {
                transform.eulerAngles -= new Vector3(0, 0, turnStep);
                FollowCameraRb.gameObject.transform.eulerAngles -= new Vector3(0, 0, turnStep);

                if (Weapons[weaponId].activeInHierarchy && weaponRotation < 50)
                {
                    Weapons[weaponId].transform.Rotate(
                        WeaponsVector3[weaponId].x * (weaponTurnStep * WeaponsVector2[weaponId].y),
                        WeaponsVector3[weaponId].y * (weaponTurnStep * WeaponsVector2[weaponId].y),
                        WeaponsVector3[weaponId].z * (weaponTurnStep * WeaponsVector2[weaponId].y));
                    weaponRotation += weaponTurnStep;
                }
            }
        }

        // On release the tilt eases back at the same rate, using the other direction's scale, and
        // moves weaponRotation toward 0.
        float weaponTurnStepBack = (60 * (Time.deltaTime * CameraSpeed)) * 2;

        if (CameraMoving == 0 && weaponRotation > 0)
        {
            Weapons[weaponId].transform.Rotate(
                WeaponsVector3[weaponId].x * (weaponTurnStepBack * WeaponsVector2[weaponId].x),
                WeaponsVector3[weaponId].y * (weaponTurnStepBack * WeaponsVector2[weaponId].x),
                WeaponsVector3[weaponId].z * (weaponTurnStepBack * WeaponsVector2[weaponId].x));
            weaponRotation -= weaponTurnStepBack;
        }

        if (CameraMoving == 0 && weaponRotation < 0)
        {
            Weapons[weaponId].transform.Rotate(
                WeaponsVector3[weaponId].x * (weaponTurnStepBack * WeaponsVector2[weaponId].y),
                WeaponsVector3[weaponId].y * (weaponTurnStepBack * WeaponsVector2[weaponId].y),
                WeaponsVector3[weaponId].z * (weaponTurnStepBack * WeaponsVector2[weaponId].y));
            weaponRotation += weaponTurnStepBack;
        }
        #endregion
    }
    /// <summary>
    /// Sets CameraMoving for this frame; Update resets it to 0 on the first frame without the
    /// button.
    /// </summary>
    private void Press()
    {
        //Click on the right for clock
        if (Input.mousePosition.x > Screen.width / 2)
        {
            CameraMoving = 1;
        }
        //Click on the left for counterclock
        else
        {
            CameraMoving = 2;
        }
    }

    int speedFunGrowingTemp;

    /// <summary>
    /// Each burst plays GrowSound and adds 1 to speed every 0.1 s.
    /// </summary>
    void StartSpeedFunGrowing()
    {
        PlayTickTock(GrowSound);
        IsPlayingPageSpeedAnimator.enabled = true;
        InvokeRepeating("speedFunGrowing", 0, 0.1f);
    }
    void speedFunGrowing()
    {
        speedFunGrowingTemp += 1;
        speed += 1;
        // Stops after 31 ticks (+31 speed over about 3.1 s), then waits 10 s for the next burst,
        // so the cycle repeats.
        if (speedFunGrowingTemp > 30)
        {
            IsPlayingPageSpeedAnimator.enabled = false;
            CancelInvoke("speedFunGrowing");
            speedFunGrowingTemp = 0;

            Invoke("StartSpeedFunGrowing", 10);
            PlayTickTock(TickTock);
        }
    }

    /// <summary>
    /// Stops the current sound so only the newest cue is heard.
    /// </summary>
    void PlayTickTock(AudioClip _audioClip)
    {
        _audioSource.Stop();
        _audioSource.PlayOneShot(_audioClip, 1);
    }

    #region Button Function
    /// <summary>
    /// Play-button handler. On a normal start the count is set to 2, so when playing is true the
    /// arch made here counts as 3 and gets prisms. Bursts begin 10 s later.
    /// </summary>
    public void isPlayingFun(bool playing)
    {
        isPlaying = playing;

        if (!reload) { NrOfArchWasCreated = 2; }
        newObstaclesCreate();

        Invoke("StartSpeedFunGrowing", 10);
        PlayTickTock(TickTock);
    }

    public void editSpeed(float SPEED)
    {
        speed = SPEED;
    }

    public void OpenUrlMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/search?q=pub:" + Application.companyName + "&c=apps");
    }

    public void OpenUrlRateUs()
    {
        Application.OpenURL(RateUsLink);
    }

    /// <summary>
    /// Returns a random int in [x, y) that differs from nr, or 0 after 100 draws. With (0, 9, c)
    /// the results match GetColor's 0–8.
    /// </summary>
    int RandomNotNumber(int x, int y, int nr)
    {
        int Nr;
        int SafeCode = 0;

        while (true)
        {
            SafeCode++;
            if (SafeCode > 100) { return 0; }

            Nr = Random.Range(x, y);
            if (Nr != nr)
            {
                return Nr;
            }
        }
    }
    bool ReloadSceneIsPlay = false;
    /// <summary>
    /// "ads" counts restarts. Starting at 0: 0 reloads (→1); 1 shows an ad, and finishing it gives
    /// 2; 2 reloads (→3); 3 shows an ad; 4 picks a new color and reloads (→5). A failed or skipped
    /// ad reloads without counting, so the next restart shows an ad again.
    /// </summary>
    public void ReloadSceneAds(bool isPlay)
    {
        if (PlayerPrefs.GetInt("ads", 0) != 0 && PlayerPrefs.GetInt("ads", 0) % 4 == 0)
        {
            PlayerPrefs.SetInt("color", RandomNotNumber(0, 9, PlayerPrefs.GetInt("color", 0)));
        }

        if (PlayerPrefs.GetInt("ads", 0) != 0 && PlayerPrefs.GetInt("ads", 0) % 2 == 1)
        {
            ReloadSceneIsPlay = isPlay;
            VideoAdsShowCallBack(true);
        }
        else
        {
            PlayerPrefs.SetInt("ads", PlayerPrefs.GetInt("ads", 0) + 1);
            ReloadScene(isPlay);
        }
    }
    /// <summary>
    /// Reloading the current scene resets every field, so only PlayerPrefs carry over. With isPlay
    /// false, "reload" is set and Awake starts play at once.
    /// </summary>
    public void ReloadScene(bool isPlay)
    {

        if (!isPlay)
        {
            PlayerPrefs.SetInt("reload", 1);
        }

        Application.LoadLevel(Application.loadedLevel);

    }
    #endregion

    #region Ads
    /// <summary>
    /// Shows a rewarded ad without handling the result.
    /// </summary>
    public void VideoAdsShow()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions());
    }


    /// <summary>
    /// restart true routes the result to HandleResultCallBack (a scene reload); false routes it to
    /// HandleContinueCallBack (resume the run).
    /// </summary>
    public void VideoAdsShowCallBack(bool restart)
    {
        ShowOptions ShowOptionsTemp = new ShowOptions();
        if (restart)
        {
            ShowOptionsTemp.resultCallback = HandleResultCallBack;
        }
        else
        {
            ShowOptionsTemp.resultCallback = HandleContinueCallBack;
        }

        Advertisement.Show("rewardedVideo", ShowOptionsTemp);
    }

    /// <summary>
    /// Only Finished adds to "ads" and honors ReloadSceneIsPlay; a failed or skipped ad reloads
    /// without the "reload" flag.
    /// </summary>
    private void HandleResultCallBack(ShowResult obj)
    {
        switch (obj)
        {
            case ShowResult.Failed:

                Application.LoadLevel(Application.loadedLevel);

                break;
            case ShowResult.Finished:
                PlayerPrefs.SetInt("ads", PlayerPrefs.GetInt("ads", 0) + 1);
                ReloadScene(ReloadSceneIsPlay);
                break;
            case ShowResult.Skipped:

                Application.LoadLevel(Application.loadedLevel);
                break;
        }
    }
    /// <summary>
    /// Finished resumes the run; a failed or skipped ad reloads the scene without the "reload"
    /// flag.
    /// </summary>
    private void HandleContinueCallBack(ShowResult obj)
    {
        switch (obj)
        {
            case ShowResult.Failed:

                Application.LoadLevel(Application.loadedLevel);

                break;
            case ShowResult.Finished:

                ContinueGame();
                break;
            case ShowResult.Skipped:

                Application.LoadLevel(Application.loadedLevel);
                break;
        }
    }
    #endregion
}
