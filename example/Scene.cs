/*
 * Builds in code the objects and components that Avatar and CollisionScript read, stores them in
 * the avatar's fields, and wires each button's listeners. Load installs Build as the engine's
 * scene builder, so every level load, the game's own included, makes a new Scene and replaces
 * Current before Awake runs. Pages hold their contents as children, so hiding a page also stops
 * the scripts under it.
 */
using UnityEngine;
using UnityEngine.UI;

// The scene the scripts expect, laid out in code with blank art, and its buttons wired as the editor wires them.
public class Scene
{
    public static Scene Current;

    public Avatar avatar;
    public GameObject Menu, HitBox;
    public Button ContinueButton, AgainButton, HomeButton, RateButton, MoreButton, VideoButton;
    public Button[] SoundButtons = new Button[3];

    public static void Load()
    {
        // Must be set before LoadLevel, which reaches it through Engine.Load.
        Engine.sceneBuilder = Build;
        Application.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>
    /// The level number is ignored, so any level builds this same layout.
    /// </summary>
    static void Build(int level)
    {
        Current = new Scene();
    }

    /// <summary>
    /// Runs inside Engine.Load after the live list is cleared, so every component added here joins
    /// the new scene and gets Awake once the constructor returns.
    /// </summary>
    Scene()
    {
        GameObject avatarObject = new GameObject("Avatar");
        avatar = avatarObject.AddComponent<Avatar>();
        avatar.rb = avatarObject.AddComponent<Rigidbody>();
        avatar._audioSource = avatarObject.AddComponent<AudioSource>();
        HitBox = Make("HitBox", avatarObject);
        HitBox.AddComponent<Collider>();
        HitBox.AddComponent<CollisionScript>()._avatar = avatar;

        GameObject cameraObject = new GameObject("Camera");
        avatar.FollowCameraRb = cameraObject.AddComponent<Rigidbody>();
        avatar.CameraSpeed = 3;

        avatar.ArchSupport = new GameObject("ArchSupport");
        // ArchSupport is a separate root with a CollisionObs child, while ArchSupports starts with
        // one arch that has its own CollisionObs.
        Make("CollisionObs", avatar.ArchSupport);
        avatar.ArchSupports = new GameObject("ArchSupports");
        Make("CollisionObs", Make("ArchSupport 0", avatar.ArchSupports));

        avatar.Prism = new GameObject("Prism");
        avatar.Prism.AddComponent<Collider>();
        Make("Prism Left", avatar.Prism).AddComponent<Renderer>();
        Make("Prism Right", avatar.Prism).AddComponent<Renderer>();
        // The prism has a collider on its root and two rendered halves, but is left inactive; the
        // hit command still reads its collider.
        avatar.Prism.SetActive(false);
        avatar.positionsPrism = new Vector3[6];
        avatar.RotationAngleZ = new Vector3[6];
        for (int i = 0; i < 6; i++)
        {
            float angle = i * 60;
            // Six points on a circle of radius 0.5, 60° apart, with 0.0174533 turning degrees into
            // radians; i = 1 gives (0.25, 0.433, 0) and a Z angle of 60.
            avatar.positionsPrism[i] = new Vector3(Mathf.Cos(angle * 0.0174533f) / 2, Mathf.Sin(angle * 0.0174533f) / 2, 0);
            avatar.RotationAngleZ[i] = new Vector3(0, 0, angle);
        }

        avatar.FinishGameObject = new GameObject("Finish");
        avatar.FinishObj = new GameObject("FinishObj");
        avatar.FinishObj.AddComponent<Renderer>();

        Menu = new GameObject("Menu");
        avatar.BestScoreFirstPage = Make("BestScore", Menu).AddComponent<Text>();
        avatar.PlayButton = Make("Play", Menu).AddComponent<Button>();
        avatar.Volume = new GameObject[3];
        string[] volumeNames = { "Mute", "Low", "High" };
        for (int i = 0; i < 3; i++)
        {
            // A copy per pass, because the lambdas would otherwise capture the loop variable
            // itself and all see 3 once the loop ends.
            int sound = i;
            SoundButtons[i] = Make("Sound " + volumeNames[i], Menu).AddComponent<Button>();
            SoundButtons[i].onClick.AddListener(() => avatar.editSound(sound));
            avatar.Volume[i] = Make(volumeNames[i], Menu);
        }
        // Indexed like the sound buttons: 0 gives volume 0, 1 gives 0.5, and 2 gives 1.
        avatar.VolumeInt = new float[] { 0, 0.5f, 1 };
        RateButton = Make("Rate us", Menu).AddComponent<Button>();
        RateButton.onClick.AddListener(avatar.OpenUrlRateUs);
        MoreButton = Make("More games", Menu).AddComponent<Button>();
        MoreButton.onClick.AddListener(avatar.OpenUrlMoreGames);
        VideoButton = Make("Video", Menu).AddComponent<Button>();
        VideoButton.onClick.AddListener(avatar.VideoAdsShow);

        avatar.IsPlayingPage = new GameObject("IsPlayingPage");
        avatar.SpeedText = Make("Speed", avatar.IsPlayingPage).AddComponent<Text>();
        avatar.DistanceText = Make("Distance", avatar.IsPlayingPage).AddComponent<Text>();
        avatar.IsPlayingPageSpeedAnimator = avatar.IsPlayingPage.AddComponent<Animator>();
        avatar.IsPlayingPageSpeedAnimator.enabled = false;
        avatar.StartTouchLeftAndRight = new Animator[3];
        // Index 0 is the left hint, 1 the text hint and 2 the right hint.
        string[] hintNames = { "Touch left", "Touch text", "Touch right" };
        for (int i = 0; i < 3; i++)
        {
            avatar.StartTouchLeftAndRight[i] = Make(hintNames[i], avatar.IsPlayingPage).AddComponent<Animator>();
        }
        avatar.IsPlayingPage.SetActive(false);

        avatar.GameOver = new GameObject("GameOver");
        avatar.GameOverM = Make("Distance", avatar.GameOver).AddComponent<Text>();
        ContinueButton = Make("Continue", avatar.GameOver).AddComponent<Button>();
        ContinueButton.onClick.AddListener(() => avatar.VideoAdsShowCallBack(false));
        AgainButton = Make("Play again", avatar.GameOver).AddComponent<Button>();
        AgainButton.onClick.AddListener(() => avatar.ReloadSceneAds(false));
        HomeButton = Make("Home", avatar.GameOver).AddComponent<Button>();
        HomeButton.onClick.AddListener(() => avatar.ReloadSceneAds(true));
        avatar.GameOver.SetActive(false);

        // Play's listeners run in the order added: hide the menu, show the playing page, call
        // editSpeed(30), then isPlayingFun(true).
        avatar.PlayButton.onClick.AddListener(() => Menu.SetActive(false));
        avatar.PlayButton.onClick.AddListener(() => avatar.IsPlayingPage.SetActive(true));
        avatar.PlayButton.onClick.AddListener(() => avatar.editSpeed(30));
        avatar.PlayButton.onClick.AddListener(() => avatar.isPlayingFun(true));

        // Clip names matter, because the stub's PlayOneShot prints sound followed by the name, and
        // output checks count that text.
        avatar.Explosion = new AudioClip("Explosion");
        avatar.TickTock = new AudioClip("TickTock");
        avatar.GrowSound = new AudioClip("GrowSound");
        avatar.Correct = new AudioClip("Correct");

        avatar.Weapons = new GameObject[3];
        avatar.WeaponsVector3 = new Vector3[3];
        avatar.WeaponsVector2 = new Vector2[3];
        for (int i = 0; i < 3; i++)
        {
            // Parented to the camera object and hidden at first; Status prints the active one's
            // name.
            avatar.Weapons[i] = Make("Weapon " + (i + 1), cameraObject);
            avatar.Weapons[i].SetActive(false);
            avatar.WeaponsVector3[i] = new Vector3(0, 0, 1);
            avatar.WeaponsVector2[i] = new Vector2(-1, 1);
        }
    }

    /// <summary>
    /// Makes a named child of parent whose local position stays zero, so it sits at the parent's
    /// position.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }
}
