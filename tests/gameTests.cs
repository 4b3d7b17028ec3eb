/*
 * Drives the game scene through the play helpers and checks its rules: one-unit steps and bumpers,
 * rockets falling from spawn points, the speed bottle and super speed, ten points per passed
 * rocket, lives earned at score targets, the shatter and revive after a hit, the end of a run with
 * its high score, restart, reset and pause. Each test loads the scene afresh, feeds commands such
 * as key presses, waits and touches between named objects, then reads the printed sound and
 * vibration lines or the objects' state. Several tests first pass five rockets so that Kim holds a
 * spare life before he is hit.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class gameTests
{
    /// <summary>
    /// five passes at ten points each make 50, which the tests below expect to reach the first
    /// score target and earn a life.
    /// </summary>
    static readonly string[] fiveRocketsPass = Enumerable.Repeat("touch rocket despawner", 5).ToArray();

    /// <summary>
    /// read again on each use, since Kim's position changes as commands run.
    /// </summary>
    static float kimX => GameObject.Find("Kim").transform.position.x;

    [Fact]
    public void stepsOneUnitAndBumperSendsKimBack()
    {
        play.load("game scene");
        // pressing D plays the swoosh sound and the left dust, and a quarter second later Kim
        // stands one unit to the right, at x=1.
        string printed = play.run("D");
        Assert.Contains("sound movementSwoosh", printed);
        Assert.True(play.find<ParticleSystem>("leftDust").isPlaying);
        play.run("wait 0.25");
        Assert.Equal(1f, kimX);
        // A brings him back to 0 in the same time.
        play.run("A", "wait 0.25");
        Assert.Equal(0f, kimX);
        // a bumper touched midway through a step sends Kim back to where the step began, so x
        // stays 0.
        play.run("D", "wait 0.1", "touch Kim rightBumper", "wait 0.3");
        Assert.Equal(0f, kimX);
    }

    [Fact]
    public void rocketsDropFromSpawnPointsAndTheBottleDropsOnce()
    {
        // a fixed seed makes the random spawn choices the same on every run.
        Random.InitState(7);
        play.load("game scene");
        rockSpawner spawner = play.find<rockSpawner>("rocketSpawner");
        // the x of each spawn point, which every rocket and the bottle must share.
        float[] points = play.tagged("spawnPoint").Select(p => p.transform.position.x).ToArray();
        // after three seconds at least one rocket exists, at a spawn point's x and already
        // falling.
        play.run("wait 3");
        Assert.NotEmpty(play.tagged("rocket"));
        Assert.All(play.tagged("rocket"), r => Assert.Contains(r.transform.position.x, points));
        Assert.All(play.tagged("rocket"), r => Assert.True(r.GetComponent<Rigidbody2D>().velocity.y < 0));

        // 43 seconds in all let the interval counter reach the power-up interval, so the bottle is
        // out at a spawn point; Kim touching it hides it again.
        play.run("wait 40");
        Assert.True(spawner.intervalCounter >= spawner.powerUpInterval);
        Assert.True(spawner.speedBottlePrefab.activeSelf);
        Assert.Contains(spawner.speedBottlePrefab.transform.position.x, points);
        play.run("touch Kim speedBottle", "wait 5");
        Assert.False(spawner.speedBottlePrefab.activeSelf);
    }

    [Fact]
    public void speedBottleGivesTenSecondsOfSuperSpeed()
    {
        play.load("game scene");
        rockSpawner spawner = play.find<rockSpawner>("rocketSpawner");
        Rigidbody2D bottle = spawner.speedBottlePrefab.GetComponent<Rigidbody2D>();
        lerpMove move = play.find<lerpMove>("Kim");
        // S does nothing before a bottle is taken: no activation sound, no super speed and no
        // speed button.
        Assert.DoesNotContain("sound activateSpeedSound", play.run("S", "wait 0.1"));     //no bottle picked up yet
        Assert.False(move.superSpeedEnabled);
        Assert.True(spawner.canSpawnPowerups);
        Assert.Null(GameObject.Find("superSpeedButton"));
        // once it lands the bottle stops, with no vertical velocity and no gravity.
        play.run("wait 40", "touch speedBottle ground");
        Assert.Equal(0f, bottle.velocity.y);
        Assert.Equal(0f, bottle.gravityScale);

        // picking it up plays a sound, hides the bottle and brings up an enabled speed button.
        Assert.Contains("sound pickupSpeedSound", play.run("touch Kim speedBottle"));
        Assert.False(bottle.gameObject.activeSelf);
        Button speedButton = play.find<Button>("superSpeedButton");
        Assert.True(speedButton.enabled);

        // S activates super speed and hides the button; the next power-up is set 31 to 98 counts
        // past the current counter, so a counter of 40 gives an interval from 71 to 138.
        Assert.Contains("sound activateSpeedSound", play.run("S"));
        Assert.False(speedButton.gameObject.activeSelf);
        Assert.True(spawner.canSpawnPowerups);
        Assert.InRange(spawner.powerUpInterval, spawner.intervalCounter + 31, spawner.intervalCounter + 98);
        // with super speed the step is done 0.15 s after D.
        play.run("wait 0.1", "D", "wait 0.15");
        Assert.Equal(1f, kimX);
        // ten seconds later the lerp time is back at its standard value.
        play.run("wait 10");
        Assert.Equal(move.standardLerpTime, move.lerpTime);
    }

    [Fact]
    public void rocketsPassingScoreTenWhileScoringIsOn()
    {
        play.load("game scene");
        // each pass scores ten, so two passes show 20.
        play.run("wait 4", "touch rocket despawner", "touch rocket despawner");
        Assert.Equal("20", play.find<TextMeshProUGUI>("scoreText").text);
        // after Kim is hit, a further pass adds nothing.
        play.run("touch rocket Kim", "touch rocket despawner");
        Assert.Equal(20f, play.find<scoreManagerScript>("scoreManager").myScore);
    }

    [Fact]
    public void firstTargetScoreGivesALife()
    {
        play.load("game scene");
        scoreManagerScript scores = play.find<scoreManagerScript>("scoreManager");
        // eight seconds leave enough rockets for five passes; 50 points give a second life and
        // light its icon, and the first target moves to somewhere from 155 to 174.
        play.run("wait 8");
        play.run(fiveRocketsPass);
        Assert.Equal(2, play.find<gameManagerScript>("gameManager").livesLeft);
        Assert.True(play.find<Image>("lifeIcon1").enabled);
        Assert.InRange(scores.firstTargetValue, 155, 174);

        //100 and 150 give two more, then the moved first target one more
        play.run("wait 10");
        // thirteen more passes raise the score from 50 to 180, past the moved target whatever its
        // value, so at least five lives.
        play.run(Enumerable.Repeat("touch rocket despawner", 13).ToArray());
        Assert.True(play.find<gameManagerScript>("gameManager").livesLeft >= 5);
    }

    [Fact]
    public void hitShattersKimAndARevivePutsHimBack()
    {
        // the five passes give Kim a spare life, so the hit below shatters him instead of ending
        // the run.
        play.load("game scene");
        play.run("wait 8");
        play.run(fiveRocketsPass);
        play.run("D", "wait 0.5");
        GameObject kim = GameObject.Find("Kim");
        Image lifeIcon = play.find<Image>("lifeIcon1");

        // the hit plays the shatter sound and vibrates twice for 10 ms; splitting the text on the
        // vibrate line gives one more piece than there are matches, so three pieces mean two.
        string printed = play.run("touch rocket Kim", "wait 0.2");
        Assert.Contains("sound hitShatterSound", printed);
        Assert.Equal(2, printed.Split("vibrate 10 ms").Length - 1);
        Assert.Equal(1, play.find<gameManagerScript>("gameManager").livesLeft);
        Assert.False(lifeIcon.enabled);
        // three body parts fly sideways and Kim's collider is off, while the broken body hangs
        // under him.
        Assert.Equal(3, play.tagged("kimBodyPart").Length);
        Assert.All(play.tagged("kimBodyPart"), part => Assert.NotEqual(0f, part.GetComponent<Rigidbody2D>().velocity.x));
        Assert.False(kim.GetComponent<BoxCollider2D>().enabled);
        GameObject brokenKim = GameObject.Find("brokenKim");
        Assert.Same(kim.transform, brokenKim.transform.parent);
        // a pass while Kim is broken leaves the score at 50, and 0.4 s later the broken body is
        // destroyed; Unity's == reports a destroyed object as null, which Assert.Null would not.
        play.run("touch rocket despawner", "wait 0.4");
        Assert.True(brokenKim == null);
        Assert.Equal(50f, play.find<scoreManagerScript>("scoreManager").myScore);

        // another 1.5 s later Kim is back at (0, -4, 0) with his collider, sprite and spawn puff,
        // and rockets spawn again.
        play.run("wait 1.5");
        Assert.Equal(new Vector3(0, -4, 0), kim.transform.position);
        Assert.True(kim.GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(GameObject.Find("baseSprite"));
        Assert.True(play.find<ParticleSystem>("spawnPuff").isPlaying);
        Assert.True(play.find<rockSpawner>("rocketSpawner").isSpawning);
    }

    [Fact]
    public void lastLifeEndsTheRunAndKeepsTheHighScore()
    {
        // the high score starts at 0, so the first run's 30 becomes the new high score.
        PlayerPrefs.SetFloat("highScore", 0);
        play.load("game scene");
        // three passes then a hit on the only life end the run: the end screen shows 30 and 30,
        // the main canvas goes, spawning stops and 30 is saved.
        play.run("wait 5", "touch rocket despawner", "touch rocket despawner", "touch rocket despawner", "touch rocket Kim", "wait 0.1");
        Assert.StartsWith("game scene | \"your score: 30\" \"high score: 30\" | restartButton |", start.screen());
        Assert.Null(GameObject.Find("mainCanvas"));
        Assert.False(play.find<rockSpawner>("rocketSpawner").isSpawning);
        Assert.Equal(30f, PlayerPrefs.GetFloat("highScore", 0));

        play.load("game scene");
        // a lower second score of 10 leaves the saved high score at 30.
        play.run("wait 3", "touch rocket despawner", "touch rocket Kim", "wait 0.1");
        Assert.StartsWith("game scene | \"your score: 10\" \"high score: 30\"", start.screen());

        //two rockets reach Kim in one physics step on the last life
        play.load("game scene");
        play.run("wait 4");
        // both collisions are sent straight to Kim before any time passes, so they arrive
        // together; the end screen still shows the score of 0.
        foreach (GameObject rocket in play.tagged("rocket").Take(2))
        {
            GameObject.Find("Kim").SendMessage("OnCollisionEnter2D", new Collision2D { collider = rocket.GetComponent<Collider2D>() });
        }
        play.run("wait 0.1");
        Assert.StartsWith("game scene | \"your score: 0\"", start.screen());
    }

    [Fact]
    public void restartAndResetGiveAFreshGame()
    {
        play.load("game scene");
        play.run("wait 3", "touch rocket despawner", "touch rocket Kim", "wait 0.1");
        // the restart button plays the button sound and gives a fresh game with a score of 0 and
        // one life.
        Assert.Contains("sound mutedButton1", play.run("restartButton", "wait 0.1"));
        Assert.StartsWith("game scene | \"0\" | pauseButton", start.screen());
        Assert.Equal(1, play.find<gameManagerScript>("gameManager").livesLeft);

        // reset in the middle of a run, after a pass, also brings the score to 0 and lives to 1.
        play.run("wait 3", "touch rocket despawner", "resetButton", "wait 0.1");
        Assert.Equal(0f, play.find<scoreManagerScript>("scoreManager").myScore);
        Assert.Equal(1, play.find<gameManagerScript>("gameManager").livesLeft);
    }

    [Fact]
    public void pauseStopsGameTimeUntilResume()
    {
        play.load("game scene");
        // a second press on pause does not resume: time stays stopped, D moves nothing and only
        // the pause menu shows.
        play.run("pauseButton", "D", "wait 0.5", "pauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, kimX);
        Assert.StartsWith("game scene |  | pauseMenuUI resumeButton |", start.screen());
        // the resume button starts time again and brings the main canvas back.
        play.run("resumeButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("pauseMenuUI"));
        Assert.NotNull(GameObject.Find("mainCanvas"));
    }
}
