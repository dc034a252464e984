/*
 * Checks each gameboard's completion logic end to end: every test builds its scene through
 * Gameboard, wiring components with Host.Add's name–value pairs as the inspector would. It then
 * drives the scene with taps, drags and timed Host.Run steps, and checks activation, animations,
 * sprites, attachments and sounds. The builder lambdas assign the outer locals, and each test
 * reads them only after Gameboard returns. The helpers at the top make hidden objects, draggable
 * pieces, sized colliders and named audio assets.
 */
using System.Collections.Generic;
using Alverix;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utils;
using Xunit;

public class GameboardTests : GameTest
{
    /// <summary>
    /// Objects start inactive so that a test can tell when a component activates them.
    /// </summary>
    static GameObject Hidden(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject gameObject = Obj(name, x, y, parent);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// A Draggable whose tapArea is a collider on the same object; this calls GameTest's
    /// one-argument Box, not the sized overload below.
    /// </summary>
    static Draggable Piece(GameObject gameObject)
    {
        return Host.Add<Draggable>(gameObject, "tapArea", Box(gameObject));
    }

    /// <summary>
    /// Size is in world units around the object, so size 2 on an object at x = 2 covers x from 1 to
    /// 3.
    /// </summary>
    static BoxCollider2D Box(GameObject gameObject, float size)
    {
        BoxCollider2D box = Box(gameObject);
        box.size = new Vector2(size, size);
        return box;
    }

    /// <summary>
    /// Returns the first AudioSource in the scene whose clip carries the name, or null when none
    /// matches.
    /// </summary>
    static AudioSource Sound(string name)
    {
        return System.Array.Find(Object.FindObjectsOfType<AudioSource>(), s => s.clip.name == name);
    }

    /// <summary>
    /// The clip is given the asset's name so that Sound can find the playing source by that name
    /// later.
    /// </summary>
    static AudioAsset Asset(string name)
    {
        return new AudioAsset { name = name, clip = new AudioClip { name = name } };
    }

    [Fact]
    public void AnAnimationTellsItsComponentsAndSendsItsKeyWhenItEnds()
    {
        // These are assigned inside the builder and read after Gameboard returns.
        GameObject started = null, ended = null;
        AnimationController controller = null;
        LocalEvents events = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Board");
            started = Hidden("Shown on start");
            ended = Hidden("Shown on end");
            events = board.AddComponent<LocalEvents>();
            // The single "won" animation carries three components: one shows an object on start,
            // one on end, and one completes the gameboard.
            controller = Controller(board, events, Anim("won", Host.Add<LTGB3_EnableOnStart>(board, "objectToActivate", started),
                Host.Add<LTGB3_EnableOnComplete>(board, "objectToActivate", ended), Host.Add<CompleteGameboard>(board)));
        });
        string stopped = null;
        events.AddListener<AnimationStopEvent>(evt => stopped = evt.Key);
        // "lost" is not among the controller's animations, so the test expects nothing to play and
        // the start component not to fire.
        controller.Play("lost");
        Assert.Null(Playing(controller));
        Assert.False(started.activeSelf);

