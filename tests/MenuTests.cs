/*
 * Exercises the main menu end to end through the GameTest host. Each test builds scene objects in
 * a setup callback, then drives taps, drags, key presses and simulated time, and checks the active
 * scene, the saved PlayerPrefs and component state. Level buttons sit on one row at x = 2 × level
 * − 2, so taps reach them by that coordinate. The saved per-level values, the selected level and
 * the completion flag carry state from a gameboard back to the menu, where the level checkers act
 * on them within the next frame.
 */
using System.Collections.Generic;
using Alverix;
using Soomla.Store;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Utils;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Places level n at x = 2n − 2 under Menu/Levels, so level 1 sits at 0 and level 5 at 8. The
    /// lock arguments go straight into the button's fields of the same names.
    /// </summary>
    static MainMenuButton LevelButton(int gameboard, ParentalLock parentalLock = null, bool locked = false)
    {
        GameObject button = Obj("Level " + gameboard, 2 * gameboard - 2, 0, Obj("Levels", 0, 0, Obj("Menu")));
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
        // Level 3 sits at x 4 and level 42 at x 82, so each tap lands on the button just built.
        Tap(2 * gameboard - 2, 0);
        Host.Run(0.5f);
        // The scene must still be the menu after 0.5 s and the gameboard by 1.1 s, which brackets
        // the fade that runs before the load.
        Assert.Equal("MainMenu", Scene());
        Host.Run(0.6f);
        Assert.Equal(scene, Scene());
        Assert.Equal(gameboard, PlayerPrefs.GetInt("selectedLvl"));
        Assert.Equal(gameboard, GameboardStatus.currentGameboard);
        // The first Image found after the load is taken as the fade overlay. Unity's overloaded ==
        // reports a destroyed object as null, so it must be gone within the next 1.1 s.
        Image overlay = Object.FindObjectsOfType<Image>()[0];
        Host.Run(1.1f);
        Assert.True(overlay == null);
    }

    [Fact]
    public void APressThatMovesPastTheWiggleRoomIsNoClickButSwipesTheMenu()
    {
        StartGame(() =>
        {
            LevelButton(2);
            Host.Add<MainMenuCameraSwipe>(Obj("Swipe"), "menuCamera", Camera.main, "maxX", 1);
        });
        // The press starts on level 2 at x 2 and slides 0.3 to the left in two steps. That is
        // beyond the wiggle room, so it swipes instead of clicking, and the camera moves by the
        // same 0.3.
        Drag(2, 0, 1.85f, 0, 1.7f, 0);
        Host.Run(1.5f);
        Assert.Equal("MainMenu", Scene());
        Assert.Equal(0.3f, Camera.main.transform.position.x, 4);
        // A 3-unit drag would push past maxX, so the camera stops at 1.
        Drag(0, 0, -3, 0);
        Assert.Equal(1, Camera.main.transform.position.x);
        // A 0.05 move stays inside the wiggle room and still counts as a click that loads level 2.
        Drag(1, 0, 1.05f, 0);
        Host.Run(1.5f);
        Assert.Equal("GameboardTwo", Scene());
    }

    [Fact]
    public void ALockedLevelButtonReachesTheStoreOnlyThroughTheParentalLock()
    {
        // Declared outside the callback so the setup can fill them and the test body can reach
        // them afterwards.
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

        // Level 5 sits at x 8. Because it is locked and has a parental lock, the tap opens the
        // lock UI and disables both swiping and the button.
        Tap(8, 0);
        Assert.True(lockUI.activeSelf);
        Assert.False(swipe.enabled);
        Assert.False(button.enabled);
        // A single 0 followed by DeleteLast leaves the input empty, and the lock is still open 0.1
        // s later.
        parentalLock.CheckAnswer(0);
        parentalLock.DeleteLast();
        Assert.Equal(string.Empty, input.text);
        Host.Run(0.1f);
        Assert.True(lockUI.activeSelf);

        // Calling DisplayParentalLock while the lock is open closes it and enables swipe and
        // button again.
        parentalLock.DisplayParentalLock();
        Assert.True(swipe.enabled);
        Assert.True(button.enabled);
        Tap(8, 0);
        // The question reads as two addends joined by " + ". For "3 + 4" the loop enters the
        // single digit 7, and for "6 + 7" it enters the digits 1 and 3.
        string[] sum = question.text.Split(" + ");
        foreach (char digit in (int.Parse(sum[0]) + int.Parse(sum[1])).ToString())
        {
            // digit - '0' turns the character into its numeric value.
            parentalLock.CheckAnswer(digit - '0');
        }
        // The right answer hides the UI at once, and the store scene is active one frame later.
        Assert.False(lockUI.activeSelf);
        Host.Frame();
        Assert.Equal("IAPMenu", Scene());
    }

    [Fact]
    public void BackEscapeAndExitStoreReturnToTheMainMenuAndEscapeThereQuits()
    {
        // Tapping the origin hits the back button's collider, and the menu is loaded by 1.1 s.
        Gameboard(() => Host.Add<BackButton>(Obj("Back"), "myImage", Host.Add<Image>(Obj("Image"))).gameObject.AddComponent<BoxCollider2D>());
        Tap(0, 0);
        Host.Run(1.1f);
        Assert.Equal("MainMenu", Scene());

        // On a gameboard, Escape handled by ExitGame needs two frames before the menu is active.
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

        // In the main menu the same component asks the host to quit instead of loading a scene.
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
        // While the web view is open the back image is fully transparent. Neither a tap nor Escape
        // leaves the gameboard during 1.1 s.
        webView.ShowPage();
        Assert.Equal(0, image.color.a);
        Tap(0, 0);
        Host.PressKey(KeyCode.Escape);
        Host.Run(1.1f);
        Assert.Equal("Gameboard", SceneManager.GetActiveScene().name);

        // Closing the underlying WebViewObject restores the image alpha, and Escape works again.
        webView.GetComponent<WebViewObject>().Close();
        Assert.Equal(1, image.color.a);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
        Assert.Equal("MainMenu", Scene());
    }

    /// <summary>
    /// Gives the button a controller with normal and complete clips and plays normal on awake, so
    /// tests can see which clip the checker switched to.
    /// </summary>
    static PlayAnimationOnAwake ButtonAnimation(MainMenuButton button)
    {
        AnimationController controller = Controller(button.gameObject, null, Anim("normal"), Anim("complete"));
        return Host.Add<PlayAnimationOnAwake>(button.gameObject, "controller", controller, "key", "normal");
    }

    [Fact]
    public void LevelButtonsFollowPurchasesAndCompletions()
    {
        // Level 2 starts saved as 1, and level 3 is the selected level.
        PlayerPrefs.SetInt("lvl2", 1);
        PlayerPrefs.SetInt("selectedLvl", 3);
        MainMenuButton[] buttons = new MainMenuButton[13];
        List<SpriteRenderer> renderers = new List<SpriteRenderer>();
        List<PlayAnimationOnAwake> animations = new List<PlayAnimationOnAwake>();
        GameObject[] objects = null;
        Sprite completedSprite = new Sprite();
        StartGame(() =>
        {
            Obj("Soomla").AddComponent<SoomlaInitialize>();
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = LevelButton(i + 1);
                renderers.Add(Host.Add<SpriteRenderer>(buttons[i].gameObject));
                // Only level 2 gets an animation. Every other level, whose slot holds null, is
                // shown through its sprite renderer, since spriteInsteadOfAnimations excludes only
                // renderers[1].
                animations.Add(i == 1 ? ButtonAnimation(buttons[i]) : null);
            }
            // The number lists count from zero, so 0 and 2 tie the object pairs to levels 1 and 3.
            objects = new[] { Obj("Shown after 1"), Obj("Shown after 3"), Obj("Hidden after 1"), Obj("Hidden after 3") };
            objects[0].SetActive(false);
            objects[1].SetActive(false);
            Host.Add<LvlButtonChecker>(Obj("Checker"), "mainMenuButton", buttons, "playAnimationOnAwake", animations,
                "spriteInsteadOfAnimations", renderers.FindAll(r => r != renderers[1]), "spritesToChangeTo", new List<Sprite> { new Sprite(), completedSprite },
                "spriteRenderersToGrey", renderers, "gameboardNumberToActivate", new List<int> { 0, 2 },
                "gameboardToActivate", new List<GameObject>(objects[..2]), "gameboardNumberToDeactivate", new List<int> { 0, 2 },
                "gameboardToDeactivate", new List<GameObject>(objects[2..]));
        });
        // Level 3 is completed and the eight-level unlock is bought before the frame in which the
        // checker reacts.
        Dependencies.Get<GameboardStatusManager>().SetCompleted(3);
        SoomlaStore.Initialize(new StoreAssets());
        SoomlaStore.CompleteMarketPurchase(StoreAssets.UNLOCK_EIGHT_LEVELS_ID);
        Host.Frame();

        // Taken together, the asserts tie a saved 1 to the completed sprite or clip, 0 to an
        // untouched sprite and a white colour, and 2 to grey. Level 13 stays at 2 after the
        // purchase while level 12 is open.
        Assert.Equal(0, PlayerPrefs.GetInt("lvl12"));
        Assert.Equal(2, PlayerPrefs.GetInt("lvl13"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl3"));
        Assert.Null(renderers[0].sprite);
        Assert.Same(completedSprite, renderers[2].sprite);
        Assert.Equal("complete", Playing(buttons[1]));
        // Only the level 3 pair toggles: its shown object turns on and its hidden one turns off.
        // The level 1 pair keeps its starting state.
        Assert.Equal(new[] { false, true, true, false }, System.Array.ConvertAll(objects, o => o.activeSelf));
        Assert.Equal(Color.grey, renderers[12].color);
        Assert.Equal(Color.white, renderers[11].color);
        // x 24 is level 13, and tapping a level saved as 2 opens the store.
        Tap(24, 0);
        Assert.Equal("IAPMenu", Scene());
    }

    [Fact]
    public void SpriteAnimationButtonsAndCompletionAnimationsFollowTheSavedLevels()
    {
        // lvlCompleted together with selectedLvl 2 marks level 2 as just completed. Level 1 is
        // saved as 2 and level 3 as 1.
        PlayerPrefs.SetInt("lvlCompleted", 1);
        PlayerPrefs.SetInt("selectedLvl", 2);
        PlayerPrefs.SetInt("lvl1", 2);
        PlayerPrefs.SetInt("lvl3", 1);
        MainMenuButton[] buttons = new MainMenuButton[2];
        AnimationController[] controllers = new AnimationController[2];
        AnimationController afterCompletions = null;
        SpriteRenderer lockedRenderer = null;
        GameObject[] objects = null;
        StartGame(() =>
        {
            List<MainMenuAnimation> animations = new List<MainMenuAnimation>();
            for (int i = 0; i < 2; i++)
            {
                buttons[i] = LevelButton(i + 1);
                controllers[i] = Controller(buttons[i].gameObject, null, Anim("normal"), Anim("complete"));
                animations.Add(Host.Add<MainMenuAnimation>(buttons[i].gameObject, "controller", controllers[i], "normalKey", "normal", "completedKey", "complete"));
            }
            lockedRenderer = Host.Add<SpriteRenderer>(buttons[0].gameObject);
            objects = new[] { Obj("Shown after 1"), Obj("Shown after 2"), Obj("Hidden after 1"), Obj("Hidden after 2") };
            objects[0].SetActive(false);
            objects[1].SetActive(false);
            // The null second entry leaves level 2 without a renderer to grey.
            Host.Add<LvlButtonCheckerSpriteAnimations>(Obj("Checker"), "mainMenuButton", new List<MainMenuButton>(buttons),
                "animations", animations, "spriteRenderers", new List<SpriteRenderer> { lockedRenderer, null },
                "gameboardNumberToActivate", new List<int> { 0, 1 }, "gameboardToActivate", new List<GameObject>(objects[..2]),
                "gameboardNumberToDeactivate", new List<int> { 0, 1 }, "gameboardToDeactivate", new List<GameObject>(objects[2..]));
            GameObject bear = Obj("Bear");
            afterCompletions = Controller(bear, null, Anim("dance"));
            Host.Add<AnimationAfterCompletions>(bear, "controller", afterCompletions, "key", "dance", "numberOfUnlocks", 2);
        });
        Host.Frame();

        // The checker consumes lvlCompleted, resetting it to 0 and saving level 2 as 1, which
        // starts its complete clip. Level 1, saved as 2, plays nothing and is greyed.
        Assert.Equal(0, PlayerPrefs.GetInt("lvlCompleted"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
        Assert.Equal("complete", Playing(controllers[1]));
        Assert.Null(Playing(controllers[0]));
        Assert.Equal(new[] { false, true, true, false }, System.Array.ConvertAll(objects, o => o.activeSelf));
        Assert.Equal(Color.grey, lockedRenderer.color);
        // The bear plays nothing on the first frame. Toggling its object re-runs its enable path
        // after level 2 has been saved, and dance then starts.
        Assert.Null(Playing(afterCompletions));
        afterCompletions.gameObject.SetActive(false);
        afterCompletions.gameObject.SetActive(true);
        Assert.Equal("dance", Playing(afterCompletions));
    }

    [Fact]
    public void ACompletedGameboardReturnsToTheMenuAndItsButtonShowsIt()
    {
        MainMenuButton[] buttons = new MainMenuButton[2];
        StartGame(() =>
        {
            List<PlayAnimationOnAwake> animations = new List<PlayAnimationOnAwake>();
            for (int i = 0; i < 2; i++)
            {
                buttons[i] = LevelButton(i + 1);
                animations.Add(ButtonAnimation(buttons[i]));
            }
            Host.Add<LvlButtonChecker>(Obj("Checker"), "mainMenuButton", buttons, "playAnimationOnAwake", animations);
        });
        // Registered after StartGame but before the tap, this builds GameboardTwo with a won clip
        // that carries CompleteGameboard and plays at once.
        Host.scenes["GameboardTwo"] = () =>
        {
            GameObject board = Obj("Gameboard");
            AnimationController controller = Controller(board, null, Anim("won", Host.Add<CompleteGameboard>(board)));
            Host.Add<PlayAnimationOnAwake>(board, "controller", controller, "key", "won");
        };
        Host.Frame();
        Assert.Equal("normal", Playing(buttons[1]));

        // Level 2 loads by 1.5 s, and the won clip returns to the menu within another 1.5 s with
        // lvlCompleted set.
        Tap(2, 0);
        Host.Run(1.5f);
        Assert.Equal("GameboardTwo", Scene());
        Host.Run(1.5f);
        Assert.Equal("MainMenu", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("lvlCompleted"));
        // The next menu frame lets the checker turn the flag into lvl2 = 1 and the complete clip,
        // while level 1 stays on normal.
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("lvl2"));
        Assert.Equal("complete", Playing(buttons[1]));
        Assert.Equal("normal", Playing(buttons[0]));
    }
}
