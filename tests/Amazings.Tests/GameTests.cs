/*
 * Tests the game's scripts by building the SampleScene from examples/Play and running it frame by
 * frame at 0.005 s per frame. The constructor clears the state that outlives a test: the prefs
 * file, held keys, deltaTime and the loaded scene. Tests move spawned objects, set fields or press
 * button methods, then run frames and check positions, counts and texts. Hit finds the next car or
 * coin and drops it onto the player.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The game's scripts in the scenes of examples/Play, driven frame by frame. The engine's state is
// static, so the tests stay in this one class, which runs them one after another.
public class GameTests
{
    public GameTests()
    {
        // The best score is read from this file. Deleting it keeps one test's or one run's best
        // from reaching the next.
        File.Delete("PlayerPrefs.txt");
        Input.held.Clear();
        // One test switches to 1/60 s, and Time is static, so the step is set back for every test.
        Time.deltaTime = 0.005f;
        Scenes.Register();
        // Load runs one frame, so the scene exists and every Start has run before the test begins.
        Load("SampleScene");
    }

    static T Find<T>() where T : class => Object.FindObjectOfType<T>();
    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    static playercontroler Player => Find<playercontroler>();

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Time.Frame();
    }

    // Waits, 5 s at most, for the first car or coin to come, then puts it on the player.
    static void Hit(string tag)
    {
        // 1000 frames at 0.005 s is 5 s. If nothing has come by then, the indexing below throws
        // and the test fails.
        for (int i = 0; i < 1000 && Tagged(tag).Length == 0; i++)
        {
            Time.Frame();
        }
        Tagged(tag)[0].transform.position = Player.transform.position;
        // Two frames let the trigger check see the overlap and the scripts react to it.
        Time.Run(0.01f);
    }

    [Fact]
    public void PlayButtonLoadsTheGame()
    {
        Load("Menu");
        Find<button>().playup();
        // The scene requested by playup is built only at the start of a frame, so frames must run
        // before sceneName changes.
        Time.Run(0.01f);
        Assert.Equal("SampleScene", SceneManager.sceneName);
    }

    [Fact]
    public void SettingsSetTheControlsAndGoBackToTheMenu()
    {
        Load("Menu");
        Find<button>().SettingOn();
        Time.Frame();
        Assert.Equal("Settings", SceneManager.sceneName);
        Find<button>().ContrDivOn();
        Time.Frame();
        Assert.Equal("Menu", SceneManager.sceneName);
        Assert.False(button.Controls);
        Find<button>().ContrTogetherOn();
        // Controls is a static field, so it keeps its value across the loads of Menu and Settings
        // and needs no frame to change.
        Assert.True(button.Controls);
    }

    [Fact]
    public void KeysDriveTheCarAndTheRoadsSidesHoldIt()
    {
        Input.held = new HashSet<string> { "d", "w" };
        Time.Run(2);
        // From the start at (0.6, -4), two seconds of d and w are expected to stop the car at x
        // 0.9 and y 4.5, its limits, within 0.05.
        Assert.Equal(0.9f, Player.transform.position.x, 0.05f);
        Assert.Equal(4.5f, Player.transform.position.y, 0.05f);
        Input.held = new HashSet<string> { "a", "s" };
        Time.Run(2);
        Assert.Equal(-1f, Player.transform.position.x, 0.05f);
        Assert.Equal(-4.5f, Player.transform.position.y, 0.05f);
    }

    [Fact]
    public void ScreenButtonsMoveTheCarWhileHeld()
    {
        var arrows = Find<button>();
        arrows.left();
        arrows.up();
        Time.Run(0.1f);
        arrows.leftoff();
        arrows.upoff();
        Time.Run(0.1f);
        // Both buttons held for 0.1 s move the car from (0.6, -4) to (0, -3.4). The second 0.1 s
        // after release must add nothing.
        Assert.Equal(0f, Player.transform.position.x, 0.01f);
        Assert.Equal(-3.4f, Player.transform.position.y, 0.01f);
    }

    [Fact]
    public void TrafficComesEveryThreeSecondsAndLeavesBelowTheScreen()
    {
        // 2.99 s is 598 frames, just short of the first car. Two more frames pass 3 s.
        Time.Run(2.99f);
        Assert.Empty(Tagged("car"));
        Time.Run(0.02f);
        var traffic = Assert.Single(Tagged("car")).transform;
        Assert.InRange(traffic.position.x, -1, 0.9f);
        traffic.position = new Vector3(-1, 16, 0);
        Time.Run(1);
        // Starting at y 16, the car is expected at 6 after one second. Another 1.3 s take it to
        // about -7, below the screen, where it must be gone.
        Assert.Equal(6f, traffic.position.y, 0.01f);
        Time.Run(1.3f);
        Assert.Empty(Tagged("car"));
    }

    [Fact]
    public void RoadWidensAtThreeAndTenCoins()
    {
        // TCoins is set directly rather than earned. With three coins a car is expected within
        // 1.01 s, and the car can reach x 3.5.
        Find<puntos>().TCoins = 3;
        Input.held.Add("d");
        Time.Run(1.01f);
        Assert.Single(Tagged("car"));
        Assert.Equal(3.5f, Player.transform.position.x, 0.05f);
        Find<puntos>().TCoins = 10;
        Input.held = new HashSet<string> { "a" };
        Time.Run(1.2f);
        Assert.Equal(3, Tagged("car").Length);
        Assert.Equal(-3.5f, Player.transform.position.x, 0.05f);
    }

    [Fact]
    public void CoinsComeEveryTwoSecondsAndGoBelowTheScreenOrUnderACar()
    {
        Time.Run(3.01f);
        var coin = Assert.Single(Tagged("coin")).transform;
        Assert.InRange(coin.position.x, -1, 0.9f);
        Assert.Equal(11f, coin.position.y, 0.1f);
        coin.position = Tagged("car")[0].transform.position;
        Time.Frame();
        Assert.Empty(Tagged("coin"));
        // A coin that meets a car disappears without adding to TCoins.
        Assert.Equal(0, Find<puntos>().TCoins);
        Time.Run(1);
        // At y -5.99 a single frame is expected to take the new coin past the point where it is
        // removed.
        Tagged("coin")[0].transform.position = new Vector3(-1, -5.99f, 0);
        Time.Frame();
        Assert.Empty(Tagged("coin"));
    }

    [Fact]
    public void TakingACoinScoresAndSounds()
    {
        Hit("coin");
        Assert.Equal(1, Find<puntos>().TCoins);
        Assert.Empty(Tagged("coin"));
        // A copy of the coin sound template is in the scene. Its 1 s timer from Scenes.Sound
        // removes it before 1.01 s have passed.
        Assert.NotNull(Find<soundLive>());
        Time.Run(1.01f);
        Assert.Null(Find<soundLive>());
    }

    [Fact]
    public void MeetingACarEndsTheGameAndStopsTheRoad()
    {
        Hit("car");
        Assert.Equal(0, Player.player_live);
        Assert.False(Player.music.isPlaying);
        Assert.NotNull(Find<soundLive>());
        // This string gathers everything that moves or counts, so equal strings 2.01 s apart show
        // that the whole scene has stopped.
        string Screen() => $"{Find<RoadScroller>().transform.position.y} {Find<fondoPlaya>().transform.position.y}"
            + $" {Tagged("car")[0].transform.position.y} {Tagged("coin")[0].transform.position.y} {Tagged("car").Length}"
            + $" {Tagged("coin").Length} {Find<ProgressBar>().barraImagen.fillAmount} {Find<tunel>().timer}";
        var before = Screen();
        Time.Run(2.01f);
        Assert.Equal(before, Screen());
        Assert.Null(Find<soundLive>());
    }

    [Fact]
    public void BestScoreIsKeptForTheNextGameAndNotLowered()
    {
        Hit("coin");
        Assert.Equal("1", Find<UImap>().score.text);
        Assert.Equal("1", Find<UImap>().MScore.text);
        Load("SampleScene");
        // Reloading builds fresh objects, and this frame lets the score texts update. The best
        // score comes back from the prefs file, which survives the reload.
        Time.Frame();
        Assert.Equal("0", Find<UImap>().score.text);
        Assert.Equal("1", Find<UImap>().MScore.text);
    }

    [Fact]
    public void ProgressBarFillsOverAMinuteAndStartsOver()
    {
        Time.Run(3);
        var bar = Find<ProgressBar>();
        Assert.Equal(0.05f, bar.barraImagen.fillAmount, 0.001f);
        // timer is not public, so reflection sets it to 59.99. Two frames then cross 60, and the
        // fill must start again near 0. Earlier, 3 s of 60 gave a fill of 0.05.
        typeof(ProgressBar).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bar, 59.99f);
        Time.Run(0.02f);
        Assert.InRange(bar.barraImagen.fillAmount, 0, 0.001f);
    }

    [Fact]
    public void TunnelGuardsTheCarUntilItHasPassed()
    {
        var tunnel = Find<tunel>();
        // With the timer at 57.5 s the tunnel is over the car, so a hit must not end the game.
        tunnel.timer = 57.5f;
        Hit("car");
        Assert.Equal(1, Player.player_live);
        Assert.Equal(12f, tunnel.transform.position.y, 0.2f);
        // After 1.6 s the tunnel has passed and moved to y 30 to 40, and the next car hit is
        // fatal.
        Time.Run(1.6f);
        Assert.False(tunnel.validacion);
        Assert.InRange(tunnel.transform.position.y, 30, 40);
        Hit("car");
        Assert.Equal(0, Player.player_live);
    }

    [Fact]
    public void PassingTunnelShowsOneBiome()
    {
        var back = Find<fondoPlaya>();
        var biomes = new[] { back.ciudad, back.playa, back.bosque };
        foreach (var biome in biomes)
        {
            biome.SetActive(true);
        }
        Find<tunel>().timer = 60;
        Time.Run(2);
        Assert.All(biomes, biome => Assert.True(biome.activeSelf));
        Time.Run(0.03f);
        Assert.Single(biomes, biome => biome.activeSelf);
        // At 60 frames a second no frame lands inside the window: the biome changes all the same.
        Time.Run(0.1f);
        System.Array.ForEach(biomes, biome => biome.SetActive(true));
        Find<tunel>().timer = 61.99f;
        // Math.Round(0.05 / (1/60)) gives 3 frames, about 0.017 s apart, enough to cross the
        // tunnel timer's 62 s mark.
        Time.deltaTime = 1 / 60f;
        Time.Run(0.05f);
        Assert.Single(biomes, biome => biome.activeSelf);
    }

    [Fact]
    public void RetryShowsAfterACrashAndRestartsKeepingTheBest()
    {
        var retry = Find<Reintentar>().BR;
        Hit("coin");
        Assert.False(retry.activeSelf);
        Hit("car");
        Assert.True(retry.activeSelf);
        // After a crash both buttondown and the up arrow are expected to restart the car, and the
        // best score of 1 must remain.
        Find<button>().buttondown();
        Time.Run(0.01f);
        Assert.Equal(1, Player.player_live);
        Assert.Equal("1", Find<UImap>().MScore.text);
        Hit("car");
        Find<button>().up();
        Time.Run(0.01f);
        Assert.Equal(1, Player.player_live);
    }

    [Fact]
    public void SceneryScrollsAndWraps()
    {
        // 2.5 s is 500 frames. Each expected y reflects that piece's own speed and wrap point.
        Time.Run(2.5f);
        Assert.Equal(3.5f, Find<RoadScroller>().transform.position.y, 0.05f);
        Assert.Equal(7.5f, Find<fondoPlaya>().transform.position.y, 0.05f);
        Assert.Equal(20f, Find<fondo>().transform.position.y, 0.1f);
        Assert.Equal(2.5f, Find<GasScroller>().transform.position.y, 0.05f);
        Assert.Equal(-12.5f, Find<coinMove>().transform.position.y, 0.05f);
    }
}
