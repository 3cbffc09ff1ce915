/*
 * Tests scene loading, the camera follow, character selection and its persistent managers, wave
 * recycling, the spring, the terrain sprite, the game-over panel and a key that clears saved data.
 * Time is advanced with Host.Frame, and triggers are fired by sending OnTriggerEnter2D messages
 * directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void TheLoadingBarFillsOverThreeSecondsThenMainLoads()
    {
        // Six frames of 0.25 s make 1.5 s, which half fills the bar, so it is full at 3 s; by 3.5
        // s Main has replaced Loading.
        Scenes.Load(api.Url);
        var bar = Get<Image>("bar");
        for (int i = 0; i < 6; i++)
            Host.Frame(0.25f);
        Assert.Equal(0.5f, bar.fillAmount, 3);
        Assert.Equal("Loading", Scenes.loaded);
        for (int i = 0; i < 8; i++)
            Host.Frame(0.25f);
        Assert.Equal("Main", Scenes.loaded);
        Assert.Null(GameObject.Find("bar"));
    }

    [Fact]
    public void TheCameraClimbsOnlyWhileThePlayerIsOverHalfAUnitAboveItsFirstOffset()
    {
        var camera = GameObject.Find("Camera").transform;
        // The player at y 1 is more than 0.5 above the camera, so one 0.25 s frame raises the
        // camera to 0.02.
        GameObject.Find("Player").transform.position = new Vector3(0, 1, 0);
        Host.Frame(0.25f);
        Assert.Equal(0.02f, camera.position.y, 4);
        // At 0.6 the player is only 0.4 above, so the camera stays put.
        camera.position = new Vector3(0, 0.6f, 0);
        Host.Frame(0.25f);
        Assert.Equal(0.6f, camera.position.y, 4);
    }

    [Fact]
    public void CharacterSelectWrapsTheIndexAndItsManagersOutliveASceneLoad()
    {
        var manager = CharacterManager.Instance;
        var premium = PremiumFeaturesManager.Instance;
        // Index -1 wraps to the last of the three characters, hero3 at index 2.
        Get<SelectCharacter>("Character").index = -1;
        Host.Frame(0.25f);
        Host.Frame(0.25f);
        Assert.Equal("hero3", Get<SpriteRenderer>("Character").sprite.name);
        Assert.Equal(("hero3", 2), (manager.character.name, manager.index));

        // After Main is reloaded, the same manager instances remain and no duplicates are created.
        SceneManager.LoadScene("Main");
        Host.Frame(0.25f);
        Assert.Same(manager, CharacterManager.Instance);
        Assert.Same(premium, PremiumFeaturesManager.Instance);
        Assert.Single(Object.FindObjectsOfType<CharacterManager>());
        Assert.Single(Object.FindObjectsOfType<PremiumFeaturesManager>());
        Assert.Equal("hero3", Get<SpriteRenderer>("Character").sprite.name);
    }

    [Fact]
    public void AWaveThatDropsOutIsReplacedAboveTheLastWave()
    {
        var spawner = Get<SpawnCubes>("Spawner");
        var destroyer = GameObject.Find("Destroyer");
        // The Destroyer leaves the Player alone. Wave1 is destroyed, and a clone placed at y 10 is
        // appended after the last wave.
        destroyer.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>());
        destroyer.SendMessage("OnTriggerEnter2D", GameObject.Find("Wave1").GetComponent<Collider2D>());
        Assert.Null(GameObject.Find("Wave1"));
        Assert.NotNull(GameObject.Find("Player"));
        Assert.Equal(new[] { "Wave2", "Wave(Clone)" }, spawner.myWaves.Select(w => w.name));
        Assert.Equal(10, spawner.myWaves[1].transform.position.y);
    }

    [Fact]
    public void TheSpringIsStampedOnByThePlayerOnly()
    {
        var spring = GameObject.Find("Spring");
        // A wave's collider does not trigger the spring.
        spring.SendMessage("OnTriggerEnter2D", GameObject.Find("Wave1").GetComponent<Collider2D>());
        Assert.DoesNotContain("StampedOn", Printed());
        spring.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<Collider2D>());
        Assert.Contains("SpringSprite animator: StampedOn", Printed());
    }

    [Fact]
    public void TheTerrainChangesToItsSecondSprite()
    {
        Get<TheTerrian>("Terrain").ChangeColor();
        Assert.Equal("terrain2", Get<SpriteRenderer>("Terrain").sprite.name);
    }

    [Fact]
    public void TheGameOverPanelShowsTheFirstTwoTimesOnly()
    {
        var gameOver = Get<MyScriptsUpdate>("GameOver");
        // The panel is hidden before each call; only the first two calls show it.
        for (int i = 0; i < 3; i++)
        {
            gameOver.gameoverUI.SetActive(false);
            gameOver.MyGameOver();
            Assert.Equal(i < 2, gameOver.gameoverUI.activeSelf);
        }
    }

    [Fact]
    public void HoldingKeyOneClearsPlayerPrefs()
    {
        PlayerPrefs.SetInt("coins", 5);
        Host.Frame(0.25f);
        Assert.True(PlayerPrefs.HasKey("coins"));
        // Holding Alpha1 during a frame deletes every saved key.
        Host.Frame(0.25f, KeyCode.Alpha1);
        Assert.False(PlayerPrefs.HasKey("coins"));
    }
}
