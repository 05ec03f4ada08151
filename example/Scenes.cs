// The scenes that the scripts load by name, with their Inspector values.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code. Each builder creates its objects, which join Engine.objects as they
/// are constructed, so LoadScene only has to clear the old ones and call the builder.
/// </summary>
public static class Scenes
{
    // An asset, shared by the scenes.
    public static AudioMixer mixer = new AudioMixer("volume");

    /// <summary>
    /// Must run before SceneManager.LoadScene, which looks the scene name up in builders. Calling
    /// it again just overwrites the same two entries.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["MainMenu"] = BuildMainMenu;
        SceneManager.builders["SampleScene"] = BuildSampleScene;
    }

    static void BuildMainMenu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<MainMenu>();
        menu.AddComponent<VolumeControl>().audioMixer = mixer;
    }

    /// <summary>
    /// With prefab true the object stays out of Engine.objects, so it gets no frames and no
    /// contacts until Object.Instantiate copies it into the scene.
    /// </summary>
    static GameObject At(string name, float x, float y, bool prefab = false)
    {
        var o = new GameObject(name, prefab);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Inactive objects are skipped by Find and by the frame loop until something calls
    /// SetActive(true) on them.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var o = At(name, 0, 2);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Trigger by default. Only the ground and the player are built solid, which is what lets
    /// Physics2D land the player.
    /// </summary>
    static void Collider(GameObject o, float width, float height, bool trigger = true)
    {
        var c = o.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
    }

    static GameObject Moving(GameObject o, float speed)
    {
        o.AddComponent<Moving>().speed = speed;
        return o;
    }

    /// <summary>
    /// Obstacle prefabs are 1 by 1 triggers with a Moving speed of 4. Spike shares the Box tag and
    /// Gem shares the Coin tag, so only the name tells them apart.
    /// </summary>
    static GameObject Obstacle(string name, string tag)
    {
        var o = Moving(At(name, 0, 0, true), 4);
        o.tag = tag;
        Collider(o, 1, 1);
        return o;
    }

    static void BuildSampleScene()
    {
        var manager = At("GameManager", 0, 0);
        manager.tag = "GameManager";
        var gm = manager.AddComponent<GameManager>();
        gm.scoreText = At("Score", 0, 4).AddComponent<Text>();
        gm.gameOverUI = Hidden("GameOver");
        gm.ClearUI = Hidden("Clear");
        gm.PanelUI = Hidden("Panel");
        // Ten coins from the clear.
        gm.score = 240;
        manager.AddComponent<PauseMenu>().pausedMenuUI = Hidden("PausedMenu");

        var camera = At("Main Camera", 0, 0);
        camera.AddComponent<Camera>();
        Collider(At("Ground", 0, -1), 40, 1, false);

        // The ground's top and the player's bottom are both at y = -0.5, and Overlaps counts
        // touching, so the player starts in contact with the ground.
        var player = At("Player", -1, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Collider(player, 1, 1, false);
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var health = player.AddComponent<Health>();
        health.health = health.numOfHearts = 3;
        // Heart i sits at x = i - 9, so the five hearts run from -8 to -4 along y = 4.
        health.hearts = Enumerable.Range(1, 5).Select(i => At("Heart" + i, i - 9, 4).AddComponent<Image>()).ToArray();
        health.fullHeart = new Sprite { name = "full" };
        health.emptyHeart = new Sprite { name = "empty" };
        player.AddComponent<Heal>().healPoint = 1;
        var controller = player.AddComponent<PlayerController>();
        controller.cam = camera;
        controller.heart = health;
        controller.jumpForce = 6;
        controller.musictime = 5;
        var attack = player.AddComponent<PlayerAttack>();
        attack.attackPos = player.transform;
        attack.attackRange = 1.5f;
        attack.damage = 1;
        attack.startTimeBtwAttack = 0.5f;
        // Bit 8 matches the enemy's layer 8 below, which OverlapCircleAll tests as layerMask & 1
        // << layer.
        attack.whatIsEnemies = 1 << 8;

        // Turn wraps like a city block, to pass the player again.
        var turn = Moving(At("Turn", 2, 0), 2);
        turn.AddComponent<City>();
        Collider(turn, 2, 10);
        var background = At("Background", 0, 0).AddComponent<BGmovement>();
        background.endX = -4;
        background.speed = 1;
        background.turn = turn.AddComponent<Turn>();
        // Two cities 10 wide at x = 0 and 10 cover -5 to 15 without a gap.
        foreach (var x in new[] { 0f, 10f })
        {
            var city = At("City", x, 6);
            city.AddComponent<City>();
            city.AddComponent<Scroller>().speed = 2;
            Collider(city, 10, 1);
        }

        var generator = At("Generator", 9, 0).AddComponent<Generator>();
        generator.obstacles = new[] { Obstacle("Box", "Box"), Obstacle("Spike", "Box"), Obstacle("Coin", "Coin"), Obstacle("Gem", "Coin"), Obstacle("Potion", "Potion") };
        generator.startTimeBtwSpawn = 1.5f;
        var destroyer = At("Destroyer", -9, 0);
        destroyer.AddComponent<Destroyer>();
        Collider(destroyer, 1, 10);

        var drill = Moving(At("Drill", 0, 0, true), 4);
        drill.AddComponent<AudioSource>();
        var drilling = drill.AddComponent<Drill>();
        drilling.target = player;
        drilling.speed = 0.05f;
        var spawner = At("Spawner", 9, -3).AddComponent<Spawner>();
        spawner.drill = drill;
        spawner.startTimeBtwSpawn = 3;

        var enemy = Moving(At("Enemy", 6, 0), 1);
        enemy.layer = 8;
        var fighter = enemy.AddComponent<Enemy>();
        fighter.health = 2;
        fighter.target = player;
        enemy.AddComponent<Animator>();
        Collider(enemy, 1, 1);

        At("Circle", 0, 3).AddComponent<Circle>();
    }
}
