// Does the Unity editor's part and no more: lays out GameScene and ClearScene with blank placeholder
// prefabs, and runs the stand-in engine's frames from keys typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Program
{
    static void Main()
    {
        Open();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    // Loads GameScene afresh.
    public static void Open()
    {
        Engine.scenes["GameScene"] = GameScene;
        Engine.scenes["ClearScene"] = ClearScene;
        SceneManager.LoadScene("GameScene");
        Engine.Load();
    }

    // right N, left N: that arrow held for N frames; click: a left click; any other word: N frames.
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        if (words.Length > 1 && !int.TryParse(words[1], out frames))
        {
            return "not understood: " + line;
        }
        string word = words.FirstOrDefault();
        Input.held = word == "right" ? KeyCode.RightArrow : word == "left" ? KeyCode.LeftArrow : KeyCode.None;
        Input.clicked = word == "click";
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        return Show();
    }

    // The loaded scene, then each live object's name, x, y, scale x and scale y.
    public static string Show()
    {
        return Engine.scene + string.Concat(Engine.objects.Select(o => string.Format(CultureInfo.InvariantCulture,
            " | {0} {1:F2} {2:F2} {3:F2} {4:F2}", o.name, o.transform.position.x, o.transform.position.y,
            o.transform.localScale.x, o.transform.localScale.y)));
    }

    static GameObject[] GameScene()
    {
        GameObject toko = new GameObject("TOKO");
        toko.transform.position = new Vector3(-10, 0.3F, 0);
        toko.transform.localScale = new Vector3(6, 6, 1);
        toko.AddComponent<Animator>();
        PlayerController player = toko.AddComponent<PlayerController>();
        // ExitPrefud[count] is the exit sign, and count reaches 9.
        player.ExitPrefud = Enumerable.Range(0, 10).Select(i => new GameObject("Exit" + i)).ToArray();
        // ihen puts a poster at its prefab's own position.
        player.posutarPrefud = Enumerable.Range(0, 7).Select(i => new GameObject("Poster" + i)).ToArray();
        for (int i = 0; i < 7; i++)
        {
            player.posutarPrefud[i].transform.position = new Vector3(10 * i, 2);
        }
        player.hsPrefud = new GameObject("hs");
        player.BGPrefud = new GameObject("BG");
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<CamerController>();
        return new[] { toko, camera };
    }

    static GameObject[] ClearScene()
    {
        GameObject director = new GameObject("ClearDirector");
        director.AddComponent<ClearDirector>();
        return new[] { director };
    }
}
