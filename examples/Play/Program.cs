// examples/Play does the Unity player's part: it builds the scenes, feeds keys and button presses
// from standard input, one a line, runs frames and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Runs the game's scenes headless and reads one command per line from standard input until the
// input ends. "keys" replaces the set of held keys. "wait" with a number runs frames and prints
// one status line. Any other first word is looked up as a public method declared on button and
// called on the active button object. The invariant culture makes the "wait" number and the
// printed numbers use a dot on any machine. Scenes supplies the builders that both this host and
// the tests use.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
SceneManager.LoadScene("Menu");
// The load only takes effect at the start of a frame, so without this frame the Menu's button
// object would not exist when the first command arrives.
Time.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "keys")
    {
        // Each character of the later words becomes its own key, so "keys dw" and "keys d w" both
        // hold d and w, and a bare "keys" releases everything. The set lasts until the next "keys"
        // line.
        Input.held = new HashSet<string>(words.Skip(1).SelectMany(w => w).Select(c => c.ToString()));
    }
    else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds))
    {
        // Time.Run rounds seconds / deltaTime, so "wait 1" runs 200 frames of 0.005 s. A wait
        // under half a frame runs none but still prints.
        Time.Run(seconds);
        Console.WriteLine(Screen());
    }
    else
    {
        // A press on an on-screen button, wired to the button method of that name.
        var press = typeof(button).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        // Only objects that are active and in the current scene are found, so a press works only
        // where that scene built a button object.
        var buttons = Object.FindObjectOfType<button>();
        if (press == null || buttons == null)
        {
            Console.WriteLine("no button '" + line.Trim() + "' here");
        }
        else
        {
            press.Invoke(buttons, null);
        }
    }
}

static string Screen()
{
    var text = SceneManager.sceneName + " t=" + Time.time.ToString("0.00");
    var player = Object.FindObjectOfType<playercontroler>();
    if (player == null)
    {
        // Menu and Settings build no player, so their line shows just the scene, the time and the
        // static controls setting.
        return text + " controls=" + (button.Controls ? "together" : "divided");
    }
    var position = player.transform.position;
    var ui = Object.FindObjectOfType<UImap>();
    var back = Object.FindObjectOfType<fondoPlaya>();
    // The first active of city, beach and forest, in that order. If none is active, biome= is
    // printed with nothing after it.
    var biome = new[] { back.ciudad, back.playa, back.bosque }.FirstOrDefault(o => o.activeSelf);
    return text + $" car=({position.x:0.00},{position.y:0.00}) score={ui.score.text} best={ui.MScore.text}"
        + $" bar={Object.FindObjectOfType<ProgressBar>().barraImagen.fillAmount:0.00}"
        + $" cars={GameObject.FindGameObjectsWithTag("car").Length} coins={GameObject.FindGameObjectsWithTag("coin").Length}"
        + $" retry={(Object.FindObjectOfType<Reintentar>().BR.activeSelf ? "shown" : "hidden")} biome={biome?.name}"
        + $" tunnel={Object.FindObjectOfType<tunel>().transform.position.y:0.00} music={(player.music.isPlaying ? "on" : "off")}";
}

// The scenes that the scripts load, built as their scene files would: placeholders with no art.
// The tests get their scenes here too.
public static class Scenes
{
    /// <summary>
    /// Each call overwrites the same three entries, so the tests can call this before every test.
    /// LoadScene matches these names without regard to case.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["Menu"] = Buttons;
        SceneManager.builders["Settings"] = Buttons;
        SceneManager.builders["SampleScene"] = Game;
    }

    // Menu and Settings: the object whose methods those screens' buttons call.
    static void Buttons()
    {
        new GameObject("buttons").AddComponent<button>();
    }

    static void Game()
    {
        var player = new GameObject("player") { tag = "Player" };
        player.transform.position = new Vector3(0.6f, -4, 0);
        var controls = player.AddComponent<playercontroler>();
        controls.music = player.AddComponent<AudioSource>();
        player.AddComponent<Collider2D>().size = new Vector3(0.5f, 1, 0);
        controls.Crash = Sound("crash", 2);
        controls.coinSound = Sound("coin sound", 1);

        // Built with inScene false, so the template itself never moves or collides. Instantiate
        // copies its tag, activity and components, and each copy joins the scene.
        var cars = new GameObject("car", false) { tag = "car" };
        cars.AddComponent<carMove>();
        cars.AddComponent<Collider2D>().size = new Vector3(0.5f, 1, 0);
        new GameObject("traffic").AddComponent<car>().cars = cars;

        var coin = new GameObject("coin", false) { tag = "coin" };
        coin.AddComponent<coinMoves>();
        coin.AddComponent<coinControler>();
        coin.AddComponent<Collider2D>().size = new Vector3(0.4f, 0.4f, 0);
        // The coin template, like the car template, goes only to its spawner and is never placed
        // in the scene itself.
        new GameObject("coins").AddComponent<coinSpawner>().coinPrefabs = coin;

        new GameObject("points").AddComponent<puntos>();
        var ui = new GameObject("score board").AddComponent<UImap>();
        ui.score = new GameObject("score").AddComponent<Text>();
        ui.MScore = new GameObject("best").AddComponent<Text>();
        var bar = new GameObject("progress").AddComponent<ProgressBar>();
        // With 60 here the tests expect a fill of 0.05 after 3 s.
        bar.barraTotal = 60;
        bar.barraImagen = new GameObject("bar").AddComponent<Image>();

        new GameObject("buttons").AddComponent<button>();
        new GameObject("game over").AddComponent<Gameover>();
        // The retry button is its own object in the scene, so the status line's retry= shows its
        // activity directly.
        new GameObject("retry").AddComponent<Reintentar>().BR = new GameObject("retry button");

        new GameObject("road").AddComponent<RoadScroller>();
        // The second road piece starts 8 units above the first.
        new GameObject("road").AddComponent<RoadScroller>().transform.position = new Vector3(0, 8, 0);
        new GameObject("tunnel").AddComponent<tunel>().transform.position = new Vector3(0, 20, 0);
        var back = new GameObject("background").AddComponent<fondoPlaya>();
        back.ciudad = new GameObject("city");
        back.playa = new GameObject("beach");
        back.bosque = new GameObject("forest");
        // Only the city starts active, so the status line shows biome=city until the tunnel
        // changes it.
        back.playa.SetActive(false);
        back.bosque.SetActive(false);
        new GameObject("backdrop").AddComponent<fondo>();
        new GameObject("gas").AddComponent<GasScroller>();
        new GameObject("coin sign").AddComponent<coinMove>();
    }

    // A prefab that plays a sound and removes itself after its timer.
    static GameObject Sound(string name, float seconds)
    {
        // The timer is 2 s for the crash and 1 s for the coin. The tests expect a coin sound to be
        // gone after 1.01 s and the crash sound after 2.01 s.
        var sound = new GameObject(name, false);
        sound.AddComponent<soundLive>().timer = seconds;
        return sound;
    }
}
