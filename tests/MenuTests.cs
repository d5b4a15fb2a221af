// Boot, the main menu's dialogue, the level map, starting a level, music and sound, the player's name, the shop.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the game afresh through the shared game helpers and drives it with scripted
/// commands. Assertions read the text that game.Show() returns, one "kind name: value" line per
/// shown element, or the line "scene N name" at its start.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Only whole lines count, after trimming, so "image Button: openLevel" is not matched by a
    /// longer line that contains it; two open level buttons give 2.
    /// </summary>
    static int Count(string shown, string line) => shown.Split('\n').Count(l => l.Trim() == line);

    /// <summary>
    /// A level on the map is open when its button takes clicks, looked up by the button's object
    /// name, such as "level2".
    /// </summary>
    static bool Open(string level) => game.Get<Button>(level).interactable;

    [Fact]
    public void BootPassesThePreloaderToTheMainMenu()
    {
        game.Boot();
        Assert.StartsWith("scene 0 prepreloader", game.Show());
        // The scene steps are timed: after 0.1 seconds the preloader is up and has already set
        // firstStart to 1, and after 0.5 seconds more the main menu is shown.
        game.Do("wait 0.1");
        Assert.StartsWith("scene 1 preloader", game.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("firstStart"));
        game.Do("wait 0.5");
        Assert.StartsWith("scene 2 mainMenu", game.Show());
        // The menu arrives under a fade that is still more than half opaque, and within a further
        // second the fade object is gone.
        Assert.True(game.Get<Image>("fadeSprite").color.a > 0.5f);
        game.Do("wait 1");
        Assert.Null(GameObject.Find("fadeSprite"));
        // On a first start only the first set of props is present.
        Assert.NotNull(GameObject.Find("props0"));
        Assert.Null(GameObject.Find("props1"));
        game.Do("click Play");
        // Play places the level map at a local y of -800.
        Assert.Equal(-800, game.Get<mapAlign>("levelSelect").map.localPosition.y);
    }

    [Fact]
    public void DialogueTypesFourLinesWaitingForMoorey()
    {
        game.Start();
        game.Do("click Moorey", "wait 10");
        Assert.Equal("~~~~~~~~~~~~ <3", game.Text("Angelatext"));
        Assert.Equal("~~~~~~~~~~~~~~~ :D", game.Text("Savvatext"));
        game.Do("wait 10");
        Assert.Equal("~~~~~~~~~~~~ <3", game.Text("Angelatext"));
        // Waiting alone does not move the dialogue on, as the extra 10 seconds above show; only
        // the animation event "moorey" on Moorey brings the second pair of lines.
        game.Do("event Moorey moorey", "wait 10");
        Assert.Equal("~~~~~~ >_<", game.Text("Angelatext"));
        Assert.Equal("~~~~~~~~~~~~~~~ D:<", game.Text("Savvatext"));
    }

    // A first start opens level 1 only; once it is won, a new run opens level 2 and shows level 1's stars.
    [Fact]
    public void MapOpensSavedLevelsWithTheirStars()
    {
        game.Start();
        game.Do("click Play");
        Assert.True(Open("level1"));
        Assert.False(Open("level2"));
        Assert.Equal(1, Count(game.Show(), "image Button: openLevel"));
        // Skipping level 1 from the pause menu wins it and saves the progress that the restarted
        // run then reads back.
        game.Do("click level1", "wait 10", "click PauseButton", "click skip", "wait 8");
        game.Restart();
        game.Do("click Play");
        Assert.True(Open("level1"));
        Assert.True(Open("level2"));
        Assert.False(Open("level3"));
        var map = game.Show();
        Assert.Equal(1, Count(map, "image Button: completedLevel"));
        Assert.Equal(1, Count(map, "image Button: openLevel"));
        // Each of the three star images appears exactly once on the map, for level 1's saved
        // rating.
        foreach (var star in new[] { "star1", "star2", "star3" }) Assert.Equal(1, Count(map, "image " + star + ": star"));
    }

    // Level 34 has every kind of cell: seaweed, starfish, hogfish, ice and a palette fish.
    [Fact]
    public void LevelStartsFromTheMapWithItsGoalsAndBoard()
    {
        game.Start(34);
        game.Do("click Play", "click level34");
        // Clicking a level first shows the level panel's fade panel and fires its fadeIn trigger;
        // the level scene loads during the 6-second wait.
        var fade = game.Get<levelPanel>("levelSelect").fadePanel;
        Assert.True(fade.activeSelf);
        Assert.Contains("fadeIn", fade.GetComponent<Animator>().triggers);
        game.Do("wait 6");
        var shown = game.Show();
        Assert.StartsWith("scene 3 level", shown);
        Assert.True(game.Get<AudioSource>("BGM").isPlaying);
        // Just after loading, every cell of the 6 by 7 board is still empty; the fish arrive
        // during the next 3 seconds.
        for (int y = 0; y < 7; y++) Assert.Contains("row " + y + ": " + string.Join(" | ", Enumerable.Repeat("empty", 6)), shown);
        foreach (var line in new[] { "image goal0: goal8", "text goal0Left: 10", "image goal1: goal13", "text goal1Left: 1", "text moves: 25" })
            Assert.Equal(1, Count(shown, line));
        game.Do("wait 3");
        var cells = game.Grid.GetComponent<levelArrays>().levelArray;
        for (int x = 0; x < 6; x++)
            for (int y = 0; y < 7; y++)
            {
                var b = game.Cell(x, y);
                // levelArray is indexed [level, x, y]. Codes map to kinds as 200 seaweed, 300
                // starfish, 400-499 hogfish, 50-60 ice, and 500 or more a palette fish whose ID is
                // the code minus 500 (502 gives ID 2). Each check compares both ways, so a kind
                // without its code also fails.
                int code = cells[34, x, y];
                Assert.Equal(code == 200, b.ID == 200);
                Assert.Equal(code == 300, b.isStarfish);
                Assert.Equal(code >= 400 && code < 500, b.isHogfish);
                Assert.Equal(code >= 50 && code <= 60, b.isIcecube);
                Assert.Equal(code >= 500, b.isUnique);
                if (code >= 500) Assert.Equal(code - 500, b.ID);
            }

        // Level 61's top row: seaweed at both ends, its two ice cubes between.
        game.Level(61);
        Assert.Equal(new[] { true, true, false, false, true, true }, Enumerable.Range(0, 6).Select(x => game.Cell(x, 0).ID == 200));
        Assert.True(game.Cell(2, 0).isIcecube && game.Cell(3, 0).isIcecube);
    }

    [Fact]
    public void MuteTogglesTheMusic()
    {
        game.Start();
        var music = game.Get<AudioSource>("BGM");
        // Each click on Mute flips the BGM source's mute flag and swaps the button image between
        // muteOn and muteOff.
        game.Do("click Mute");
        Assert.True(music.mute);
        Assert.Contains("image Mute: muteOn", game.Show());
        game.Do("click Mute");
        Assert.False(music.mute);
        Assert.Contains("image Mute: muteOff", game.Show());
    }

    // The music slider sets the BGM source's volume; the sound slider sets the listener's.
    [Fact]
    public void SlidersSetMusicAndSoundVolume()
    {
        game.Start();
        game.Do("slider musicSlider 0.3", "slider sfxSlider 0.6");
        Assert.Equal(0.3f, game.Get<AudioSource>("BGM").volume);
        // The music volume is also held in the static settingsPanel.musicVolume.
        Assert.Equal(0.3f, settingsPanel.musicVolume);
        Assert.Equal(0.6f, AudioListener.volume);
    }

    // A name typed once with no saved data is shown again on the next start; an emptied field gets the placeholder.
    [Fact]
    public void TypedNameIsSavedAndShownOnTheNextStart()
    {
        game.Start();
        game.Do("type nameField Ann");
        // Restart keeps saved data, so the name must already be saved by typing alone.
        game.Restart();
        Assert.Contains("field nameField: Ann", game.Show());
        game.Do("type nameField");
        game.Restart();
        Assert.Contains("field nameField: Tap here :-)", game.Show());
    }

    [Fact]
    public void ShopSwitchesTabsAndClosesByButtonOrEscape()
    {
        game.Start();
        // Opening the shop removes the main menu object and shows tab 0's content first.
        game.Do("click Shop", "wait 1");
        Assert.Null(GameObject.Find("mainMenu"));
        Assert.Contains("text tabContent0: tab 0", game.Show());
        game.Do("click tab2", "wait 1");
        var shown = game.Show();
        Assert.Contains("text tabContent2: tab 2", shown);
        Assert.DoesNotContain("tabContent0", shown);
        // The highlight moves onto the chosen tab toggle's position.
        Assert.Equal(game.Get<Toggle>("tab2").transform.position, game.Get<Transform>("highlight").position);
        game.Do("click closeShop");
        Assert.NotNull(GameObject.Find("mainMenu"));
        Assert.Null(GameObject.Find("shop"));
        // Escape closes the shop just as closeShop does, and the main menu comes back.
        game.Do("click Shop", "key Escape");
        Assert.NotNull(GameObject.Find("mainMenu"));
        Assert.Null(GameObject.Find("shop"));
    }
}
