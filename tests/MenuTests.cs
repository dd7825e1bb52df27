/*
 * Checks menu actions by calling starGame methods through Click, as a button would, then running
 * frames so the scene change or setting shows. Tests that don't call Open begin in whatever scene
 * the Game constructor's Scenes.Start leaves open.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void PlayGame_LoadsTheNextSceneOfTheBuildList()
    {
        // From the first scene, PlayGame steps through the build list: Tut Level, then AfterTut.
        Click("PlayGame");
        Run(1);
        Assert.Equal("Tut Level", Scene);
        Click("PlayGame");
        Run(1);
        Assert.Equal("AfterTut", Scene);
    }

    [Fact]
    public void Buttons_LoadTheirScenes()
    {
        // Each pair is a button method and the scene it must load; the clicks run in order, each
        // from the scene the previous one opened.
        foreach (var (button, scene) in new[] { ("Restart", "Andy"), ("mainMenu", "start"), ("Level2", "AndyLevel2"), ("TutorialLevel", "Tut Level") })
        {
            Click(button);
            Run(1);
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void Escape_PausesAndResumes_ResumeButtonResumes()
    {
        Open("Andy");
        var panel = Find<starGame>().pauseMenuUI;
        Escape();
        Assert.True(panel.activeSelf);
        Vector2 at = Andy.transform.position;
        // Ten frames of held input while paused must leave Andy where he was.
        Hold(1, 0, 10);
        Near(at, Andy.transform.position);
        Escape();
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Escape();
        // Pausing again and pressing the button must resume just as Escape does.
        Click("ResumeButton");
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Escape();
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void SetVolume_SetsMixerAndMusic_TheNextSceneStartsWithIt()
    {
        // The value 0.3 must reach both the mixer's Volume and the music source, and survive
        // loading the next scene.
        Click("setVolume", 0.3f);
        Run(1);
        Scenes.mixer.GetFloat("Volume", out var mixed);
        Near(0.3f, mixed);
        Near(0.3f, Find<starGame>().AudioSource.volume);
        Click("PlayGame");
        Run(2);
        Near(0.3f, Find<starGame>().AudioSource.volume);
    }

    [Fact]
    public void QuitGameAndQuit_StopTheProgram()
    {
        Click("QuitGame");
        Assert.True(Engine.quit);
        // The flag is reset so the second check can't pass on the first call's result.
        Engine.quit = false;
        Click("quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EndOfLevel_ShowsTheEndPanel_TheGameStandsStill_UntilTheNextLevel()
    {
        Open("Andy");
        // Four kills empty the enemy bar and bring up the end panel.
        for (int i = 0; i < 4; i++) Find<enemyCounter>().decrementThem();
        Run(1);
        Assert.True(Find<endGame>().EndMenuUI.activeSelf);
        Vector2 at = Andy.transform.position;
        Hold(1, 0, 10);
        Near(at, Andy.transform.position);
        Click("Level2");
        Run(2);
        Hold(1, 0, 10);
        Assert.Equal("AndyLevel2", Scene);
        // Once Level2 loads, held input must move Andy again.
        Assert.True(Andy.transform.position.x > 0.5f);
    }
}
