/*
 * Builds each named scene as a tree of plain objects. build always makes an audio manager with one
 * AudioSource per sound name and a camera, then the scene's own objects, and it throws for an
 * unknown name. Engine.Flush calls it through Engine.buildScene with its loading flag set, so no
 * script gets Awake or OnEnable until every field assigned here is in place. Afterwards only
 * objects active in the hierarchy are woken. The helpers obj, sprite, image and trigger make an
 * object with a name, tag, parent and position, and each adds one component. The three prefabs are
 * made once, outside any scene, and only their copies join one.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the scene files: builds each scene the scripts load, with the objects' names, tags,
/// scripts and inspector values. Art is a blank placeholder object.
/// </summary>
public static class scenes
{
    /// <summary>
    /// Each name becomes the clip name of one AudioSource, and AudioManager.Play matches on that
    /// clip name, so a name passed to Play that is missing here plays nothing.
    /// </summary>
    static readonly string[] sounds = { "movementSwoosh", "activateSpeedSound", "pickupSpeedSound", "hitShatterSound", "mutedButton1" };

    //prefabs are assets: made once, outside every scene
    static readonly GameObject rocketPrefab = Engine.Prefab("rocket"), bgRocketPrefab = Engine.Prefab("bgRocket"), brokenKimPrefab = Engine.Prefab("brokenKim");

    /// <summary>
    /// Runs once, before the first use of the class. Instantiate copies each component after the
    /// Transform together with its field values, so the thrust, speed and tags set here carry into
    /// every copy.
    /// </summary>
    static scenes()
    {
        foreach (GameObject rocket in new[] { rocketPrefab, bgRocketPrefab })
        {
            // The tag is the prefab's name, and Instantiate copies it, so every copy is tagged
            // rocket or bgRocket.
            rocket.tag = rocket.name;
            rocket.AddComponent<Rigidbody2D>().gravityScale = 0f;      //pushed, not falling
            rocket.AddComponent<BoxCollider2D>();
            rocket.AddComponent<SpriteRenderer>();
        }
        rocketPrefab.AddComponent<nukeScript>().rocketThrust = 300f;
        bgRocketPrefab.AddComponent<bgNukeScript>().rocketSpeed = 300f;
        brokenKimPrefab.AddComponent<SpriteRenderer>();
        brokenKimPrefab.AddComponent<explosionDestroyer>();
    }

    /// <summary>
    /// The audio manager and camera are made before the switch, so an unknown name throws only
    /// after those two objects already exist.
    /// </summary>
    public static void build(string name)
    {
        GameObject audio = obj("audioManager", tag: "audioManager");
        // Select is lazy; ToArray runs it now, so each AudioSource is added to the audio object in
        // the order of sounds.
        audio.AddComponent<AudioManager>().sounds = sounds.Select(sound =>
        {
            AudioSource source = audio.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = sound };
            return source;
        }).ToArray();
        GameObject camera = obj("camera");
        camera.AddComponent<Camera>().orthographic = true;
        camera.AddComponent<PixelPerfectCamera>();

        // These strings must match the name given to SceneManager.LoadScene exactly, including the
        // space in "game scene".
        switch (name)
        {
            case "mainMenuScene":
                mainMenu();
                break;
            case "game scene":
                game();
                break;
            case "tutorialScene1":
                obj("tutorialManager").AddComponent<tutorialSceneManager>();
                image("nextTutorialButton");
                image("returnHomeButton");
                break;
            case "tutorialScene2":
                obj("tutorialManager").AddComponent<tutorialScene2Manager>();
                image("homeButton");
                image("nextButton");
                // Unlike the rocket prefabs, this bottle is an ordinary object of the scene. It
                // stands at the origin, can be found by its tag, and its script gets calls itself.
                obj("bottleSpawner", y: 6).AddComponent<speedBottleTutorialSpawner>().speedBottlePrefab = speedBottle();
                trigger(obj("ground", y: -5, tag: "ground"));
                break;
            default:
                throw new ArgumentException("no scene named " + name);
        }
    }

    static void mainMenu()
    {
        mainMenuScript menu = obj("menu").AddComponent<mainMenuScript>();
        menu.fadePanel = image("fadePanel").gameObject;
        menu.fadeAnimator = menu.fadePanel.AddComponent<Animator>();
        image("mainPlayButton");
        image("resetHighScoreButton");
        image("instagramSocialButton");
        image("tutorialLoaderButton");
        sprite("title", y: 3).AddComponent<playerMovement>();

        GameObject kim = obj("demoKim", y: -4);
        demolerpMove demo = kim.AddComponent<demolerpMove>();
        // Each child made with kim as parent ends up at kim's world position (0, -4), because obj
        // sets its local position to (0, 0).
        demo.mainSprite = sprite("mainSprite", kim);
        demo.movingLeftSprite = sprite("movingLeftSprite", kim);
        demo.movingRightSprite = sprite("movingRightSprite", kim);
        demo.movingLeftGhost = sprite("movingLeftGhost", kim);
        demo.movingRightGhost = sprite("movingRightGhost", kim);
        demo.movingLeftDust = obj("movingLeftDust", kim).AddComponent<ParticleSystem>();
        demo.movingRightDust = obj("movingRightDust", kim).AddComponent<ParticleSystem>();

        obj("bgSpawner").AddComponent<bgSpawnerScript>().bgRocketPrefab = bgRocketPrefab;
        // x takes the values -4, -2, 0, 2 and 4, which gives five spawn points at y -10.
        for (int x = -4; x <= 4; x += 2)
        {
            obj("bgSpawnpoint", x: x, y: -10, tag: "bgSpawnpoint");
        }
        GameObject despawn = obj("despawner", y: 10);
        trigger(despawn);
        despawn.AddComponent<despawner>();
    }

    static void game()
    {
        //Kim steps between x -2 and 2; the bumpers stand one unit beyond
        GameObject kim = obj("Kim", y: -4, tag: "Player");
        kim.AddComponent<BoxCollider2D>();
        // With gravityScale 0, Engine's fixed step adds no downward velocity, so Kim moves only
        // when its position is set.
        kim.AddComponent<Rigidbody2D>().gravityScale = 0f;
        lerpMove move = kim.AddComponent<lerpMove>();
        move.lerpTime = 0.25f;
        move.superSpeedLerpTime = 0.15f;
        move.baseSprite = sprite("baseSprite", kim);
        // This reads the SpriteRenderer that sprite() has just added to baseSprite, so the field
        // is never null.
        move.playerSpriteRenderer = move.baseSprite.GetComponent<SpriteRenderer>();
        move.movingRightSprite = sprite("movingRightSprite", kim);
        move.movingLeftSprite = sprite("movingLeftSprite", kim);
        move.rightGhost = sprite("rightGhost", kim);
        move.leftGhost = sprite("leftGhost", kim);
        move.leftDust = obj("leftDust", kim).AddComponent<ParticleSystem>();
        move.rightDust = obj("rightDust", kim).AddComponent<ParticleSystem>();
        move.spawnPuff = obj("spawnPuff", kim).AddComponent<ParticleSystem>();
        // The three body parts keep the default gravityScale of 1. Each fixed step pulls them down
        // at 9.81 units per second squared once they are active.
        for (int i = 1; i <= 3; i++)
        {
            GameObject part = sprite("bodyPart" + i, kim, tag: "kimBodyPart");
            part.AddComponent<Rigidbody2D>();
            part.AddComponent<randomForce2d>();
        }
        // The bumpers share Kim's row, y -4, and the ground trigger lies one unit below it.
        trigger(obj("leftBumper", x: -3, y: -4, tag: "leftBumper"));
        trigger(obj("rightBumper", x: 3, y: -4, tag: "rightBumper"));
        trigger(obj("ground", y: -5, tag: "ground"));

        GameObject scoreManager = obj("scoreManager");
        scoreManagerScript scores = scoreManager.AddComponent<scoreManagerScript>();
        scores.firstTargetValue = 50;
        scores.secondTargetValue = 100;
        scores.thirdTargetValue = 150;

        GameObject spawner = obj("rocketSpawner");
        rockSpawner rockets = spawner.AddComponent<rockSpawner>();
        rockets.rocketPrefab = rocketPrefab;
        rockets.speedBottlePrefab = speedBottle();
        // Five spawn points, x -2 to 2 at y 10, one above each step Kim can stand on. The
        // despawner at y -8 lies below Kim.
        for (int x = -2; x <= 2; x++)
        {
            obj("spawnPoint", x: x, y: 10, tag: "spawnPoint");
        }
        GameObject despawn = obj("despawner", y: -8);
        trigger(despawn);
        despawn.AddComponent<despawner>().scoreManager = scoreManager;

        GameObject canvas = obj("mainCanvas");
        canvas.AddComponent<resetScript>();
        GameObject scoreText = obj("scoreText", canvas);
        scoreText.AddComponent<TextMeshProUGUI>();
        scoreText.AddComponent<scoreScript>()._scoreManager = scoreManager;
        // The same three Image objects are later given to the game manager both as this array and
        // as plusOneLife, plusTwoLife and plusThreeLife.
        Image[] lives = { image("lifeIcon1", canvas), image("lifeIcon2", canvas), image("lifeIcon3", canvas) };
        Button speedButton = image("superSpeedButton", canvas).gameObject.AddComponent<Button>();
        // The Button and the Image share one object, so GetComponent returns the Image that
        // image() added.
        speedButton.image = speedButton.GetComponent<Image>();
        GameObject pauseButton = image("pauseButton", canvas).gameObject;
        image("leftButton", canvas);
        image("rightButton", canvas);
        image("resetButton", canvas);

        GameObject pauseMenu = image("pauseMenuUI").gameObject;
        image("resumeButton", pauseMenu);
        // This runs after resumeButton is added, so the child is hidden too. Flush wakes only
        // objects active in the hierarchy, so nothing here gets Awake, Start or Update until the
        // menu is shown.
        pauseMenu.SetActive(false);
        pauseMenuScript pause = obj("pauseMenu").AddComponent<pauseMenuScript>();
        pause.mainGameCanvas = canvas;
        pause.pauseMenuUI = pauseMenu;
        pause.pauseGameButton = pauseButton;

        GameObject deathScreen = obj("deathScreen");
        highScoreScript yourScore = deathScreen.AddComponent<highScoreScript>();
        yourScore.highScoreDisplay = obj("yourScoreText", deathScreen).AddComponent<TextMeshProUGUI>();
        yourScore._scoreManager = scoreManager;
        highScoreTextScript highScore = deathScreen.AddComponent<highScoreTextScript>();
        highScore.highScoreText = obj("highScoreText", deathScreen).AddComponent<TextMeshProUGUI>();
        highScore.scoreManager = scoreManager;
        deathScreen.AddComponent<restartButtonScript>();
        image("restartButton", deathScreen);
        // Like the pause menu, the death screen's three scripts stay unwoken and get no updates
        // until it is set active.
        deathScreen.SetActive(false);

        shatterManagerScript shatter = obj("shatterManager").AddComponent<shatterManagerScript>();
        shatter.brokenKimPrefab = brokenKimPrefab;
        // This holds Kim's Transform itself, not a copy of its position, so reads follow Kim as it
        // moves.
        shatter.kimLocation = kim.transform;

        // The game manager object is linked both ways: lerpMove holds it here, and the
        // gameManagerScript on it holds Kim as playerObject.
        move.gameManager = obj("gameManager");
        gameManagerScript manager = move.gameManager.AddComponent<gameManagerScript>();
        manager.playerObject = kim;
        manager.mainCanvas = canvas;
        manager.mainPlayerSprite = move.baseSprite;
        manager.pauseMenuCanvas = pauseMenu;
        manager.deathMenuScreen = deathScreen;
        manager.regularScoreText = scoreText;
        manager.scoreManagerObject = scoreManager;
        manager.rocketSpawner = spawner;
        manager.despawnerObject = despawn;
        manager.kimSpawnPuff = move.spawnPuff;
        manager.extraLivesIcons = lives;
        manager.plusOneLife = lives[0];
        manager.plusTwoLife = lives[1];
        manager.plusThreeLife = lives[2];
        manager.speedButton = speedButton;
    }

    /// <summary>
    /// Each call makes a new bottle with a falling Rigidbody2D and a trigger collider, so each
    /// scene that uses one gets its own.
    /// </summary>
    static GameObject speedBottle()
    {
        GameObject bottle = sprite("speedBottle", tag: "speedBottle");
        bottle.AddComponent<Rigidbody2D>();
        trigger(bottle);
        bottle.AddComponent<speedBottleScript>();
        return bottle;
    }

    static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set first because the parent setter keeps the world position by rewriting
        // localPosition. Under kim at (0, -4) that rewrite gives local (0, 4), and the next line
        // then resets it to (0, 0). In the other order the child would stay at the world origin.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);     //a child stands at its parent
        return go;
    }

    /// <summary>
    /// There is no x parameter, so a sprite always stands at x 0 relative to its parent.
    /// </summary>
    static GameObject sprite(string name, GameObject parent = null, float y = 0, string tag = "Untagged")
    {
        GameObject go = obj(name, parent, 0, y, tag);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// An Image starts enabled, so start.screen lists it by name whenever its object is shown.
    /// </summary>
    static Image image(string name, GameObject parent = null) => obj(name, parent).AddComponent<Image>();

    /// <summary>
    /// With isTrigger set, start.touch sends OnTriggerEnter2D to both objects instead of
    /// OnCollisionEnter2D.
    /// </summary>
    static void trigger(GameObject go) => go.AddComponent<BoxCollider2D>().isTrigger = true;
}
