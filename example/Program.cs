// The host's part, as the engine would play it: builds the first scene (the GameStateManager) and the
// main menu that it loads (a camera and one level button, fields set as the inspector does), runs
// frames, taps the button and prints the scene that loads.
using System;
using Alverix;
using UnityEngine;
using UnityEngine.SceneManagement;

Host.scenes["MainMenu"] = () =>
{
    Host.Add<Camera>(new GameObject("Main Camera") { tag = "MainCamera" });
    GameObject buttons = new GameObject("Level buttons");
    buttons.transform.parent = new GameObject("Main menu").transform;
    GameObject button = new GameObject("Gameboard 3");
    button.transform.parent = buttons.transform;
    Host.Add<BoxCollider2D>(button);
    Host.Add<MainMenuButton>(button, "gameboard", 3);
};
Host.Load("Start", () => Host.Add<GameStateManager>(new GameObject("GameStateManager")));
Host.Frame();
Console.WriteLine("Loaded scene: " + SceneManager.GetActiveScene().name);

Console.WriteLine("Tapping the level button of gameboard 3");
Host.Press(new Vector2(Screen.width / 2, Screen.height / 2));
Host.Frame();
Host.Release();
Host.Run(3);
Console.WriteLine("Loaded scene: " + SceneManager.GetActiveScene().name + " (selectedLvl " + PlayerPrefs.GetInt("selectedLvl") + ")");
