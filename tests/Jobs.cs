// A test a job of ../shared/jobs.md, played in the example's scenes.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.KeyCode;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the engine's static state: objects, Time, Input and the console writer. That is
/// why parallel runs are off and each test starts with Load.
/// </summary>
public class Jobs
{
    /// <summary>
    /// Set by Load and kept inactive, yet Place still reads its obstacle prefabs through it.
    /// </summary>
    static GameObject generator;
    static StringWriter log;

    // A fresh scene with time running; the generator waits for the test.
    static GameObject Load(string scene = "SampleScene")
    {
        // Resets statics a previous test can leave behind, such as a zero timeScale or a quit
        // flag, and gives log only this test's output.
        Scenes.Register();
        Time.time = 0;
        Time.timeScale = 1;
        PauseMenu.GameIsPaused = Application.hasQuit = false;
        System.Console.SetOut(log = new StringWriter());
        SceneManager.LoadScene(scene);
        generator = GameObject.Find("Generator");
        generator?.SetActive(false);
        // One frame, so every Awake and Start has run before the test acts. Time.time is then
        // 1/60.
        Run(1);
        return GameObject.Find("Player");
    }

    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            // A key held through consecutive frames is down only on the first, since Input
            // compares each frame with the one before.
            Engine.Frame(1 / 60f, keys);
        }
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // Box, Spike, Coin, Gem or Potion at x, on the player's line.
    static GameObject Place(int obstacle, float x) =>
        Object.Instantiate(generator.GetComponent<Generator>().obstacles[obstacle], new Vector3(x, 0, 0), Quaternion.identity);

    /// <summary>
    /// Instantiate appends (Clone), so this counts placed drills or, with false, every other clone,
    /// here the generator's obstacles.
    /// </summary>
    static int Clones(bool drills) => Engine.objects.Count(o => o.name.EndsWith("(Clone)") && o.name.StartsWith("Drill") == drills);

    [Fact]
    public void MainMenuStartsOrExits()
    {
        Load("MainMenu");
        var menu = GameObject.Find("Menu");
        menu.SendMessage("isExit");
        Assert.True(Application.hasQuit && log.ToString() == "Exit!\n");
        menu.SendMessage("LoadGame");
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void VolumeSliderSetsTheMixer()
    {
        Load("MainMenu");
        GameObject.Find("Menu").SendMessage("SetVolume", -20f);
        Assert.True(Scenes.mixer.GetFloat("volume", out var volume) && volume == -20);
    }

    [Fact]
    public void PauseMenuStopsTime()
    {
        Load();
        var pause = Get<PauseMenu>("GameManager");
        var enemy = Get<Transform>("Enemy");
        Run(1, Escape);
        var x = enemy.position.x;
        // With timeScale 0 each frame's deltaTime is 0, so the enemy is expected not to move in 30
        // frames.
        Run(30);
        Assert.True(pause.pausedMenuUI.activeSelf && enemy.position.x == x);
        Run(1, Escape);
        Assert.False(pause.pausedMenuUI.activeSelf || Time.timeScale != 1);
        // A frame without Escape releases the key, so the next press counts as down again.
        Run(1);
        Run(1, Escape);
        pause.LoadMenu();
        Assert.True(Time.timeScale == 1 && SceneManager.GetActiveScene().name == "MainMenu");
        pause.ExitGame();
        Assert.True(Application.hasQuit && log.ToString() == "Exit!\n");
    }

    [Fact]
    public void JumpOnceAndSlide()
    {
        var player = Load();
        var body = player.GetComponent<Rigidbody2D>();
        var animator = player.GetComponent<Animator>();
        Run(1, Z);
        // Physics2D.Step runs before Update, so a velocity set in Update is still unchanged at the
        // end of that frame. 6 is the jumpForce from Scenes.
        Assert.Equal(6, body.velocity.y);
        Run(1);
        Assert.InRange(body.velocity.y, 2.9f, 2.95f);
        Assert.False(animator.GetBool("Grounded"));
        Run(1, Z);
        Assert.True(body.velocity.y < 3);
        Run(60);
        Assert.True(animator.GetBool("Grounded"));
        Run(1, X);
        Assert.True(animator.GetBool("Slide") && body.velocity.y == -6);
        Run(1, Z);
        Assert.Equal(6, body.velocity.y);
    }

    [Fact]
    public void MusicRepeatsUntilDeath()
    {
        var player = Load();
        var music = player.GetComponent<AudioSource>();
        music.Stop();
        // With Load's frame, Time.time is 291/60, about 4.85, after these frames and 301/60, about
        // 5.02, after the next ten, on either side of musictime 5.
        Run(290);
        Assert.False(music.isPlaying);
        Run(10);
        Assert.True(music.isPlaying);
        player.GetComponent<Health>().health = 0;
        Run(1);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void ObstacleHitsOnceASecond()
    {
        var player = Load();
        var camera = Get<Transform>("Main Camera");
        // Not in the first second, nor within a second of the last hit.
        foreach (var (frames, health) in new[] { (0, 3), (60, 2), (30, 2), (30, 1) })
        {
            // Time.time at the four checks is 3/60, 65/60, 97/60 and 129/60. The third check is
            // within a second of the hit at the second.
            Run(frames);
            Place(1, -1);
            Run(2);
            Assert.Equal(health, player.GetComponent<Health>().health);
        }
        Assert.True(player.GetComponent<Animator>().GetBool("isHit"));
        Assert.NotEqual(new Vector3(), camera.position);
        // The camera is expected off the origin after a hit and back at (0, 0, 0) within 70
        // frames.
        Run(70);
        Assert.Equal(new Vector3(), camera.position);
    }

    [Fact]
    public void CoinsScoreUntilGameOver()
    {
        Load();
        var gm = GameManager.instance;
        var coin = Place(2, -1);
        Run(2);
        // coin still holds the reference, but the overloaded == makes a destroyed object equal
        // null.
        Assert.True(coin == null);
        // 240 from Scenes plus one coin.
        Assert.Equal("SCORE : 241", gm.scoreText.text);
        gm.OnPlayerDead();
        coin = Place(3, -1);
        Run(2);
        Assert.False(coin == null || gm.score != 241);
    }

    [Fact]
    public void HeartsAndPotions()
    {
        var health = Load().GetComponent<Health>();
        health.health = 2;
        Run(1);
        // Health 2 of 3 hearts gives two full, one empty and the last two images disabled.
        Assert.Equal("full full empty hidden hidden", string.Join(" ", health.hearts.Select(h => h.enabled ? h.sprite.name : "hidden")));
        Place(4, -1);
        Run(2);
        Assert.True(health.numOfHearts == 4 && health.health == 3);
        health.GetComponent<Heal>().healPoint = 5;
        Place(4, -1);
        Run(2);
        Assert.Equal(5, health.health);
    }

    [Fact]
    public void DeathAndRestart()
    {
        var player = Load();
        var gm = GameManager.instance;
        var body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, 3);
        player.GetComponent<Health>().health = 0;
        Run(1);
        Assert.True(player.GetComponent<Animator>().GetBool("Die") && body.velocity.y == 0);
        Assert.True(gm.gameOverUI.activeSelf && gm.PanelUI.activeSelf);
        Run(1, X);
        Assert.False(player.GetComponent<Animator>().GetBool("Slide"));
        Run(1, Mouse0);
        Run(2);
        Assert.False(GameManager.instance == gm || GameManager.instance.isGameOver);
        Run(1, Z);
        // Fetched again by name, since the old player went with the old scene.
        Assert.Equal(6, Get<Rigidbody2D>("Player").velocity.y);
    }

    [Fact]
    public void LevelClear()
    {
        Load();
        GameManager.instance.score = 249;
        // 249 plus this coin makes 250, where the clear screen is expected and time stops.
        Place(2, -1);
        Run(2);
        Assert.True(GameManager.instance.ClearUI.activeSelf && Time.timeScale == 0);
    }

    [Fact]
    public void AttackInRangeOutsideCooldown()
    {
        var player = Load();
        var enemy = Get<Enemy>("Enemy");
        Run(1, C);
        // The enemy's box near x = 6 lies about 6.5 from the player's point at -1, far past
        // attackRange 1.5.
        Assert.True(player.GetComponent<Animator>().GetBool("isAttack") && enemy.health == 2);
        // At the origin its box is 0.5 from -1, inside the range.
        enemy.transform.position = new Vector3();
        // In the cooldown, hit, hit, dead.
        foreach (var (frames, health) in new[] { (1, 2), (30, 1), (30, 0), (30, 0) })
        {
            Run(frames);
            Run(1, C);
            Run(1);
            Assert.Equal(health, enemy.health);
        }
        Assert.True(enemy.GetComponent<Animator>().GetBool("isDead"));
        player.SendMessage("OnDrawGizmosSelected");
        // The centre is attackPos, the player's own transform, and the radius is attackRange.
        Assert.Equal("Gizmos: RGBA(1, 0, 0, 1) wire sphere at (-1.00, 0.00, 0.00), radius 1.5\n", log.ToString());
    }

    [Fact]
    public void EnemyAttackRange()
    {
        Load();
        var enemy = GameObject.Find("Enemy");
        // Half scales with localScale. At x = 0.5 and scale 2 the enemy's box spans -0.5 to 1.5
        // and touches the player's box, which ends at -0.5. At scale 1 it spans only 0 to 1.
        foreach (var (x, scale, attack) in new[] { (0.5f, 2, true), (0.5f, 1, false), (-5, 1, true) })
        {
            enemy.transform.position = new Vector3(x, 0, 0);
            enemy.transform.localScale = new Vector3(scale, 1, 1);
            Run(1);
            Assert.Equal(attack, enemy.GetComponent<Animator>().GetBool("isAttack"));
        }
    }

    [Fact]
    public void GeneratorStopsOnGameOver()
    {
        Load();
        generator.SetActive(true);
        Run(96);
        Assert.Equal(2, Clones(false));
        GameManager.instance.OnPlayerDead();
        Run(100);
        Assert.Equal(2, Clones(false));
    }

    [Fact]
    public void DrillsGoOnAndRise()
    {
        Load();
        GameManager.instance.OnPlayerDead();
        // 185 frames is past a spawn time of 3 s, and spawning is expected to go on after game
        // over.
        Run(185);
        Assert.Equal(2, Clones(true));
        var drill = Object.Instantiate(Get<Spawner>("Spawner").drill, new Vector3(0, -3, 0), Quaternion.identity);
        Run(60);
        // Load's frame plus 185 makes 186, so playing from the next frame gives 187/60, printed as
        // 3.12.
        Assert.Equal("AudioSource: playing since 3.12", drill.GetComponent<AudioSource>().ToString());
        Assert.InRange(drill.transform.position.y, -0.6f, -0.55f);
    }

    [Fact]
    public void WorldScrollsAndWraps()
    {
        Load();
        var enemy = Get<Transform>("Enemy");
        var city = Get<Transform>("City");
        var background = Get<Transform>("Background");
        var x = enemy.position.x;
        city.position = new Vector3(-9.99f, 6, 0);
        background.position = new Vector3(-3.99f, 0, 0);
        Run(2);
        Assert.Equal(x - 2 / 60f, enemy.position.x, 4);
        Assert.Equal(20 - 9.99f - 4 / 60f, city.position.x, 4);
        Assert.Equal(-1 / 60f, background.position.x, 4);
        GameManager.instance.OnPlayerDead();
        Run(10);
        Assert.Equal(-1 / 60f, background.position.x, 4);
    }

    [Fact]
    public void DestroyerRemovesBoxesOnly()
    {
        Load();
        var box = Place(0, -9);
        var coin = Place(2, -9);
        Run(1);
        // Both start at the destroyer's x = -9, and only the Box-tagged one is expected gone.
        Assert.True(box == null && coin != null);
    }

    [Fact]
    public void CircleHidesOnGameOver()
    {
        Load();
        GameManager.instance.OnPlayerDead();
        Run(1);
        Assert.Null(GameObject.Find("Circle"));
    }

    [Fact]
    public void TurnFlipsOnEachEntry()
    {
        Load();
        var turn = GameObject.Find("Turn");
        // At x = -1 the Turn's box overlaps the player, and at 5 it is clear. Moving back
        // therefore makes a new contact and a new trigger entry.
        foreach (var (x, isRight) in new[] { (-1f, true), (5f, true), (-1f, false) })
        {
            turn.transform.position = new Vector3(x, 0, 0);
            Run(1);
            Assert.Equal(isRight, turn.GetComponent<Turn>().isRight);
        }
    }
}
