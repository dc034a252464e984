using System;
using Alverix;
using UnityEngine;
using Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a new run of the engine for each test, the game started from its
/// first scene, scenes built as the inspector would, and pointer input in world units.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
    }

    /// <summary>
    /// The first scene holds the GameStateManager, which loads the main menu that menu builds.
    /// </summary>
    protected static void StartGame(Action menu)
    {
        Host.scenes["MainMenu"] = () => { MainCamera(); menu(); };
        Host.Load("Start", () => Host.Add<GameStateManager>(new GameObject("GameStateManager")));
        Host.Frame();
    }

    /// <summary>
    /// Starts the game and loads a gameboard's scene.
    /// </summary>
    protected static void Gameboard(Action build)
    {
        StartGame(() => { });
        Host.Load("Gameboard", () => { MainCamera(); build(); });
    }

    protected static void MainCamera()
    {
        Host.Add<Camera>(new GameObject("Main Camera") { tag = "MainCamera" });
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    protected static BoxCollider2D Box(GameObject gameObject)
    {
        return Host.Add<BoxCollider2D>(gameObject);
    }

    protected static AnimationData Anim(string key, params AnimationComponent[] components)
    {
        return new AnimationData { key = key, animationName = key, components = components };
    }

    /// <summary>
    /// A skeleton and its controller with the given animations, each named as its key.
    /// </summary>
    protected static AnimationController Controller(GameObject gameObject, LocalEvents events, params AnimationData[] animations)
    {
        SkeletonAnimation skeleton = Host.Add<SkeletonAnimation>(gameObject);
        return Host.Add<AnimationController>(gameObject, "skeletonAnimation", skeleton, "localEvents", events,
            "animations", new System.Collections.Generic.List<AnimationData>(animations));
    }

    protected static string Playing(Component controller)
    {
        return controller.GetComponent<SkeletonAnimation>().AnimationName;
    }

    protected static Vector2 At(float x, float y)
    {
        return new Vector2(500 + x * 100, 500 + y * 100);
    }

    protected static void Tap(float x, float y)
    {
        Host.Press(At(x, y));
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    /// <summary>
    /// Presses at the first point, moves through the others a frame each, and lets go.
    /// </summary>
    protected static void Drag(params float[] points)
    {
        Host.Press(At(points[0], points[1]));
        Host.Frame();
        for (int i = 2; i < points.Length; i += 2)
        {
            Host.Move(At(points[i], points[i + 1]));
            Host.Frame();
        }
        Host.Release();
        Host.Frame();
    }
}
