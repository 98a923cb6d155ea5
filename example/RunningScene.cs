// The running scene as a scene file would make it: the real scripts of src/ on their objects, with
// their inspector fields set. Frame plays a frame as the engine would for it. The example plays it,
// and the tests build on it.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each instance adds its objects to the engine's static scene list. Building a second one without
/// EngineHost.Reset leaves the first one's scripts playing in every frame too.
/// </summary>
public class RunningScene
{
    /// <summary>
    /// Time.deltaTime equals this while Time.timeScale is 1.
    /// </summary>
    public const float FrameLength = 1 / 60f;

    public readonly Character character;
    public readonly CharacterController controller;
    public readonly Collider ground;
    public readonly platformgeneration track;
    public readonly BackGround underground;
    public readonly CameraSettings cameraSettings;

    public RunningScene()
    {
        // These objects are created before the player, so they come first in the scene list. Their
        // Awake therefore runs before the character's in the first frame.
        Services();

        GameObject player = new GameObject("Player") { tag = "Player" };
        controller = player.AddComponent<CharacterController>();
        player.AddComponent<AudioSource>();
        character = player.AddComponent<Character>();
        // AddComponent does not wake the script. These fields are set before the first Frame,
        // where Awake and Start first see them.
        character.Speed = 8;
        character.JumpSpeed = 10;
        character.Gravity = 20;
        character.anim = new[] { Part<Animator>("Body"), Part<Animator>("Head"), Part<Animator>("LeftArm"), Part<Animator>("RightArm") };
        character.eyneprefab = new GameObject("CoinEffect") { tag = "Effect" };
        character.uselifec = Part<Button>("UseLifeButton");
        character.timetext = Part<Text>("CountdownText");
        character.cointext = Part<Text>("CoinText");
        character.scoreText = Part<Text>("ScoreText");
        character.hiscoreText = Part<Text>("BestScoreText");
        character.bestsclab = Part<UILabel>("BestLabel");
        character.distancetext = Part<UILabel>("DistanceLabel");
        character.continuePage = Page("ContinuePage", false);
        character.gameOver = Page("GameOverPage", false);
        character.Pausewindow = Page("PauseWindow", false);
        character.ratepop = Page("RatePopup", false);
        character.Pabuttton = Page("PauseButton", true);
        character.mute = Page("MuteButton", false);
        character.unmute = Page("UnmuteButton", true);
        character.starts = new GameObject[6];
        for (int i = 0; i < character.starts.Length; i++)
            character.starts[i] = Page("Star" + i, false);

        // The ground takes no part in Frame's landing test. It only reaches the player when the
        // host sends it as a trigger.
        ground = Part<Collider>("Ground");
        ground.gameObject.tag = "Ground";
        ground.transform.position = new Vector3(0, -30, 0);

        GameObject platform = new GameObject("Platform") { tag = "Platform" };
        platform.transform.position = new Vector3(0, -1, 0);
        platform.transform.localScale = new Vector3(6, 1, 2);
        GameObject coin = new GameObject("Coin") { tag = "Coin" };
        coin.AddComponent<Collider>();
        coin.AddComponent<coin>();
        // Placed at x -100, the coin template lies far outside Frame's 0.5 reach of a player
        // starting at x 0, so it is not handed over itself.
        coin.transform.position = new Vector3(-100, 0, 0);
        track = Part<platformgeneration>("PlatformGenerator");
        track.player = player.transform;
        track.platform = platform.transform;
        track.coin = coin.transform;
        track.noofPlatforms = 8;
        track.platformMinGap = new Vector3(1, -1, 0);
        track.platformMaxGap = new Vector3(3, 1, 0);
        track.platformMinScale = new Vector3(4, 1, 2);
        track.platformMaxScale = new Vector3(10, 1, 2);
        track.platformMinY = -3;
        track.platformMaxY = 1;

        GameObject underGround = new GameObject("UnderGround") { tag = "UnderGround" };
        underGround.transform.position = new Vector3(0, -8, 0);
        underGround.transform.localScale = new Vector3(10, 4, 2);
        underground = Part<BackGround>("BackGround");
        underground.underGround = underGround.transform;
        underground.player = player.transform;
        underground.noOfUGs = 4;

        cameraSettings = Part<CameraSettings>("Main Camera");
        // Camera.main looks up an active object with this tag and returns its Camera component.
        // Both the tag and the added Camera are needed for it to return non-null.
        cameraSettings.gameObject.tag = "MainCamera";
        cameraSettings.gameObject.AddComponent<Camera>();
        cameraSettings.transform.position = new Vector3(-6, 3, -10);
        cameraSettings.player = player.transform;
        cameraSettings.distance = 6;
    }

    /// <summary>The ad and analytics objects that every scene holds.</summary>
    public static void Services()
    {
        Part<AdmobAds>("AdmobAds");
        Part<InterstitialAdScene>("InterstitialAdScene");
        Part<AdViewScene>("AdViewScene");
        Part<fa>("fa");
    }

    /// <summary>
    /// The returned component reaches its object through gameObject. Any script added this way
    /// wakes only in the next Frame.
    /// </summary>
    public static T Part<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// A page carries no script. A hidden page is left out of FindGameObjectsWithTag, and any
    /// script later added to it would not run.
    /// </summary>
    static GameObject Page(string name, bool shown)
    {
        GameObject page = new GameObject(name);
        page.SetActive(shown);
        return page;
    }

    /// <summary>
    /// Plays one frame as the engine would: the player stands on the track at height 0 and lands
    /// there after a jump, and a coin that it reaches is handed to it as a trigger.
    /// </summary>
    public void Frame(params KeyCode[] keys)
    {
        Transform player = character.transform;
        // Any height at or below 0 counts as grounded and is snapped back to 0. For example, y
        // -0.3 after a frame of gravity becomes 0, so the next jump starts from the track.
        controller.isGrounded = player.position.y <= 0;
        if (controller.isGrounded)
            player.position = new Vector3(player.position.x, 0, player.position.z);
        // The coin test below runs after the scripts' Update, so it uses the position that this
        // frame's movement produced.
        EngineHost.Frame(FrameLength, keys);
        // Only active coins are found. Only x is compared, so a coin at 10.3 reaches a player at
        // 9.9 (distance 0.4) whatever the heights. It is sent again in each frame while it stays
        // in reach and active.
        foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
            if (Math.Abs(coin.transform.position.x - player.position.x) < 0.5f)
                player.gameObject.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
    }
}
