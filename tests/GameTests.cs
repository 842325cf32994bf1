// The jobs of shared/JOBS.md, played through play/'s scenes and the stand-in's frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static Transform Toko => GameObject.Find("TOKO").transform;

    // The exit sign that stands, e.g. "Exit1(Clone)", or null.
    static string Sign()
    {
        return Engine.objects.Find(o => o.name.StartsWith("Exit"))?.name;
    }

    // The printout of the oddity's objects.
    static string Oddity()
    {
        // Skip(3) drops the scene name and the TOKO and Main Camera entries that GameScene lays
        // out first, so only cloned objects remain.
        return string.Join(" | ", Program.Show().Split(" | ").Skip(3).Where(o => !o.StartsWith("Exit")));
    }

    // Holds one arrow until TOKO is put somewhere else.
    static void Walk(string key)
    {
        float x = Toko.position.x;
        // x holds the position from before the latest Run, so the loop ends once a single Run
        // moves TOKO by 1 or more; 2000 caps it if that never happens.
        for (int i = 0; i < 2000 && Math.Abs(Toko.position.x - x) < 1; i++)
        {
            x = Toko.position.x;
            Program.Run(key);
        }
    }

    [Fact]
    public void Walk_MovesAndTurnsToko()
    {
        Program.Open();
        Program.Run("right 60");
        Animator animator = GameObject.Find("TOKO").GetComponent<Animator>();
        // From the start at -10, 60 frames of the right arrow reach -5.
        Assert.Equal(-5, Toko.position.x, 0.01);
        Assert.Equal((6f, 6f), (Toko.localScale.x, Toko.localScale.y));
        Assert.True(animator.GetBool("walkTrigger"));
        Assert.Equal(0.625f, animator.speed);
        Program.Run("left");
        Assert.Equal(-6, Toko.localScale.x);
        Program.Run("wait");
        Assert.False(animator.GetBool("walkTrigger"));
    }

    [Fact]
    public void Camera_FollowsTokosX()
    {
        Program.Open();
        Program.Run("right 30");
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal((Toko.position.x, 1f, -10f), (camera.x, camera.y, camera.z));
    }

    [Fact]
    public void CorridorCount_RightWayCountsWrongWayResets()
    {
        Program.Open();
        Walk("right");
        // At count 0 any corridor counts.
        Assert.Equal("Exit1(Clone)", Sign());
        // Each pair is whether an oddity was present and which way was walked; the loop stops once
        // all four have been tried.
        HashSet<(bool, string)> untried = new() { (false, "right"), (true, "left"), (false, "left"), (true, "right") };
        for (int i = 0; i < 200 && untried.Count > 0; i++)
        {
            bool odd = Oddity() != "";
            // Index 4 is the digit after "Exit", so "Exit3(Clone)" gives a count of 3.
            int count = Sign()[4] - '0';
            string right = odd ? "left" : "right";
            string wrong = odd ? "right" : "left";
            // The wrong way at count 8 too, since the ninth count leads to the goal instead.
            string key = count >= 1 && (count == 8 || untried.Contains((odd, wrong))) ? wrong : right;
            untried.Remove((odd, key));
            Walk(key);
            Assert.Equal($"Exit{(key == right ? count + 1 : 0)}(Clone)", Sign());
            Assert.Single(Engine.objects, o => o.name.StartsWith("Exit"));
            Assert.Equal(-10, Toko.position.x);
        }
        Assert.Empty(untried);
    }

    [Fact]
    public void Oddities_OneOfFiveKindsAtATime()
    {
        // The hs clones at x 20 and 40 appear in both the hs and BG kinds; only the third object,
        // at x 60, tells the two apart.
        string hs = "hs(Clone) 20.00 1.90 1.00 1.00 | hs(Clone) 40.00 1.90 1.00 1.00 | ";
        Dictionary<string, string> kinds = new()
        {
            [""] = "none",
            [hs + "hs(Clone) 60.00 1.90 1.00 1.00"] = "hs",
            [hs + "BG(Clone) 60.00 1.90 1.00 1.00"] = "BG",
        };
        for (int i = 0; i < 7; i++)
        {
            // A poster clone stands at its prefab's x of 10 times i; a negative x scale makes it
            // the mirrored kind, a negative y scale the upside-down kind.
            kinds[$"Poster{i}(Clone) {10 * i}.00 2.00 -1.00 1.00"] = "mirrored";
            kinds[$"Poster{i}(Clone) {10 * i}.00 2.00 1.00 -1.00"] = "upside down";
        }
        HashSet<string> seen = new();
        Program.Open();
        for (int i = 0; i < 150 && seen.Count < 5; i++)
        {
            string oddity = Oddity();
            Assert.Contains(oddity, kinds.Keys);
            seen.Add(kinds[oddity]);
            // At count 9 the scene is opened afresh, so the sampling stays among the counted
            // corridors.
            if (Sign() == "Exit9(Clone)")
            {
                Program.Open();
            }
            Walk(oddity == "" ? "right" : "left");
        }
        Assert.Equal(5, seen.Count);
    }

    [Fact]
    public void Goal_AfterNineCountsBackLeadsToClearScene()
    {
        Program.Open();
        for (int i = 0; i < 100 && Sign() != "Exit9(Clone)"; i++)
        {
            Walk(Oddity() == "" ? "right" : "left");
        }
        Walk("left");
        Assert.Equal(164, Toko.position.x);
        // 95 frames leave GameScene loaded, and two more load ClearScene, because a LoadScene call
        // only takes effect at the end of its frame.
        Program.Run("left 95");
        Assert.Equal("GameScene", Engine.scene);
        Program.Run("left 2");
        Assert.Equal("ClearScene", Engine.scene);
    }

    [Fact]
    public void Restart_ClickLoadsGameSceneAfresh()
    {
        Program.Open();
        Walk("right");
        // This only marks ClearScene as pending; the frames of the next Run load it.
        SceneManager.LoadScene("ClearScene");
        Program.Run("wait 2");
        Assert.Equal("ClearScene", Engine.scene);
        Program.Run("click");
        Assert.Equal("GameScene", Engine.scene);
        Assert.Equal(-10, Toko.position.x);
        // No sign is standing, which shows that none of the earlier scene's clones survived the
        // reload.
        Assert.Null(Sign());
    }
}
