/*
 * Drives the game end to end with the same commands a user types into the example. It checks scene
 * objects, the static counters, PlayerPrefs and the ad lines printed to the captured console. The
 * constructor resets shared state and lays out the main menu, so each test starts there. The
 * helpers read objects by name, and Complete plays a level through to its complete panel.
 */
using UnityEngine;
using Xunit;

// The game keeps static state and PlayerPrefs across scenes, so the tests run one at a time,
// each from a clean state, driven by the example's own scenes and taps.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        // The ad stubs only print, so ad calls are checked as text in this writer.
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        // Static fields outlive scenes and test instances, so they are zeroed here.
        FireCountScript.birdkilled = FireCountScript.totalfires = 0;
        GAMEStates.ispauseActive = false;
        Phone.Start();
    }

    static void Run(params string[] commands)
    {
        foreach (var c in commands)
            Phone.Run(c);
    }

    /// <summary>
    /// Unlike Phone.Run's lookup, this takes the first object created with the name, shown or not,
    /// and throws when there is none.
    /// </summary>
    static GameObject Get(string name) => PlayerLoop.objects.First(g => g.name == name);
    /// <summary>
    /// Reads the object's own flag, so a button on a hidden panel still counts as shown.
    /// </summary>
    static bool Shown(string name) => Get(name).activeSelf;
    static Color ColorOf(string name) => Get(name).GetComponent<SpriteRenderer>().color;
    static string Text(string name) => Get(name).GetComponent<TextMesh>().text;
    /// <summary>
    /// Level buttons are laid out gray with colliders off, so both must have changed.
    /// </summary>
    static bool Unlocked(string name) => ColorOf(name) == Color.white && Get(name).GetComponent<BoxCollider>().enabled;

    static void Complete(string level, string arrow = "wait 0")
    {
        // Starts from the main menu. The default wait 0 runs no frame and keeps the first bird,
        // while tap right picks the eagle. Three kills are expected to finish the level, which
        // must already be unlocked.
        Run("tap play", arrow, "tap select", "tap " + level, "tap bird1", "tap bird2", "tap bird3");
        Assert.True(Shown("completepanel"));
    }

    [Fact]
    public void MainMenu()
    {
        Assert.Contains("Chartboost: cacheInterstitial Default\nChartboost: showInterstitial Default", output.ToString());
        // Press splits the tap so the pressed colour can be read between down and up.
        Phone.Press(Get("more"), true);
        Assert.Equal(Color.gray, ColorOf("more"));
        Phone.Press(Get("more"), false);
        Assert.Equal(Color.white, ColorOf("more"));
        Assert.Contains("Chartboost: showMoreApps Default", output.ToString());
        // Run would add a frame that lays out Slectbirds; with Press the menu stays and load can
        // still be read.
        Phone.Press(Get("play"), true);
        Phone.Press(Get("play"), false);
        Assert.True(Shown("load"));
        Assert.Equal("Slectbirds", Application.loadedLevelName);
    }

    [Fact]
    public void BirdSelect()
    {
        Run("tap play", "tap right");
        Assert.Contains("Chartboost: showInterstitial Default\nChartboost: cacheMoreApps Default\nAdMob: LoadAd", output.ToString());
        Assert.True(SelectBirdScript.Birdslected == 2 && Shown("eagle") && Shown("left") && !Shown("crow") && !Shown("right"));
        Run("tap left");
        Assert.True(SelectBirdScript.Birdslected == 1 && Shown("crow") && Shown("right") && !Shown("eagle") && !Shown("left"));
        Run("tap right", "tap select");
        Assert.Equal("EagleLevelScene", Phone.scene);
        Run("tap back", "tap back");
        Assert.Equal("ManuScene", Phone.scene);
        Assert.Contains("AdMob: Show", output.ToString());
        Run("tap play", "back");
        Assert.Equal("ManuScene", Phone.scene);
    }

    [Fact]
    public void CrowLevelSelect()
    {
        // A stored 1 is expected to unlock levels 0 and 1, that is crow1 and crow2.
        PlayerPrefs.SetInt("oplc", 1);
        Run("tap play", "tap select");
        Assert.True(Unlocked("crow1") && Unlocked("crow2") && !Unlocked("crow3"));
        Run("tap back");
        Assert.Equal("Slectbirds", Phone.scene);
        Run("tap select", "back");
        Assert.Equal("ManuScene", Phone.scene);
        Run("tap play", "tap select");
        Phone.Press(Get("crow2"), true);
        Phone.Press(Get("crow2"), false);
        Assert.True(!Shown("bg") && Shown("loading"));
        Assert.Equal("crow2", Application.loadedLevelName);
    }

    [Fact]
    public void EagleLevelSelect()
    {
        Run("tap play", "tap right", "tap select");
        Assert.True(Unlocked("eagle1") && !Unlocked("eagle2"));
        Run("tap eagle1");
        Assert.Equal("eagle1", Phone.scene);
    }

    [Fact]
    public void EagleFirstVisitOnlySeedsProgress()
    {
        Run("tap play", "tap right", "tap select");
        Assert.Equal(10, PlayerPrefs.GetInt("ople"));
        PlayerPrefs.SetInt("ople", 12);
        Run("back", "tap play", "tap right", "tap select");
        Assert.Equal(12, PlayerPrefs.GetInt("ople"));
        Assert.True(Unlocked("eagle3") && !Unlocked("eagle4"));
    }

    [Fact]
    public void LockedLevelCannotBeTapped()
    {
        // crow2's collider is off, so the tap hits nothing and the level-select screen stays.
        Run("tap play", "tap select", "tap crow2");
        Assert.Equal("CrowLevelScene", Phone.scene);
        Assert.True(Shown("bg"));
    }

    [Fact]
    public void InGameButtons()
    {
        Run("tap play", "tap select", "tap crow1");
        Assert.Contains("Chartboost: cacheInterstitial Default\nChartboost: showInterstitial Default\nChartboost: cacheMoreApps Default\nAdMob: LoadAd", output.ToString());
        Run("tap gunchange");
        Assert.True(!Shown("gun1") && Shown("gun2"));
        Run("tap gunchange");
        Assert.True(Shown("gun1") && !Shown("gun2"));
        Run("tap zoom");
        Assert.Equal(20, Camera.main.fieldOfView);
        Run("tap zoom", "tap rate");
        Assert.Equal(60, Camera.main.fieldOfView);
        Assert.Contains("OpenURL market://details?id=", output.ToString());
        Run("tap pause");
        Assert.True(Shown("pausepanel") && GAMEStates.ispauseActive);
        Assert.Contains("AdMob: Show", output.ToString());
        Run("tap resume");
        Assert.False(Shown("pausepanel") || GAMEStates.ispauseActive);
        Run("tap bird1", "tap pause", "tap menu");
        Assert.Equal("ManuScene", Phone.scene);
        Assert.Equal(0, FireCountScript.birdkilled);
    }

    [Fact]
    public void PlayingALevel()
    {
        Run("tap play", "tap select", "tap crow1", "wait 1");
        Assert.True(Text("tkill") == "3" && Text("tmis") == "3");
        Assert.Matches(@"^00:58:\d\d$", Text("timetext"));
        Run("tap bird1");
        Assert.True(Text("ckill") == "1" && !Shown("bird1"));
        // bird1 is hidden now, so the second tap on its spot hits no box and counts as a miss.
        Run("tap bird1");
        Assert.Equal("1", Text("cmiss"));
        // The ray hits the gunchange button rather than a bird, so the shot count stays at two.
        Run("tap gunchange");
        Assert.Equal(2, FireCountScript.totalfires);
        Run("tap bird2", "tap bird3");
        Assert.True(Shown("completepanel") && GAMEStates.ispauseActive);
        // crow1 is level 0, so completing it stores 1.
        Assert.Equal(1, PlayerPrefs.GetInt("oplc"));
        Run("tap next");
        Assert.Equal(0, FireCountScript.totalfires);
        Run("tap play", "tap select");
        Assert.True(Unlocked("crow2"));
    }

    [Fact]
    public void CompletingRaisesOnlyItsOwnBirdsKey()
    {
        Complete("eagle1", "tap right");
        Assert.Equal(11, PlayerPrefs.GetInt("ople"));
        Assert.Equal(0, PlayerPrefs.GetInt("oplc"));
        PlayerPrefs.SetInt("oplc", 5);
        Run("tap next");
        Complete("crow1");
        // The stored 5 already exceeds level 0, so the key is not lowered.
        Assert.Equal(5, PlayerPrefs.GetInt("oplc"));
        PlayerPrefs.SetInt("oplc", 9);
        Run("tap next");
        // crow10 is level 9, its bird's last, and the stored 9 makes it tappable; completing it
        // changes nothing.
        Complete("crow10");
        Assert.Equal(9, PlayerPrefs.GetInt("oplc"));
    }

    [Fact]
    public void PauseStopsClockAndShotsAndRestartSetsCountersBack()
    {
        Run("tap play", "tap select", "tap crow1", "tap bird1", "tap pause");
        var clock = Text("timetext");
        // While paused, the clock holds and the tap on bird2 fires nothing, so totalfires stays at
        // the one kill.
        Run("wait 5", "tap bird2");
        Assert.True(Text("timetext") == clock && Shown("bird2") && FireCountScript.totalfires == 1);
        Run("tap restart");
        Assert.True(FireCountScript.birdkilled + FireCountScript.totalfires == 0 && !GAMEStates.ispauseActive);
        Assert.True(Shown("bird1"));
    }

    [Fact]
    public void ClockRunningOutOrTooManyMissesFails()
    {
        Run("tap play", "tap select", "tap crow1", "wait 59");
        Assert.False(Shown("failedpanel"));
        // wait 59 is 590 frames; 1.5 more adds 15 frames, past the sixty-second limit.
        Run("wait 1.5");
        Assert.True(Shown("failedpanel"));
        // The first tap kills bird1 and each later one is a miss on its empty spot, so the panel
        // appears with the third miss.
        Run("tap restart", "tap bird1", "tap bird1", "tap bird1");
        Assert.False(Shown("failedpanel"));
        Run("tap bird1");
        Assert.True(Shown("failedpanel"));
    }
}
