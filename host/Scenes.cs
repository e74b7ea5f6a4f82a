// The scenes the scripts load by name, built as the editor would have laid them out.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Engine.Load indexes scenes[name] directly, so these three keys are the only names
        // Host.Main, the tests or LoadScene can use; any other name throws KeyNotFoundException.
        Engine.scenes["MenuScene"] = MenuScene;
        Engine.scenes["MainGame"] = MainGame;
        Engine.scenes["Prototype"] = Prototype;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects, so everything made here joins
    /// the live scene and gets Awake and Start unless it is passed through Engine.Template.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y);
        return made;
    }

    /// <summary>
    /// Engine.Contacts sends trigger messages when either of two touching bodies is a trigger, and
    /// OnCollisionEnter2D only when neither is.
    /// </summary>
    static GameObject Body(string name, float x, float y, string tag, float radius, bool trigger)
    {
        var body = Make(name, x, y, tag);
        var collider = body.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return body;
    }

    static void MenuScene()
    {
        var menu = Make("Menu", 0, 0);
        var controller = menu.AddComponent<MenuController>();
        controller.animCredits = Make("Credits", 0, 0).AddComponent<Animator>();
        // The Score object carries both an Animator and the Text that ScoreManager writes to, so
        // one printed line shows both its trigger and its text.
        var score = Make("Score", 0, 0);
        controller.animScore = score.AddComponent<Animator>();
        menu.AddComponent<ScoreManager>().txtScore = score.AddComponent<Text>();
    }

    static void MainGame()
    {
        // The template is only ever cloned. Its zero localScale makes its Collider2D's reach
        // (radius times the largest absolute scale) zero, so each clone starts with no reach of
        // its own.
        var sonar = Engine.Template(Body("Sonar", 0, 0, "Sonar", 1, true));
        sonar.transform.localScale = new Vector3(0, 0, 0);
        var ring = sonar.AddComponent<SonarBehaviour>();
        ring._velSonar = 4;
        ring._LimitSize = 5;
        var wave = Wave("Wave", 2, true);

        var player = Body("Player", 0, 0, "Player", 0.5f, true);
        player.AddComponent<PlayerInstance>();
        player.AddComponent<PlayerMovement>()._velocity = 5;
        var sonarShot = player.AddComponent<PlayerSonar>();
        sonarShot._sonar = sonar;
        sonarShot._coolDown = 1;
        var waveShot = player.AddComponent<BatBehaviour1>();
        waveShot.wavePrefab = wave;
        waveShot._LimitTimer = 2;
        waveShot.EyeUI = Make("Eye", -9, 7);
        var health = player.AddComponent<PlayerHealthManager>();
        health.slider = Make("Life", -6, 7).AddComponent<Slider>();
        var gameOver = Make("GameOver", 0, 0);
        health.animGameOver = gameOver.AddComponent<Animator>();
        health.finalScore = gameOver.AddComponent<Text>();

        var manager = Make("Manager", 0, 0);
        var timer = manager.AddComponent<Manager>();
        manager.AddComponent<Reloader>();
        timer.TimerTxt = Make("Timer", 0, 7).AddComponent<Text>();
        var special = Make("Special", 6, 7);
        timer.Fill = special.AddComponent<Image>();
        timer.anim = special.AddComponent<Animator>();
        timer.specialLimit = 3;

        // Both spawners share one array, with the bat template at index 0 and the moth at 1;
        // GameTests.Send depends on this order.
        var fliers = new[] { Flier("Bat", TypeSpawn.bat), Flier("Moth", TypeSpawn.moth) };
        foreach (var (x, y) in new[] { (-9, 6), (9, -6) })
        {
            var spawner = Make("Spawner", x, y).AddComponent<SpawnEnemyScript>();
            spawner._prefab = fliers;
            spawner._rateTime = 1;
            spawner._timeToSpawn = 25;
        }
        // These are four trigger circles of radius 100 whose near edges sit at x = ±10 and y = ±7.
        // A flier of reach 0.5 touches one once its centre passes ±9.5 across or ±6.5 up and down.
        foreach (var (x, y) in new[] { (-110, 0), (110, 0), (0, -107), (0, 107) })
            Body("Wall", x, y, "Limit", 100, true);
    }

    static GameObject Flier(string kind, TypeSpawn type)
    {
        // The tag is the kind name, so clones are told apart as Bat or Moth. maxRangeClips matches
        // the two clips, which have names but no sound.
        var flier = Engine.Template(Body(kind, 0, 0, kind, 0.5f, true));
        flier.layer = 7;
        var movement = flier.AddComponent<EnemyMovement>();
        movement.type = type;
        movement._velocity = 2;
        movement.lifeLimit = 2;
        movement.sprite = flier.AddComponent<SpriteRenderer>();
        movement.source = flier.AddComponent<AudioSource>();
        movement.clips = new[] { new AudioClip { name = kind + "Cry1" }, new AudioClip { name = kind + "Cry2" } };
        movement.maxRangeClips = 2;
        return flier;
    }

    static void Prototype()
    {
        // The bat, waves and enemy in this scene are all solid, so their contacts arrive only as
        // OnCollisionEnter2D, once each time an overlap begins.
        var bat = Body("bat", 0, 0, "Player", 0.5f, false);
        bat.AddComponent<SpriteRenderer>();
        var pulse = bat.AddComponent<BatBehaviour>();
        pulse.velocity = 5;
        pulse.limitTimer = 1;
        pulse.posLeft = Anchor(bat, "Left", -1, 0);
        pulse.posRight = Anchor(bat, "Right", 1, 0);
        pulse.posUp = Anchor(bat, "Up", 0, 1);
        pulse.posDown = Anchor(bat, "Down", 0, -1);
        pulse.wavePrefab = Wave("Wave", 0.5f, false);
        pulse.waveUpPrefab = Wave("WaveUp", 0.5f, false);
        pulse.waveDownPrefab = Wave("WaveDown", 0.5f, false);
        pulse.batScream = Engine.Template(Make("Scream", 0, 0));
        pulse.batScream.AddComponent<SelfDestroy>();

        var spawn = Make("EnemyController", 0, 0).AddComponent<SpawnEnemy>();
        spawn.spawn1 = new Vector3(-8, 0);
        spawn.spawn2 = new Vector3(8, 0);
        spawn.enemy = Engine.Template(Body("Enemy", 0, 0, "Enemy", 0.5f, false));
        spawn.enemy.AddComponent<EnemyBehaviour>().type = 1;
        spawn.enemy.AddComponent<SpriteRenderer>();

        Make("LocalPlayer", 0, 0).AddComponent<PlayerBehaviour>();
    }

    /// <summary>
    /// The parent is set before localPosition, so the offset is relative to the bat: with the bat
    /// at (5, 5), the Left anchor reads (4, 5), and it moves with the bat.
    /// </summary>
    static GameObject Anchor(GameObject bat, string name, float x, float y)
    {
        var anchor = Make(name, 0, 0);
        anchor.transform.parent = bat.transform;
        anchor.transform.localPosition = new Vector3(x, y);
        return anchor;
    }

    static GameObject Wave(string name, float radius, bool trigger)
    {
        // MainGame's waves use radius 2 as triggers and Prototype's use 0.5 as solid bodies; the
        // tag and timeDeath are the same for both.
        var wave = Engine.Template(Body(name, 0, 0, "Wave", radius, trigger));
        wave.AddComponent<WaveBehaviour>().timeDeath = 0.5f;
        return wave;
    }
}
