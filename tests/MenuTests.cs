/*
 * Tests the pause, level loading, level select, icon, score display, quit, sound and scroll
 * scripts. Each test either starts a level and adds the script to its HUD, or clears the engine to
 * a menu scene and builds only the objects the script needs, setting its fields through
 * Level.Add's name and value pairs. Shown turns active flags into a string of 1s and 0s so a whole
 * row is checked at once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 8 to 15, each started where a button or key calls it.</summary>
public class MenuTests : GameTest
{
    static string Scene => SceneManager.GetActiveScene().name;
    static string Shown(GameObject[] objects) => string.Concat(objects.Select(o => o.activeSelf ? "1" : "0"));

    [Fact]
    public void EscapePausesAndPauseFreezesTheGame()
    {
        var level = Started();
        var pause = level.hud.AddComponent<PauseScript>();
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(level.pausePanel.activeSelf);

        // Pause(0) freezes the game, so the cat's height is unchanged after 0.5 s; Pause(1) lets
        // it fall again.
        pause.Pause(0);
        float y = level.cat.transform.position.y;
        Engine.Run(0.5f);
        Assert.Equal(y, level.cat.transform.position.y);
        pause.Pause(1);
        Engine.Run(0.1f);
        Assert.True(level.cat.transform.position.y < y);

        // "this" reloads the active scene, not a scene by that name.
        pause.LoadLevel("this");
        Assert.Equal("lv1", Scene);
        pause.LoadLevel("MainMenu");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void EscapeOpensNoPausePanelWhileAResultPanelShows()
    {
        var level = Started();
        // Each result panel is shown alone, blocks the pause panel, and is hidden again before the
        // next one is tried.
        foreach (var panel in new[] { level.wonPanel, level.losePanel, level.loseAdsPanel })
        {
            panel.SetActive(true);
            Input.Press(KeyCode.Escape);
            Engine.Frame();
            Assert.False(level.pausePanel.activeSelf);
            panel.SetActive(false);
        }
    }

    [Fact]
    public void LevelLoaderTurnsLastThisAndNextIntoScenes()
    {
        var level = Started();
        var loader = level.hud.AddComponent<LevelLoader>();
        // With no saved "last" the scene stays lv1; once "last" holds lv5, that scene loads.
        loader.LoadLevel("last");
        Assert.Equal("lv1", Scene);
        PlayerPrefs.SetString("last", "lv5");
        loader.LoadLevel("last");
        Assert.Equal("lv5", Scene);
        loader.LoadLevel("this");
        Assert.Equal("lv1", Scene);
        // "next" loads lv2 and plays a Unity video ad; offline, a second "next" plays none.
        loader.LoadLevel("next");
        Assert.Equal("lv2", Scene);
        Assert.Contains("Unity ad plays: video", Printed);
        Application.internetReachability = NetworkReachability.NotReachable;
        loader.LoadLevel("next");
        Assert.Equal(1, Count("Unity ad plays"));

        // Escape in Settings goes back to MainMenu, but in a level it leaves the scene unchanged.
        loader.LoadLevel("Settings");
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("MainMenu", Scene);
        loader.LoadLevel("lv1");
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("lv1", Scene);
    }

    [Fact]
    public void PlayContinuesAtTheOpenLevel()
    {
        Engine.Clear("MainMenu");
        var loader = Level.Make("Menu").AddComponent<LevelLoader>();
        // Play opens the scene for the saved LevelOpen, 20 giving "4" and 19 giving "3", without
        // changing LevelOpen; NextLevel then sets it to 0.
        PlayerPrefs.SetInt("LevelOpen", 20);
        loader.Play();
        Assert.Equal("4", Scene);
        Assert.Equal(20, PlayerPrefs.GetInt("LevelOpen"));
        PlayerPrefs.SetInt("LevelOpen", 19);
        loader.Play();
        Assert.Equal("3", Scene);
        loader.NextLevel();
        Assert.Equal(0, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void ASelectedLevelOpensItsSceneAndShowsOnlyThatLevel()
    {
        Engine.Clear("Levels");
        var select = Level.Make("Levels").AddComponent<LevelLockandUnlock>();
        select.LevelSelected(23);
        Assert.Equal("4", Scene);
        Assert.Equal(23, PlayerPrefs.GetInt("LevelOpen"));

        var levels = Enumerable.Range(0, 5).Select(i => Level.Make("Level " + i)).ToArray();
        var winText = Level.Label("WinText", null);
        // For LevelOpen 23 the screen shows only the fourth of five level objects, titles it LEVEL
        // 24, and saves the scene name.
        var screen = Level.Add<LevelOpen>(Level.Make("Screen"), ("Levels", levels), ("WinText", winText));
        Engine.Frame();
        Assert.Equal("00010", Shown(levels));
        Assert.Equal("LEVEL 24 COMPLETE", winText.text);
        Assert.Equal("4", PlayerPrefs.GetString("SaveLevelName"));

        // Retry lowers LevelOpen by one, from 23 to 22.
        screen.Retry();
        Assert.Equal(22, PlayerPrefs.GetInt("LevelOpen"));
        select.LevelSelected(2);
        Assert.Equal("3", Scene);
        screen.NextLevel();
        Assert.Equal("3", Scene);
        Assert.Equal("00100", Shown(levels));
    }

    [Fact]
    public void EachLevelIconShowsItsOwnSavedStars()
    {
        Engine.Clear("Levels");
        Level.Sound();
        var icons = new LevelIco[4];
        var parts = new GameObject[4][];
        // The field order fixes the string positions below: info, lock, then a light and dark pair
        // for each star; Light parts start inactive.
        var fields = new[] { "infoObj", "lockObj", "star1Light", "star1Dark", "star2Light", "star2Dark", "star3Light", "star3Dark" };
        for (int id = 1; id <= 4; id++)
        {
            if (id > 1) PlayerPrefs.SetInt("SetStar" + id, id);
            var icon = Level.Make("Icon " + id);
            parts[id - 1] = fields.Select(f => Level.Make(f, icon, !f.Contains("Light"))).ToArray();
            icons[id - 1] = Level.Add<LevelIco>(icon, fields.Select((f, i) => (f, (object)parts[id - 1][i])).Append(("id", id)).ToArray());
        }
        Engine.Frame();
        // A saved value n lights n − 1 stars, so icon 3 shows two; icon 1 has nothing saved and
        // shows its lock instead of its info.
        Assert.Equal(new[] { "01010101", "10100101", "10101001", "10101010" }, parts.Select(Shown));

        icons[0].PlaySound();
        Assert.Contains("button plays once", Printed);
    }

    [Fact]
    public void TheMenuShowsTotalScoreAndTheOpenLevel()
    {
        Engine.Clear("MainMenu");
        PlayerPrefs.SetInt("totalScore", 120);
        PlayerPrefs.SetInt("LevelOpen", 2);
        Text total = Level.Label("Total", null), current = Level.Label("Level", null);
        Level.Add<DataDisplay>(Level.Make("Menu"), ("totalScore", total), ("currentLevel", current));
        Engine.Frame();
        Assert.Equal("120", total.text);
        // LevelOpen 2 is shown as LEVEL 3.
        Assert.Equal("LEVEL 3", current.text);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelAndTheStoreLinksOpen()
    {
        Engine.Clear("MainMenu");
        Application.identifier = "com.example.cat";
        var panel = Level.Make("QuitPanel", null, false);
        var quit = Level.Add<ApplicationQuit>(Level.Make("Menu"), ("QuitPanel", panel));
        Engine.Frame();
        Assert.False(panel.activeSelf);
        Input.Press(KeyCode.Escape);
        Engine.Frame();
        Assert.True(panel.activeSelf);
        quit.UnQuit();
        Assert.False(panel.activeSelf);
        quit.Quit();
        Assert.Contains("The app quits", Printed);

        // Both the quit and the pause scripts open the developer page and the store page built
        // from Application.identifier, so each link is printed twice.
        var pause = Level.Make("Pause").AddComponent<PauseScript>();
        quit.MoreGame();
        quit.Rateus();
        pause.MoreGame();
        pause.Rateus();
        Assert.Equal(2, Count("Opens https://play.google.com/store/apps/developer?id="));
        Assert.Equal(2, Count("Opens https://play.google.com/store/apps/details?id=com.example.cat"));
    }

    [Fact]
    public void MusicAndEffectsFollowTheirSettings()
    {
        Engine.Clear("MainMenu");
        PlayerPrefs.SetInt("music", 0);
        Level.Sound();
        Engine.Frame();
        Assert.DoesNotContain("music plays", Printed);

        Engine.Clear("MainMenu");
        var sound = Level.Sound();
        Engine.Frame();
        Assert.Contains("music plays", Printed);
        sound.PlaySound("jump");
        Assert.Contains("jump plays once", Printed);
        // An unknown sound name prints nothing, so the log length must not change.
        int length = Printed.Length;
        sound.PlaySound("nothing");
        Assert.Equal(length, Printed.Length);

        // PlaySound("music") reads the setting on each call: 0 stops the music and 1 plays it
        // again.
        PlayerPrefs.SetInt("music", 0);
        sound.PlaySound("music");
        Assert.Contains("music stops", Printed);
        PlayerPrefs.SetInt("music", 1);
        // Sound 0 silences effects such as star, while music follows only its own setting.
        PlayerPrefs.SetInt("sound", 0);
        sound.PlaySound("star");
        sound.PlaySound("music");
        Assert.DoesNotContain("star plays", Printed);
        Assert.Equal(2, Count("music plays"));
    }

    [Fact]
    public void TheLevelListScrollsWithTheSlider()
    {
        Engine.Clear("Levels");
        var list = Level.Make("List");
        Scrollbar bar = list.AddComponent<Scrollbar>();
        ScrollRect content = list.AddComponent<ScrollRect>();
        Slider slider = list.AddComponent<Slider>();
        Level.Add<ScrollBar>(list, ("sb", bar));
        Level.Add<ScrollFix>(list, ("content", content), ("slider", slider));
        bar.size = 0.5f;
        // ScrollBar holds the bar at value 1 and size 0 every frame, even after the size is set
        // again.
        Engine.Frame();
        Assert.Equal(1, bar.value);
        Assert.Equal(0, bar.size);

        bar.size = 0.4f;
        // ScrollFix copies the slider's normalized value into the content's vertical position.
        slider.normalizedValue = 0.3f;
        Engine.Frame();
        Assert.Equal(0, bar.size);
        Assert.Equal(0.3f, content.verticalNormalizedPosition);
    }
}