        controller.Play("won");
        Assert.True(started.activeSelf);
        // Running 0.9 s and then 0.2 s brackets the end of "won" between 0.9 and 1.1 seconds after
        // it starts.
        Host.Run(0.9f);
        Assert.Null(stopped);
        Assert.False(ended.activeSelf);
        Host.Run(0.2f);
        Assert.True(ended.activeSelf);
        // The stop event carries the key of the animation that ended.
        Assert.Equal("won", stopped);
        // Completing the gameboard is expected to return to the MainMenu scene that StartGame
        // registered.
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WhaleSpotsAreSwipedAwayWithTheSpongeAfterTheIntro()
    {
        GameObject spot = null, sponge = null, draggableSponge = null;
        AnimationController whale = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Whale");
            LocalEvents events = board.AddComponent<LocalEvents>();
            whale = Controller(board, events, Anim("IntroCompleted"), Anim("won"));
            // The intro plays on awake, and the swipe setup is expected only after it, which the
            // 1.1 s run covers.
            Host.Add<PlayAnimationOnAwake>(board, "controller", whale, "key", "IntroCompleted");
            sponge = Obj("Sponge");
            draggableSponge = Hidden("Draggable sponge", -3, 0);
            spot = Hidden("Spot", 2, 0);
            // The spot's 2-unit box spans x from 1 to 3, and one counted swipe cleans it.
            DirtSpot dirtSpot = Host.Add<DirtSpot>(spot, "swipeArea", Box(spot, 2), "spineSlot", "skin", "spineAttachment", "clean",
                "swipesRequired", 1, "draggable", Piece(draggableSponge));
            Host.Add<SwipeConditionWhale>(board, "localEvent", events, "animationController", whale, "dirtSpots", new List<DirtSpot> { dirtSpot },
                "slotChanger", Host.Add<SlotsChanger>(board, "skeletonAnimation", board.GetComponent<SkeletonAnimation>()),
                "completeAnimation", "won", "delay", 1, "sponge", sponge, "draggableSponge", draggableSponge);
        });
        Host.Run(1.1f);
        Assert.True(spot.activeSelf && draggableSponge.activeSelf);
        Assert.False(sponge.activeSelf);

        // This drag crosses the spot without starting on the draggable sponge at x = -3, so the
        // spot must stay.
        Drag(1.5f, 0, 2.5f, 0, 1.5f, 0, 2.5f, 0);
        Assert.True(spot.activeSelf);
        // This drag starts on the sponge, carries it across the spot, and clears it.
        Drag(-3, 0, 1.5f, 0, 2.5f, 0, 1.5f, 0);
        Assert.False(spot.activeSelf);
        // Cleaning sets attachment "clean" on slot "skin" of the whale's skeleton.
        Assert.Equal("clean", whale.GetComponent<SkeletonAnimation>().Skeleton.Attachments["skin"]);
        // The complete animation follows after the 1-second delay.
        Host.Run(1.1f);
        Assert.Equal("won", Playing(whale));
    }

    [Fact]
    public void TheRockTakesNoSwipeForThreeSecondsThenCompletesOnce()
    {
        AnimationController controller = null;
        BoxCollider2D rock = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Rock");
            controller = Controller(board, null, Anim("won"));
            // The 2-unit box spans x from -1 to 1, so every stroke between -0.5 and 0.5 lies
            // inside it.
            rock = Box(board, 2);
            Host.Add<Gameboard9Checker>(board, "rock", Host.Add<DirtSpot>(board, "swipeArea", rock, "swipesRequired", 2),
                "completeAnim", "won", "animController", controller, "col", rock);
        });
        // Strokes made in the first three seconds must not count.
        Drag(-0.5f, 0, 0.5f, 0, -0.5f, 0, 0.5f, 0);
        Assert.Null(Playing(controller));
        Host.Run(3);
        // Two strokes after the wait are not yet enough, and one more stroke in the next drag
        // completes the game. The strokes of both drags therefore add up.
        Drag(-0.5f, 0, 0.5f, 0, -0.5f, 0);
        Assert.Null(Playing(controller));
        Drag(-0.5f, 0, 0.5f, 0);
        Assert.Equal("won", Playing(controller));
        // The collider is disabled on completion, so further swipes cannot complete the game
        // again.
        Assert.False(rock.enabled);
    }

    [Fact]
    public void KeysFillTheContainersAndOpenTheChestAfterTheSpotsAreCleared()
    {
        GameObject tapKey = null, dragKey = null;
        SpriteRenderer container = null;
        BoxCollider2D plank = null, chest = null;
        AnimationController controller = null;
        Sprite keySprite = new Sprite();
        Gameboard(() =>
        {
            // The chest sits at (4, -3), level with the container key's row, at the end of both
            // key drags.
            GameObject board = Obj("Chest", 4, -3);
            controller = Controller(board, null, Anim("open"), Anim("won"));
            tapKey = Obj("Key", -4, 3);
            dragKey = Obj("Container key", -4, -3);
            DraggableKey draggableKey = Host.Add<DraggableKey>(dragKey, "tapArea", Box(dragKey), "chestTransform", board.transform);
            GameObject spot = Obj("Spot", 0, 3);
            plank = Box(Obj("Plank"));
            chest = Box(board);
            // All three colliders start disabled, so each one must be enabled by the Gameboard16
            // flow.
            plank.enabled = chest.enabled = draggableKey.GetComponent<BoxCollider2D>().enabled = false;
            Host.Add<Gameboard16>(board, "chestCollider", chest, "animationController", controller, "keySprite", keySprite, "delay", 1,
                "chestAnimationKeys", new[] { "open", "won" }, "tapKeys", new List<TapKey> { Host.Add<TapKey>(tapKey, "tapArea", Box(tapKey), "moveY", 1) },
                "draggableContainerKeys", new List<DraggableKey> { draggableKey },
                "spotCheckers", new List<SpotChecker> { Host.Add<SpotChecker>(spot, "rangeTillRemoved", 2, "myDraggable", Piece(spot)) },
                "plankColliders", new[] { plank }, "keyContainers", new[] { container = Host.Add<SpriteRenderer>(Obj("Container")) },
                "keyContainerColliders", new[] { draggableKey.GetComponent<BoxCollider2D>() });
        });
        // An extra frame lets the components start before the first input.
        Host.Frame();
        // Tapping the key at (-4, 3), which is screen point (100, 800) through At, fills the
        // container with the key sprite. It hides the tap key and enables the plank collider.
        Tap(-4, 3);
        Assert.Same(keySprite, container.sprite);
        Assert.False(tapKey.activeSelf);
        Assert.True(plank.enabled);

        // Before the spot is cleared, the dragged key must go back to x = -4.
        Drag(-4, -3, 0, -3, 3, -3);
        Assert.Equal(-4, dragKey.transform.position.x);
        // Moving the spot piece 3 units, more than its rangeTillRemoved of 2, enables the chest
        // collider.
        Drag(0, 3, 1.5f, 3, 3, 3);
        Assert.True(chest.enabled);
        // The same key drag now opens the chest, and "won" follows after the 1-second delay.
        Drag(-4, -3, 0, -3, 3, -3);
        Assert.False(dragKey.activeSelf);
        Assert.Equal("open", Playing(controller));
        Host.Run(1.1f);
        Assert.Equal("won", Playing(controller));
    }

    [Fact]
    public void TheForkFeedsTheBearForTheRoundsRequiredThenLocks()
    {
        GameObject towel = null, stage = null, fork = null;
        AnimationController bear = null, food = null;
        // Index 1 is expected while the fork carries food and index 0 after it feeds the bear.
        Sprite[] forkSprites = { new Sprite(), new Sprite() };
        Draggable sponge = null, forkDrag = null;
        Gameboard(() =>
        {
            fork = Obj("Fork");
            forkDrag = Piece(fork);
            bear = Controller(Obj("Bear", -3, 0), null, Anim("chew"));
            food = Controller(Obj("Food", 3, 0), null, Anim("eat1"));
            towel = Obj("Towel");
            stage = Hidden("Food stage");
            Gameboard16Farm farm = Host.Add<Gameboard16Farm>(Obj("Farm"), "fork", Host.Add<SpriteRenderer>(fork), "forkSprites", forkSprites,
                "targets", new[] { food.transform, bear.transform }, "BearAnimController", bear, "FoodAnimController", food,
                "bearAnimationKey", "chew", "foodAnimationKey", "eat", "roundsRequired", 2, "currentRound", 1, "towelObject", towel, "foodStages", new[] { stage });
            // The element and the farm refer to each other, so the element is set on the farm
            // after both exist.
            Host.Set(farm, "forkElement", Host.Add<GB16Element>(fork, "draggable", forkDrag, "maxDistanceFromTarget", 1, "gb16Farm", farm));
            GameObject dirt = Obj("Dirt", 3, 3);
            sponge = Piece(Obj("Sponge", 0, 3));
            Host.Add<PlaySoundGB16>(dirt, "dragObject", sponge, "swipeArea", Host.Add<AreaSwipe>(dirt, "swipeArea", Box(dirt, 2)), "audioAsset", Asset("scrub"));
        });
        Host.Frame();
        Assert.False(towel.activeSelf);
        // Dragging the fork from x = 0 onto the food at x = 3 loads it and plays the food's
        // animation.
        Drag(0, 0, 1.5f, 0, 3, 0);
        Assert.Same(forkSprites[1], fork.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("eat1", Playing(food));
        Host.Run(1);
        // Dragging it to the bear at x = -3 empties it, plays "chew", and shows the food stage and
        // the towel.
        Drag(0, 0, -1.5f, 0, -3, 0);
        Assert.Same(forkSprites[0], fork.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("chew", Playing(bear));
        Assert.True(stage.activeSelf && towel.activeSelf);
        Host.Run(1);
        // After the rounds are done, the fork can no longer be dragged.
        Assert.False(forkDrag.enabled);

        // The sponge is held by hand so that the frames after each move can be checked. The dirt's
        // 2-unit box spans x from 2 to 4.
        Host.Press(At(0, 3));
        Host.Frame();
        Host.Move(At(2.5f, 3));
        Host.Frame();
        Host.Move(At(3.5f, 3));
        Host.Frame();
        // One frame more after the last move is allowed before checking that the scrub sound
        // plays.
        Host.Frame();
        Assert.True(Sound("scrub").isPlaying);
        Host.Release();
        Host.Frame();
        // Likewise, a second frame after release is allowed before expecting the sound to stop.
        Host.Frame();
        Assert.False(Sound("scrub").isPlaying);
    }

    [Fact]
    public void TheCloudAsksForEachItemInTurnUntilAllAreAccepted()
    {
        List<GameObject> items = new List<GameObject>();
        List<Sprite> itemSprites = new List<Sprite> { new Sprite(), new Sprite() };
        SpriteRenderer cloud = null;
        AnimationController controller = null;
        Gameboard(() =>
        {
            GameObject game = Obj("Game");
            controller = Controller(game, null, Anim("won"));
            cloud = Host.Add<SpriteRenderer>(Obj("Cloud", 0, 0, Obj("Cloud parent")));
            // Two renderers are given four sprites to change to, over the two items.
            OrderedDragGame orderedDragGame = Host.Add<OrderedDragGame>(game, "spriteRenderers", new[] { Host.Add<SpriteRenderer>(Obj("Mallet", 4, 0)), Host.Add<SpriteRenderer>(Obj("Head")) },
                "spritesToChangeTo", new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() }, "itemRequiredCloud", cloud,
                "itemSprites", new List<Sprite>(itemSprites), "animationController", controller, "key", "won");
            List<OrderedDragElement> elements = new List<OrderedDragElement>();
            for (int i = 0; i < 2; i++)
            {
                // The items sit at (-4, 2) and (-4, -2).
                items.Add(Obj("Item", -4, 2 - 4 * i));
                elements.Add(Host.Add<OrderedDragElement>(items[i], "draggable", Piece(items[i]), "maxDistanceFromTarget", 1, "orderedDragGame", orderedDragGame));
            }
            // The elements refer back to the game, so the lists are set after the elements exist.
            Host.Set(orderedDragGame, "orderedDragElements", elements);
            Host.Set(orderedDragGame, "items", new List<GameObject>(items));
        });
        Host.Frame();
        for (int round = 0; round < 2; round++)
        {
            // The Unity null check also skips destroyed items, so this yields the first item still
            // in play.
            GameObject item = items.Find(i => i != null && i.activeSelf);
            // The cloud shows the sprite at the same index as the item it asks for.
            Assert.Same(itemSprites[items.IndexOf(item)], cloud.sprite);
            Assert.Null(Playing(controller));
            // Each drag starts on the item and ends on the mallet at x = 4, and the accepted item
            // is destroyed.
            Drag(-4, item.transform.position.y, 0, 0, 4, 0);
            Assert.True(item == null);
            Host.Run(1);
        }
        // After the last item, the cloud itself is destroyed and "won" plays.
        Assert.True(cloud == null);
        Assert.Equal("won", Playing(controller));
    }

    [Fact]
    public void ItemsThrownPastTheBoundsFlyAwayAndTheLastCompletes()
    {
        GameObject[] items = new GameObject[2];
        AnimationController controller = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Board");
            controller = Controller(board, null, Anim("won"));
            List<DraggableOutOfBounds> draggables = new List<DraggableOutOfBounds>();
            for (int i = 0; i < 2; i++)
            {
                items[i] = Obj("Item", 0, 2 * i);
                // Bounds run from -5 to 5 on both axes, and leaving them sends the item off screen
                // at speed 10.
                draggables.Add(Host.Add<DraggableOutOfBounds>(items[i], "tapArea", Box(items[i]), "boundsTopRight", new Vector2(5, 5),
                    "boundsBottomLeft", new Vector2(-5, -5), "goOutOfScreen", true, "outOfBoundMovementSpeed", 10, "behaviourToDeactivate", items[i].AddComponent<RotateOnAxis>()));
            }
            Host.Add<OutOfBoundsGame>(board, "animationController", controller, "completionAnimation", "won", "draggableOutOfBounds", draggables);
        });
        // Released at x = 5.5, past the right bound, item 0 is past x = 10 after one second.
        Drag(0, 0, 3, 0, 5.5f, 0);
        Host.Run(1);
        Assert.True(items[0].transform.position.x > 10);
        Assert.Null(Playing(controller));
        // A press and one move carry item 1 from y = 2 to y = -5.5, past the bottom bound, and
        // this last item completes the game.
        Drag(0, 2, 0, -5.5f);
        Assert.Equal("won", Playing(controller));
    }

    [Fact]
    public void ItemsDraggedToTheTargetOverTheirRoundsGoAndTheBearAppears()
    {
        GameObject item = null, hat = null, cake = null;
        AnimationController bear = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Board");
            hat = Hidden("Hat");
            cake = Hidden("Cake");
            // The bear starts hidden, and its "dance" animation shows the hat on start and the
            // cake on end.
            bear = Controller(Hidden("Bear"), null, Anim("dance", Host.Add<LTGB3_EnableOnStart>(board, "objectToActivate", hat),
                Host.Add<LTGB3_EnableOnComplete>(board, "objectToActivate", cake)));
            item = Obj("Item", -3, 0);
            Piece(item);
            LTGB3_DragToFinish dragToFinish = Host.Add<LTGB3_DragToFinish>(item, "target", Obj("Target", 3, 0).transform, "maxDistanceFromTarget", 1, "roundsRequired", 2);
            Host.Set(dragToFinish, "completionChecker", Host.Add<LTGB3_CompletionChecker>(board, "dragToFinish", new List<LTGB3_DragToFinish> { dragToFinish },
                "BearController", bear, "key", "dance"));
        });
        // The drag ends on the target at x = 3, well inside maxDistanceFromTarget 1.
        Drag(-3, 0, 0, 0, 3, 0);
        Host.Run(0.5f);
        Assert.True(item != null);
        // The item is expected to be destroyed between 0.5 and 1.1 seconds after the drag, while
        // the bear is still hidden.
        Host.Run(0.6f);
        Assert.True(item == null);
        Assert.False(bear.gameObject.activeSelf);
        Host.Run(0.5f);
        // By 1.6 seconds the bear is shown dancing with the hat, and the cake follows one second
        // later.
        Assert.True(bear.gameObject.activeSelf && hat.activeSelf);
        Assert.Equal("dance", Playing(bear));
        Assert.False(cake.activeSelf);
        Host.Run(1);
        Assert.True(cake.activeSelf);
    }

    [Fact]
    public void TheFerrisWheelStopsWhileADoorIsOpenAndTurnsOnAfterEachRound()
    {
        GameObject[] rounds = new GameObject[2], doors = new GameObject[2];
        RotateOnAxis wheel = null;
        FindObjectTapGame game = null;
        AnimationController controller = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Ferris wheel");
            // The z rotation speed of 10 is expected to double to 20 after the first round.
            wheel = Host.Add<RotateOnAxis>(board, "rotationAxis", new Vector3(0, 0, 10));
            controller = Controller(board, null, Anim("won"));
            BoxCollider2D[] gondolas = new BoxCollider2D[2];
            for (int i = 0; i < 2; i++)
            {
                rounds[i] = Hidden("Round");
                // Each gondola is a child of its round, so it is tappable only once that round is
                // active.
                gondolas[i] = Box(Obj("Gondola", 2 * i, 0, rounds[i]));
                doors[i] = Hidden("Door", 0, 0, rounds[i]);
            }
            game = Host.Add<FindObjectTapGame>(board, "rounds", rounds, "hiddenObjects", gondolas, "foundObjects", doors, "roundDelay", 1,
                "animationController", controller, "completionKey", "won");
            // Only round 0 has the door-check component.
            Host.Add<GB10CheckMrBearFound>(rounds[0], "myDoor", doors[0], "audioClip", Asset("creak"), "tapGame", game, "ferrisWheelElements", new[] { wheel });
        });
        // This frame lets the game activate round 0 before the tap on its gondola at x = 0.
        Host.Frame();
        Tap(0, 0);
        // The rotation is recorded after the tap so that the pause can be checked later.
        Quaternion turned = wheel.transform.rotation;
        Assert.True(doors[0].activeSelf);
        Assert.False(wheel.shouldRotate);
        Assert.True(Sound("creak").isPlaying);
        // The sound is stopped by hand to check that nothing restarts it during the pause.
        Sound("creak").Stop();
        Host.Run(0.5f);
        Assert.False(Sound("creak").isPlaying);
        Assert.Equal(turned, wheel.transform.rotation);

        // By 1.1 s the round is over: round 0 is hidden, the wheel turns again faster, and
        // currentRound is 1.
        Host.Run(0.6f);
        Assert.False(rounds[0].activeSelf);
        Assert.True(wheel.shouldRotate);
        Assert.Equal(20, wheel.rotationAxis.z);
        Assert.Equal(1, game.currentRound);
        // The gondola of round 1 is at x = 2, and the second round completes the game after the
        // round delay.
        Tap(2, 0);
        Host.Run(1.1f);
        Assert.Equal(2, game.currentRound);
        Assert.Equal("won", Playing(controller));
        Assert.NotEqual(turned, wheel.transform.rotation);
    }

    [Fact]
    public void TappingTheOysterWithThePearlCompletesTheGameboard()
    {
        OysterElement[] oysters = new OysterElement[3];
        AnimationController controller = null;
        Gameboard(() =>
        {
            GameObject board = Obj("Sea");
            controller = Controller(board, null, Anim("won"));
            OysterPearlFinder finder = Host.Add<OysterPearlFinder>(board, "oysters", oysters, "pearlAttachment", "pearl", "emptyAttachment", "empty",
                "animationController", controller, "completeAnimation", "won");
            // The oysters are added after the finder is created, into the same array the finder
            // was given.
            for (int i = 0; i < 3; i++)
            {
                GameObject oyster = Obj("Oyster", 2 * i, 0);
                oysters[i] = Host.Add<OysterElement>(oyster, "tapArea", Box(oyster), "tapID", i, "oysterPearlFinder", finder,
                    "skeletonAnimation", board.GetComponent<SkeletonAnimation>(), "slot", "oyster" + i);
            }
        });
        // A frame lets the pearl be placed, and the test then reads at run time which oyster was
        // chosen.
        Host.Frame();
        int pearl = System.Array.FindIndex(oysters, o => o.SetAttachmentKey == "pearl");
        // The next index, taken mod 3, is never the pearl's. For example, pearl 2 gives empty 0,
        // tapped at x = 0.
        int empty = (pearl + 1) % 3;
        Tap(2 * empty, 0);
        // Opening an empty oyster sets "empty" on its own slot and does not complete the game.
        Assert.Equal("empty", controller.GetComponent<SkeletonAnimation>().Skeleton.Attachments["oyster" + empty]);
        Assert.Null(Playing(controller));
        Tap(2 * pearl, 0);
        Assert.Equal("won", Playing(controller));
    }

    [Fact]
    public void JigsawPiecesAreSpawnedAfterTheIntroAndLockOntoTheirTargets()
    {
        GameObject[] spawnPoints = new GameObject[2], pieces = new GameObject[2];
        Gameboard(() =>
        {
            GameObject board = Obj("Jigsaw");
            LocalEvents events = board.AddComponent<LocalEvents>();
            Host.Add<PlayAnimationOnAwake>(board, "controller", Controller(board, events, Anim("IntroCompleted")), "key", "IntroCompleted");
            JigsawElement[] elements = new JigsawElement[2];
            for (int i = 0; i < 2; i++)
            {
                // Both spawn points sit at (-3, 0), and the pieces start at (0, -4).
                spawnPoints[i] = Hidden("Spawn point", -3, 0);
                pieces[i] = Obj("Piece", 0, -4);
                elements[i] = Host.Add<JigsawElement>(pieces[i], "draggable", Piece(pieces[i]), "target", Obj("Target", 3, 0).transform, "maxDistanceFromTarget", 1);
            }
            Host.Add<ObjectActivator>(board, "ActivateSendEvent", events, "objectsToActivate", spawnPoints, "elements", elements);
        });
        // After the intro, the spawn points are active and the pieces are moved onto them.
        Host.Run(1.1f);
        Assert.True(spawnPoints[1].activeSelf);
        Assert.Equal(new Vector3(-3, 0, 0), pieces[1].transform.position);
        // This drag stops at x = 0, 3 units from the target, so piece 0 is expected back near x =
        // -3 after a second.
        Drag(-3, 0, 0, 0);
        Host.Run(1);
        Assert.True(pieces[0].transform.position.x < -2.9f);
        // This drag passes x = 2.5, within 1 unit of the target, and piece 0 is expected to lock
        // there even though the drag ends at 0. Piece 1 stays on its spawn point.
        Drag(-3, 0, 0, 0, 2.5f, 0, 0, 0);
        Host.Run(1);
        Assert.True(pieces[0].transform.position.x > 2.9f);
        Assert.True(pieces[1].transform.position.x < -2.9f);
    }

    [Fact]
    public void TapAndIdleEffects()
    {
        SpriteRenderer tinted = null;
        SkeletonAnimation skeleton = null;
        GameObject shownOnTap = null, onEnable = null, shownOnEnable = null, onDisable = null, shownOnDisable = null, bee = null;
        Gameboard(() =>
        {
            GameObject flower = Obj("Flower");
            SpriteRenderer[] petals = new SpriteRenderer[31];
            for (int i = 0; i < petals.Length; i++)
                petals[i] = Host.Add<SpriteRenderer>(Obj("Petal"));
            // The last of the 31 petals is checked, so the tint must reach every petal.
            tinted = petals[30];
            skeleton = Host.Add<SkeletonAnimation>(flower);
            Host.Add<ColorOnTap>(flower, "tapArea", Box(flower), "sprtRenderer", petals, "skeletons", new[] { skeleton });
            GameObject button = Obj("Button", 3, 0);
            shownOnTap = Hidden("Shown on tap");
            Host.Add<EnableOnTap>(button, "tapArea", Box(button), "objectToActivate", shownOnTap);
            shownOnEnable = Hidden("Shown on enable");
            onEnable = Hidden("On enable");
            Host.Add<EnableOnEnable>(onEnable, "objectToActivate", shownOnEnable, "delay", 1);
            shownOnDisable = Hidden("Shown on disable");
            Host.Add<EnableOnDisable>(onDisable = Obj("On disable"), "objectToActivate", shownOnDisable);
            (bee = Obj("Bee", 5.5f, 0)).AddComponent<BeeMovement>();
        });
        Host.Press(At(0, 0));
        Host.Frame();
        // The bee starts at x = 5.5 and is expected at 5.45 after one frame, to 4 decimal places.
        Assert.Equal(5.45f, bee.transform.position.x, 4);
        Host.Frame();
        // While pressed, the petals turn half grey and the skeleton's r becomes 0.5, and release
        // restores both.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), tinted.color);
        Assert.Equal(0.5f, skeleton.Skeleton.r);
        Host.Release();
        Host.Frame();
        Assert.Equal(Color.white, tinted.color);
        Assert.Equal(1, skeleton.Skeleton.r);

        Tap(3, 0);
        Assert.True(shownOnTap.activeSelf);
        // Enabling the object starts its 1-second delay, bracketed by runs of 0.9 s and 0.2 s.
        onEnable.SetActive(true);
        Host.Run(0.9f);
        Assert.False(shownOnEnable.activeSelf);
        Host.Run(0.2f);
        Assert.True(shownOnEnable.activeSelf);
        // Disabling shows the other object at once, with no frame run.
        onDisable.SetActive(false);
        Assert.True(shownOnDisable.activeSelf);
    }
}
