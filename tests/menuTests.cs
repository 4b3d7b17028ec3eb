/*
 * Checks the main menu and the two tutorial scenes: the play button's fade into the game, the
 * buttons that load other scenes, reset the high score or open a page, the demo character's steps,
 * background rockets taken from a pool, the slow first tutorial, the bottle loop of the second,
 * the camera size and the title animation. Scene changes are read from the active scene's name
 * after a short wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class menuTests
{
    /// <summary>
    /// the active scene's name, read again each time it is used.
    /// </summary>
    static string scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void playFadesThenLoadsTheGame()
    {
        play.load("mainMenuScene");
        // pressing play plays the button sound and sets the fade's pressedPlay flag; the game
        // scene is active 1.5 s later.
        Assert.Contains("sound mutedButton1", play.run("mainPlayButton"));
        Assert.True(play.find<Animator>("fadePanel").GetBool("pressedPlay"));
        play.run("wait 1.5");
        Assert.Equal("game scene", scene);
        Assert.NotNull(play.find<gameManagerScript>("gameManager"));
    }

    [Fact]
    public void tutorialButtonLoadsTutorialOne()
    {
        play.load("mainMenuScene");
        play.run("tutorialLoaderButton", "wait 0.1");
        Assert.Equal("tutorialScene1", scene);
    }

    [Fact]
    public void resetHighScoreAndInstagramButtons()
    {
        PlayerPrefs.SetFloat("highScore", 40);
        play.load("mainMenuScene");
        // the high score saved as 40 is reset to 0, and the social button opens its page.
        play.run("resetHighScoreButton");
        Assert.Equal(0f, PlayerPrefs.GetFloat("highScore", 0));
        play.run("instagramSocialButton");
        Assert.Equal("https://www.instagram.com/beldevel/", Application.openedURL);
    }

    [Fact]
    public void demoKimStepsWithinOneUnitOfHisPlace()
    {
        play.load("mainMenuScene");
        demolerpMove demo = play.find<demolerpMove>("demoKim");
        float last = demo.transform.position.x;
        bool sawRunning = false;
        // 600 waits of 0.0167 s cover about ten seconds at sixty frames a second; the demo never
        // leaves -1..1, whenever it stands still between frames its x is whole and the standing
        // sprite shows, and at least once a running sprite shows without it.
        for (int frame = 0; frame < 600; frame++)
        {
            play.run("wait 0.0167");
            float x = demo.transform.position.x;
            Assert.InRange(x, -1f, 1f);
            if (x == last)
            {
                Assert.Equal(Mathf.Round(x), x);
                Assert.True(demo.mainSprite.activeSelf);
            }
            sawRunning |= (demo.movingLeftSprite.activeSelf || demo.movingRightSprite.activeSelf) && !demo.mainSprite.activeSelf;
            last = x;
        }
        Assert.True(sawRunning);
    }

    [Fact]
    public void backgroundRocketsRiseFromTheirPointsAndGoBackToThePool()
    {
        play.load("mainMenuScene");
        // rockets rise from the x of a background spawn point; a despawned one is hidden, and the
        // same object shows again within three seconds.
        float[] points = play.tagged("bgSpawnpoint").Select(p => p.transform.position.x).ToArray();
        play.run("wait 2");
        GameObject[] rockets = play.tagged("bgRocket");
        Assert.NotEmpty(rockets);
        Assert.All(rockets, r => Assert.Contains(r.transform.position.x, points));
        Assert.All(rockets, r => Assert.True(r.GetComponent<Rigidbody2D>().velocity.y > 0));
        play.run("touch bgRocket despawner");
        Assert.False(rockets[0].activeSelf);
        play.run("wait 3");
        Assert.True(rockets[0].activeSelf);
    }

    [Fact]
    public void tutorialOneRunsSlowUntilItIsLeft()
    {
        play.load("tutorialScene1");
        // the first tutorial starts at a tenth of normal speed, and leaving by either button
        // brings time back to 1.
        Assert.Equal(0.1f, Time.timeScale);
        play.run("nextTutorialButton", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("tutorialScene2", scene);
        play.load("tutorialScene1");
        play.run("returnHomeButton", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("mainMenuScene", scene);
    }

    [Fact]
    public void tutorialTwoPutsTheBottleBackEveryFourSeconds()
    {
        play.load("tutorialScene2");
        Transform spawner = GameObject.Find("bottleSpawner").transform;
        Rigidbody2D bottle = play.find<Rigidbody2D>("speedBottle");
        // the bottle starts at the spawner, at most 0.1 below it; three seconds after it lands it
        // is back there, at most one unit to the left, with a gravity scale of 0.5.
        Assert.Equal(spawner.position.x, bottle.transform.position.x);
        Assert.InRange(bottle.transform.position.y, spawner.position.y - 0.1f, spawner.position.y);
        play.run("wait 1", "touch speedBottle ground", "wait 3");
        Assert.InRange(bottle.transform.position.x, spawner.position.x - 1, spawner.position.x);
        Assert.InRange(bottle.transform.position.y, spawner.position.y - 0.1f, spawner.position.y);
        Assert.Equal(0.5f, bottle.gravityScale);

        // both the home and the next buttons of the second tutorial lead to the main menu.
        play.run("homeButton", "wait 0.1");
        Assert.Equal("mainMenuScene", scene);
        play.load("tutorialScene2");
        play.run("nextButton", "wait 0.1");
        Assert.Equal("mainMenuScene", scene);
    }

    [Fact]
    public void cameraSizeStaysAcrossSceneLoads()
    {
        play.load("mainMenuScene");
        // the camera's orthographic size is 80 in both scenes.
        Assert.Equal(80f, play.find<Camera>("camera").orthographicSize);
        play.load("tutorialScene2");
        Assert.Equal(80f, play.find<Camera>("camera").orthographicSize);
    }

    [Fact]
    public void titleRisesAndSpaceStartsItAgain()
    {
        play.load("mainMenuScene");
        Transform title = GameObject.Find("title").transform;
        // after a second the title has risen to 13; Space puts it back between 3 and 3.2, and a
        // second later it is at 13 again.
        play.run("wait 1");
        Assert.Equal(13f, title.position.y);
        play.run("Space");
        Assert.InRange(title.position.y, 3f, 3.2f);
        play.run("wait 1");
        Assert.Equal(13f, title.position.y);
    }
}
