/*
 * Drives the real scenes through Host.Line, the same typed lines a player gives Host.Main, and
 * checks the objects, fields and printed text that result. Each test builds a scene with Play and
 * then steps further frames with Host.Line. Each frame is 0.02 seconds, so 50 frames make one
 * second. The engine's static state carries over between tests, so the constructor resets the quit
 * and server flags, the random seed and the saved prefs file before each one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Scenes.Register();
        Engine.quit = false;
        Network.isServer = true;
        Random.InitState(7);
        File.Delete("PlayerPrefs.txt");
    }

    /// <summary>
    /// Engine.Load first removes every object and coroutine left by the previous test; the
    /// printouts of all lines are joined so a test can search the whole run.
    /// </summary>
    static string Play(string scene, params string[] lines)
    {
        Engine.Load(scene);
        return string.Concat(lines.Select(Host.Line));
    }

    static List<GameObject> All(string name) => Engine.objects.Where(o => o.name == name).ToList();

    /// <summary>A clone of a spawner's own bat (0) or moth (1), placed where a test needs it.</summary>
    static EnemyMovement Send(int kind, float x, float y) => Object.Instantiate(
        All("Spawner")[0].GetComponent<SpawnEnemyScript>()._prefab[kind], new Vector3(x, y), Quaternion.identity).GetComponent<EnemyMovement>();

    /// <summary>Stops the spawners, so that only the fliers a test sends take part.</summary>
    static void Quiet() => All("Spawner").ForEach(spawner => spawner.SetActive(false));

    /// <summary>
    /// At most 200 rounds of a bat placed 0.9 away plus 10 frames, stopping as soon as IsAlive is
    /// false, so a test waiting for death cannot loop forever.
    /// </summary>
    static void Die()
    {
        for (int i = 0; i < 200 && PlayerHealthManager.Instance.IsAlive; i++)
        {
            Send(0, 0.9f, 0);
            Host.Line("10");
        }
    }

    [Fact]
    public void MovingFollowsWasdAndArrowsAtVelocity()
    {
        // Expected 1.20 on both axes: 20 frames up and 20 right at 5 × 0.02 = 0.1 per frame give
        // 2.0, and 8 frames back give 0.8. Only the text after the last MainGame header, the final
        // frame's printout, is checked.
        string shown = Play("MainGame", "10 w", "10 uparrow", "10 d", "10 rightarrow", "4 s", "4 downarrow", "4 a", "4 leftarrow");

        Assert.Contains("Player (1.20, 1.20, 0.00)", shown.Substring(shown.LastIndexOf("MainGame")));
    }

    [Fact]
    public void SonarRingGrowsShowsFliersInsideAndIsGoneAtItsLimit()
    {
        Play("MainGame", "50");
        Quiet();
        var moth = Send(1, 3, 0);
        moth._velocity = 0;

        Host.Line("space");
        Host.Line("space");
        var ring = Assert.Single(All("Sonar(Clone)"));
        Host.Line("40");
        Assert.Equal(6, moth.gameObject.layer);
        // A scale above 3 gives the ring a reach above 3 (radius 1 times the scale), so with the
        // moth's own 0.5 the ring overlaps a moth 3 away.
        Assert.True(ring.transform.localScale.x > 3);
        // At 6.2 from the ring's centre the moth overlaps only while the ring's scale is at least
        // 5.7 (6.2 minus 0.5).
        moth.transform.position = new Vector3(0, -6.2f);
        Host.Line("1");
        Assert.Equal(7, moth.gameObject.layer);
        Assert.Contains(ring, Engine.objects);
        Host.Line("30");
        Assert.DoesNotContain(ring, Engine.objects);
    }

    [Fact]
    public void WaveHidesTheEyeUntilTheCoolDownAndIsGoneAfterTimeDeath()
    {
        Play("MainGame", "2 space");
        Assert.Single(All("Wave(Clone)"));
        Assert.Null(GameObject.Find("Eye"));

        Host.Line("2 space");
        Assert.Single(All("Wave(Clone)"));
        // 30 frames are 0.6 seconds, past the wave's timeDeath of 0.5.
        Host.Line("30");
        Assert.Empty(All("Wave(Clone)"));
        Assert.Null(GameObject.Find("Eye"));
        // The Eye returns only after 104 frames from the first shot, 2.08 seconds, past
        // _LimitTimer 2. At 34 frames it was still hidden; GameObject.Find returns null for
        // inactive objects.
        Host.Line("70");
        Assert.NotNull(GameObject.Find("Eye"));
    }

    [Fact]
    public void SpawnersSendBatsAndMothsAtThePlayerUntilLifeIsZero()
    {
        Play("MainGame");
        var seen = new List<GameObject>();
        GameObject first = null;
        float Away(GameObject o) => o.transform.position.x * o.transform.position.x + o.transform.position.y * o.transform.position.y;
        // 6000 frames, two minutes of game time, cap the wait for life to reach zero. Away is the
        // squared distance from the origin, where the player starts.
        for (int i = 0; i < 6000 && PlayerHealthManager.Instance.currentLife > 0; i++)
        {
            Host.Line("1");
            seen.AddRange(Engine.objects.Where(o => o.name.EndsWith("(Clone)") && !seen.Contains(o)));
            if (first == null && seen.Count > 0)
            {
                first = seen[0];
                float away = Away(first);
                Host.Line("20");
                Assert.True(Away(first) < away);
            }
        }

        Assert.True(PlayerHealthManager.Instance.currentLife <= 0);
        int bats = seen.Count(o => o.tag == "Bat"), moths = seen.Count(o => o.tag == "Moth");
        Assert.InRange(bats / (float)(bats + moths), 0.65f, 0.95f);
        Host.Line("300");
        // After 300 more frames (six seconds past death), no clone outside those already seen may
        // exist.
        Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("(Clone)") && !seen.Contains(o));
    }

    [Fact]
    public void HomingFlierExpiresRedAfterLifeLimitAndAWallRemovesAFlier()
    {
        Play("MainGame");
        Quiet();
        var homing = Send(1, -9, 6);
        // Placed at y 6.6, past the 6.5 at which a flier of reach 0.5 meets the top wall (107 -
        // 100 - 0.5), so it is removed within the first frame.
        var walled = Send(1, 0, 6.6f);
        Host.Line("1");
        homing._rangeMode = 0;

        Assert.DoesNotContain(walled.gameObject, Engine.objects);
        // With the first frame, 96 frames have passed, 1.92 seconds, before lifeLimit 2. The next
        // 10 bring it to 2.12 seconds, after the limit.
        Host.Line("95");
        Assert.Equal(Color.white, homing.sprite.color);
        Host.Line("10");
        Assert.Equal(Color.red, homing.sprite.color);
        Assert.Equal(6, homing.gameObject.layer);
        Assert.DoesNotContain(homing.gameObject, Engine.objects);
    }

    [Fact]
    public void BatsTakeLifeMothsGiveItAndZeroShowsTheFinalScore()
    {
        Play("MainGame");
        Quiet();
        var health = PlayerHealthManager.Instance;

        // 0.9 from the player is within the 1.0 the two 0.5 radii reach together, so the bat
        // touches in its first frame.
        Send(0, 0.9f, 0);
        Host.Line("1");
        int hurt = health.currentLife;
        Assert.InRange(hurt, 96, 99);
        Send(1, 0.9f, 0);
        Host.Line("1");
        Assert.InRange(health.currentLife, hurt + 1, hurt + 2);
        Assert.Equal(health.currentLife, GameObject.Find("Life").GetComponent<Slider>().value);
        Assert.Equal("Idle", GameObject.Find("GameOver").GetComponent<Animator>().trigger);
        Die();
        Assert.Equal("Active", GameObject.Find("GameOver").GetComponent<Animator>().trigger);
        Assert.Equal("Final Score: " + Manager.Instance.ScreenTimer.ToString("#.#"), GameObject.Find("GameOver").GetComponent<Text>().text);
    }

    [Fact]
    public void MothAtFullLifeHealsNothing()
    {
        Play("MainGame");
        Quiet();
        Send(1, 0.9f, 0);
        Host.Line("1");

        Assert.Equal(100, PlayerHealthManager.Instance.currentLife);
    }

    [Fact]
    public void BatsHitByAWaveFillTheSpecialOnlyWhileOffAndASonarSpendsIt()
    {
        Play("MainGame", "2 space");
        Quiet();
        var special = GameObject.Find("Special");
        // The wave's radius 2 plus a bat's 0.5 reaches 2.5, so bats 2.2 away on three sides are
        // all hit in one frame. The expected fill for three hits is 3 / 500.
        Send(0, 2.2f, 0);
        Send(0, -2.2f, 0);
        Send(0, 0, -2.2f);
        Host.Line("1");
        Assert.Equal(3, Manager.Instance.specialCont);
        Assert.Equal(3 / 500f, special.GetComponent<Image>().fillAmount);
        Assert.Equal("Active", special.GetComponent<Animator>().trigger);

        Host.Line("100");
        Host.Line("2 space");
        Send(0, 2.2f, 0);
        Host.Line("1");
        // A bat hit while the special is Active leaves the count at 3.
        Assert.Equal(3, Manager.Instance.specialCont);
        Host.Line("20");
        Assert.Equal(0, Manager.Instance.specialCont);
        Assert.Equal("Idle", special.GetComponent<Animator>().trigger);
    }

    [Fact]
    public void TimerRunsWhileAliveAndTheMenuShowsTheBestTime()
    {
        Assert.Contains("Score (0.00, 0.00, 0.00) text \"1\"", Play("MenuScene", "1"));
        Play("MainGame", "100");
        Quiet();
        Assert.Equal("2", GameObject.Find("Timer").GetComponent<Text>().text);
        Die();
        float best = Manager.Instance.ScreenTimer;
        Host.Line("100");
        Assert.Equal(best, Manager.Instance.ScreenTimer);

        Assert.Contains("text \"" + best.ToString("#.#") + "\"", Play("MenuScene", "1"));
    }

    [Fact]
    public void LowerScoreLeavesTheSavedBest()
    {
        PlayerPrefs.SetFloat("Score", 1000);
        Play("MainGame");
        Quiet();
        Die();
        Host.Line("1");

        Assert.Equal(1000, PlayerPrefs.GetFloat("Score"));
    }

    [Fact]
    public void MenuButtonsSetThePanelsAndExitGameEndsTheProgram()
    {
        var stdout = System.Console.Out;
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader("CreditsOn\nScoreOn\nCreditsOff\nScoreOff\nExitGame\nLoadGame\n"));
        Host.Main(new string[0]);
        System.Console.SetOut(stdout);

        // Host.Main prints nothing before the first line, so the split gives an empty piece plus
        // one piece per line run. Six pieces means the loop stopped after ExitGame, before
        // LoadGame was read.
        var shown = output.ToString().Split("MenuScene\n");
        Assert.Equal(6, shown.Length);
        Assert.Contains("Credits (0.00, 0.00, 0.00) Active", shown[1]);
        Assert.Contains("Score (0.00, 0.00, 0.00) Active", shown[2]);
        Assert.Contains("Credits (0.00, 0.00, 0.00) Idle", shown[3]);
        Assert.Contains("Score (0.00, 0.00, 0.00) Idle", shown[4]);
        // Main leaves Engine.quit set, and Host.Line steps no frames while it is set, so it is
        // cleared before the next Play.
        Engine.quit = false;
        Play("MenuScene", "LoadGame");
        Assert.Equal("MainGame", Engine.scene);
    }

    [Fact]
    public void RReloadsTheGameAndBackMenuOpensTheMenu()
    {
        // 50 frames of d at 0.1 per frame put the player at x = 5, so a bat sent to 5.9 is 0.9
        // away and touches.
        Play("MainGame", "50 d");
        Send(0, 5.9f, 0);
        Host.Line("1");
        Assert.True(PlayerHealthManager.Instance.currentLife < 100);

        Host.Line("r");
        Assert.Equal(0, Manager.Instance.ScreenTimer);
        Assert.Equal(100, PlayerHealthManager.Instance.currentLife);
        Assert.Equal(0, GameObject.Find("Player").transform.position.x);
        Host.Line("BackMenu");
        Assert.Equal("MenuScene", Engine.scene);
    }

    [Fact]
    public void BatSendsFourWavesAndAScreamAtItsAnchorsOncePerLimitTimer()
    {
        // After 50 frames each of d and uparrow the bat is at (5, 5). Each wave appears one unit
        // off at its anchor, and the scream appears at the Down anchor.
        string shown = Play("Prototype", "50 d", "50 uparrow", "space");
        foreach (var part in new[] { "Wave(Clone) (4.00, 5.00", "Wave(Clone) (6.00, 5.00", "WaveUp(Clone) (5.00, 6.00", "WaveDown(Clone) (5.00, 4.00", "Scream(Clone) (5.00, 4.00" })
            Assert.Contains(part, shown);

        // A second press within limitTimer 1 makes no new wave, so the count stays at the Left and
        // Right waves.
        Host.Line("space");
        Assert.Equal(2, All("Wave(Clone)").Count);
        Host.Line("30");
        Assert.Empty(All("Wave(Clone)"));
        Assert.Single(All("Scream(Clone)"));
        Host.Line("130");
        Assert.Empty(All("Scream(Clone)"));
    }

    [Fact]
    public void OneSideEnemyAtATimeAndTheNextComesWhenTheBatOrAWaveHitsIt()
    {
        Play("Prototype", "1");
        var first = Assert.Single(All("Enemy(Clone)"));
        int side = first.GetComponent<EnemyBehaviour>().side;
        Assert.Equal(-8 * side, first.transform.position.x);
        Host.Line("10");
        Assert.Equal(-8 * side + side * 0.7f, first.transform.position.x, 3);

        Host.Line("100");
        var second = Assert.Single(All("Enemy(Clone)"));
        Assert.NotSame(first, second);
        while (System.Math.Abs(second.transform.position.x) > 3)
            Host.Line("1");
        Host.Line("space");
        Host.Line("15");
        Assert.NotSame(second, Assert.Single(All("Enemy(Clone)")));
    }

    [Fact]
    public void ServerTurnsTheBatBlueAndThePlayerReportsNoChange()
    {
        // Show prints a colour only when it is not white, so this line shows that the server
        // turned the bat blue; with isServer cleared and the scene reloaded, the bat stays white.
        Assert.Contains("bat (0.00, 0.00, 0.00) colour RGBA(0.000, 0.000, 1.000, 1.000)", Play("Prototype", "1"));
        var player = GameObject.Find("LocalPlayer").GetComponent<PlayerBehaviour>();
        Assert.False(player.OnSerialize(new NetworkWriter(), true));

        Network.isServer = false;
        Play("Prototype", "1");
        Assert.Equal(Color.white, GameObject.Find("bat").GetComponent<SpriteRenderer>().color);
    }
}
