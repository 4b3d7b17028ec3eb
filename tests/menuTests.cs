using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class menuTests
{
    [Fact]
    public void playFadesThenLoadsTheGame()
    {
        play.load("mainMenuScene");
        string printed = play.run("mainPlayButton");
        Assert.Contains("sound mutedButton1", printed);
        Assert.True(GameObject.Find("fadePanel").GetComponent<Animator>().GetBool("pressedPlay"));
        play.run("wait 1.5");
        Assert.Equal("game scene", SceneManager.GetActiveScene().name);
        Assert.NotNull(play.find<gameManagerScript>("gameManager"));
    }
}
