using System.Collections.Generic;
using Alverix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Utils;
using Xunit;

public class MenuTests : GameTest
{
    static MainMenuButton LevelButton(int gameboard, ParentalLock parentalLock = null, bool locked = false)
    {
        GameObject button = Obj("Level " + gameboard, 0, 0, Obj("Levels", 0, 0, Obj("Menu")));
        Box(button);
        return Host.Add<MainMenuButton>(button, "gameboard", gameboard, "parentalLock", parentalLock, "locked", locked);
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Theory]
    [InlineData(3, "GameboardThree")]
    [InlineData(42, "GameboardOne")]
    public void TappingAnOpenLevelButtonFadesAndLoadsItsGameboard(int gameboard, string scene)
    {
        StartGame(() => LevelButton(gameboard));
        Tap(0, 0);
        Host.Run(0.5f);
        Assert.Equal("MainMenu", Scene());
        Host.Run(0.6f);
        Assert.Equal(scene, Scene());
        Assert.Equal(gameboard, PlayerPrefs.GetInt("selectedLvl"));
        Assert.Equal(gameboard, GameboardStatus.currentGameboard);
        Image overlay = Object.FindObjectsOfType<Image>()[0];
        Host.Run(1.1f);
        Assert.True(overlay == null);
    }

    [Fact]
    public void APressThatMovesPastTheWiggleRoomIsNoClick()
    {
        StartGame(() => LevelButton(2));
        Drag(0, 0, 0.15f, 0, 0.3f, 0);
        Host.Run(1.5f);
        Assert.Equal("MainMenu", Scene());
        Drag(0, 0, 0.05f, 0);
        Host.Run(1.5f);
        Assert.Equal("GameboardTwo", Scene());
    }

    [Fact]
    public void ALockedLevelButtonReachesTheStoreOnlyThroughTheParentalLock()
    {
        GameObject lockUI = null;
        Text question = null, input = null;
        MainMenuCameraSwipe swipe = null;
        MainMenuButton button = null;
        ParentalLock parentalLock = null;
        StartGame(() =>
        {
            lockUI = Obj("Parental lock UI");
            lockUI.SetActive(false);
            question = Host.Add<Text>(Obj("Question", 0, 0, lockUI));
            input = Host.Add<Text>(Obj("Input", 0, 0, lockUI));
            swipe = Host.Add<MainMenuCameraSwipe>(Obj("Swipe"), "menuCamera", Camera.main);
            GameObject menu = Obj("Parental lock");
            parentalLock = menu.AddComponent<ParentalLock>();
            button = LevelButton(5, parentalLock, true);
            LvlButtonChecker checker = Host.Add<LvlButtonChecker>(menu, "mainMenuButton", new[] { button },
                "spriteRenderersToGrey", new List<SpriteRenderer> { Host.Add<SpriteRenderer>(button.gameObject) });
            Host.Set(parentalLock, "parentalUI", lockUI);
            Host.Set(parentalLock, "inputField", input);
            Host.Set(parentalLock, "questionText", question);
            Host.Set(parentalLock, "cameraSwipe", swipe);
            Host.Set(parentalLock, "buttonChecker", checker);
        });

        Tap(0, 0);
        Assert.True(lockUI.activeSelf);
        Assert.False(swipe.enabled);
        Assert.False(button.enabled);
        parentalLock.CheckAnswer(0);
        parentalLock.DeleteLast();
        Assert.Equal(string.Empty, input.text);
        Host.Run(0.1f);
        Assert.True(lockUI.activeSelf);

        parentalLock.DisplayParentalLock();
        Assert.True(swipe.enabled);
        Assert.True(button.enabled);
        Tap(0, 0);
        string[] sum = question.text.Split(" + ");
        foreach (char digit in (int.Parse(sum[0]) + int.Parse(sum[1])).ToString())
        {
            parentalLock.CheckAnswer(digit - '0');
        }
        Assert.False(lockUI.activeSelf);
        Host.Frame();
        Assert.Equal("IAPMenu", Scene());
    }

    [Fact]
    public void BackEscapeAndExitStoreReturnToTheMainMenuAndEscapeThereQuits()
    {
        Gameboard(() => Host.Add<BackButton>(Obj("Back"), "myImage", Host.Add<Image>(Obj("Image"))).gameObject.AddComponent<BoxCollider2D>());
        Tap(0, 0);
        Host.Run(1.1f);
        Assert.Equal("MainMenu", Scene());

        Host.Load("Gameboard", () => Host.Add<ExitGame>(Obj("Exit")));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
        Assert.Equal("MainMenu", Scene());

        ExitStore exitStore = null;
        Host.Load("IAPMenu", () => exitStore = Host.Add<ExitStore>(Obj("Exit store")));
        exitStore.Exit();
        Host.Frame();
        Assert.Equal("MainMenu", Scene());

        Host.Load("MainMenu", () => Host.Add<ExitGame>(Obj("Exit"), "inMainMenu", true));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.QuitAsked);
    }

    [Fact]
    public void AnOpenWebViewHidesAndLocksBackAndEscape()
    {
        Image image = null;
        WebViewComponent webView = null;
        Gameboard(() =>
        {
            image = Host.Add<Image>(Obj("Image"));
            Box(Host.Add<BackButton>(Obj("Back"), "myImage", image).gameObject);
            Host.Add<ExitGame>(Obj("Exit"));
            webView = Host.Add<WebViewComponent>(Obj("Web view"));
        });
        webView.ShowPage();
        Assert.Equal(0, image.color.a);
        Tap(0, 0);
        Host.PressKey(KeyCode.Escape);
        Host.Run(1.1f);
        Assert.Equal("Gameboard", SceneManager.GetActiveScene().name);

        webView.GetComponent<WebViewObject>().Close();
        Assert.Equal(1, image.color.a);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
        Assert.Equal("MainMenu", Scene());
    }
}
