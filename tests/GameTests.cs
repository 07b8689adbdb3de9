/*
 * Plays the game end to end through Host, as a user would. Each test gets a fresh Host, which
 * reboots the static engine into the menu, then drives it with typed commands and reads results
 * back through GameObject.Find, the scripts' public members and SceneManager. Play enters the room
 * and can jump to a later game state, and PressF hovers an item and taps F. Near compares vectors
 * within 0.01. Because the engine is static and shared, tests must not run in parallel, which the
 * assembly attribute turns off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game through the example's own scenes and typed commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this field reboots the engine before every
    /// test.
    /// </summary>
    readonly Host host = new Host();

    void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    /// <summary>
    /// From the menu into the room; a state above 0 is set the game's own way once it has started.
    /// </summary>
    void Play(int gameState)
    {
        // A scene load takes effect at the end of a frame, so the press frame ends in the menu and
        // the 0.02 s wait is the room's first frame, in which every script gets Start.
        Run("press Play", "wait 0.02");
        if (gameState > 0)
        {
            Values.SetGameState(gameState);
        }
    }

    void PressF(params string[] items)
    {
        foreach (string item in items)
        {
            // The coordinates only place the pointer; what counts is the named object under it,
            // which must be active with an enabled BoxCollider to receive mouse events.
            Run("mouse 400 300 " + item, "key f");
        }
    }

    /// <summary>
    /// Throws if the object is hidden, because Find skips inactive objects.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    static GameValueHandler Values => Find<GameValueHandler>("GameSingletons");

    static string Story => Find<Text>("StoryText").text;

    static string Scene => SceneManager.GetActiveScene().name;

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, $"({actual.x}, {actual.y}, {actual.z}) is not near ({expected.x}, {expected.y}, {expected.z})");
    }

    [Fact]
    public void IntroStartsInStateZeroWalksTheCoupleInAndTellsTheFirstLineAfterSixSeconds()
    {
        Run("press Play");
        Assert.Equal("Game", Scene);
        // The room loads at the end of the press frame, so 295 room frames (5.9 s) pass before the
        // first checks and 305 (6.1 s) before the last.
        Run("wait 5.9");
        Assert.Equal(0, Values.GetGameState());
        Assert.Equal("", Story);
        Assert.Equal(-1000, Position("husbHearts").y);
        Assert.Equal(-1000, Position("wifeHearts").y);
        Near(Position("husbandStart"), Position("Husband"));
        Near(Position("wifeStart"), Position("Wife"));
        Run("wait 0.2");
        Assert.Equal(1, Values.GetGameState());
        Assert.Equal("It wasn't always this loud.", Story);
    }

    [Fact]
    public void FreeCameraMovesAndTurnsOnlyWhileNotZoomedIn()
    {
        Play(0);
        Transform camera = Camera.main.transform;
        Vector3 start = camera.position;
        // The assertion expects 2 units along +z: 50 frames × 0.02 s × cameraSpeed 2.
        Run("hold w 1");
        Near(start + new Vector3(0, 0, 2), camera.position);
        Run("hold e 0.5");
        Assert.True(camera.forward.x > 0.5f);

        // Clicking the hovered Lamp zooms in, after which neither moving nor turning keys may
        // change the camera.
        Run("mouse 400 300 Lamp", "click", "wait 1");
        Vector3 zoomed = camera.position;
        Quaternion turned = camera.rotation;
        Run("hold w 1", "hold e 0.5");
        Assert.Equal(zoomed, camera.position);
        Assert.Equal(turned, camera.rotation);
    }

    [Fact]
    public void InspectingAnItemOfTheCurrentStateZoomsInAndOutWithTheTooltip()
    {
        Play(1);
        Transform camera = Camera.main.transform;
        Transform toolTip = GameObject.Find("ToolTip").transform;
        Image cursor = Find<Image>("Cursor");
        Vector3 start = camera.position;
        Run("mouse 400 300 TV");
        // Hovering an item shows the arrow sprite, and hovering nothing restores the default.
        Assert.Equal("arrow", cursor.sprite.name);
        Run("mouse 400 300");
        Assert.Equal("default", cursor.sprite.name);

        Run("mouse 400 300 TV", "click", "wait 1");
        Near(Position("TV view"), camera.position);
        // The test only bounds the tooltip's y: below 301 while zoomed and above 399 after the
        // right click.
        Assert.True(toolTip.position.y < 301);
        Run("rclick", "wait 1");
        Near(start, camera.position);
        Assert.True(toolTip.position.y > 399);

        // The CD is asserted to leave the camera and its own renderer unchanged in state 1.
        Run("mouse 400 300 CD", "click", "key f", "wait 1");
        Assert.Equal("default", cursor.sprite.name);
        Near(start, camera.position);
        Assert.True(Find<MeshRenderer>("CD").enabled);
    }

    [Fact]
    public void StageOneSwitchesOffThreeDevicesCountingEachOnce()
    {
        Play(1);
        // Pressing the TV twice still counts once, so two distinct devices keep state 1 and the
        // third moves it to 2.
        PressF("TV", "TV", "Radio 1");
        Assert.False(Find<AudioSource>("TV").isPlaying);
        Assert.Equal(1, Values.GetGameState());
        PressF("Radio 2");
        Assert.Equal(2, Values.GetGameState());
        Assert.Equal(1, Values.heartHealth);
        Assert.Equal(Position("husbf2"), Find<CharacterHandler>("Husband").destination);
        Assert.Equal(Position("wifeFrame2"), Find<CharacterHandler>("Wife").destination);
    }

    [Fact]
    public void StageTwoStraightensTenFramesCountingEachOnce()
    {
        Play(2);
        PressF("PictureFrame 1", "PictureFrame 1");
        Assert.Equal(1, Values.fixedPictures);
        Assert.Equal(Quaternion.identity, GameObject.Find("PictureFrame 1").transform.localRotation);
        for (int i = 2; i <= 10; i++)
        {
            PressF("PictureFrame " + i);
        }
        Assert.Equal(3, Values.GetGameState());
        Assert.Equal(-1000, Position("husbFuming").y);
        Assert.Equal(-1000, Position("wifeFuming").y);
    }

    [Fact]
    public void StageThreeThrowsOutSevenPiecesOfTrash()
    {
        Play(3);
        // Repeated presses on the trash can alone do not finish the stage; it advances only after
        // the six papers and just over a second.
        PressF("FixTrashcan", "FixTrashcan", "FixTrashcan", "FixTrashcan", "FixTrashcan", "FixTrashcan", "FixTrashcan");
        Assert.Equal(3, Values.GetGameState());
        for (int i = 1; i <= 6; i++)
        {
            PressF("CrumbledPaper " + i);
        }
        Assert.Equal(3, Values.GetGameState());
        Run("wait 1.1");
        Assert.Equal(4, Values.GetGameState());
    }

    [Fact]
    public void StageFourEmptiesBothFruitBowls()
    {
        Play(4);
        GameObject bowl = GameObject.Find("FruitBowl 2");
        PressF("RottenFruit 1", "RottenFruit 2");
        Assert.False(bowl.activeSelf);
        Assert.Equal(4, Values.GetGameState());
        // The stage is expected to change a little over a second after the last fruit, not at
        // once.
        Run("wait 1.1");
        Assert.Equal(5, Values.GetGameState());
    }

    [Fact]
    public void StageFiveFlushesAndMovesOnAfterTwoSeconds()
    {
        Play(5);
        PressF("Toliet1");
        Assert.True(Find<AudioSource>("Toliet1").isPlaying);
        // Checks at 1.9 s and at 2.1 s after the flush bound a two-second delay.
        Run("wait 1.9");
        Assert.Equal(5, Values.GetGameState());
        Run("wait 0.2");
        Assert.Equal(6, Values.GetGameState());
    }

    [Fact]
    public void StageSixNeedsTheCdBeforeTheRadioPlays()
    {
        Play(6);
        PressF("radioOn");
        Assert.False(Find<AudioSource>("radioOn").isPlaying);
        // Once the CD is taken its renderer is off, and clicking where it was no longer zooms.
        PressF("CD");
        Assert.False(Find<MeshRenderer>("CD").enabled);
        Vector3 start = Camera.main.transform.position;
        Run("mouse 400 300 CD", "click", "wait 1");
        Near(start, Camera.main.transform.position);

        PressF("radioOn");
        Assert.True(Find<AudioSource>("radioOn").isPlaying);
        Assert.Equal(2, Values.heartHealth);
        Run("wait 2.1");
        Assert.Equal(7, Values.GetGameState());
    }

    [Fact]
    public void StageSevenNeedsTheTapeThenEndsOnTheEndScreenWhosePlayLeadsBack()
    {
        Play(7);
        PressF("tvOn");
        Assert.Equal(0, Values.heartHealth);
        PressF("VHS", "tvOn");
        Assert.Equal(2, Values.heartHealth);
        Assert.Equal(Position("husbandEnd"), Find<CharacterHandler>("Husband").destination);
        Assert.Equal(Position("wifeEnd"), Find<CharacterHandler>("Wife").destination);
        Assert.Equal(0, Position("husbHearts").y);
        Run("wait 2.1");
        Assert.Equal(8, Values.GetGameState());
        // State 8 lasts between 2.1 and 12.1 s of waiting, and the end screen follows 3 s after
        // state 9.
        Run("wait 10");
        Assert.Equal(9, Values.GetGameState());
        Run("wait 3");
        Assert.Equal("EndScreen", Scene);
        Run("press Play");
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void LampStopsHimTowardHerAndBelowZeroOffersAResetASecondLater()
    {
        Play(0);
        PressF("Lamp");
        Assert.Equal(-1, Values.heartHealth);
        Vector3 stopped = Position("Husband");
        // The assertions expect Reset to leave the Game scene with the husband where the lamp
        // stopped him, turned toward the wife; a second Reset lands in BackupScene.
        Run("press Reset", "wait 4");
        Assert.Equal("Game", Scene);
        Assert.Equal(stopped, Position("Husband"));
        Transform husband = GameObject.Find("Husband").transform;
        Vector3 towardWife = (Position("Wife") - husband.position).normalized;
        Near(towardWife, husband.forward);

        Run("press Reset");
        Assert.Equal("BackupScene", Scene);
    }

    [Fact]
    public void PotCallsHimOverWhileTolietChangesNothing()
    {
        Play(1);
        PressF("Pot");
        Assert.Equal(Position("Pot"), Find<CharacterHandler>("Husband").destination);
        Assert.Equal(1, Values.heartHealth);
        PressF("Toliet");
        Assert.Equal(1, Values.heartHealth);
        Assert.Equal(1, Values.GetGameState());
    }

    [Fact]
    public void HeartBarEasesTowardTheMeter()
    {
        Play(0);
        // With heartHealth 0 the left heart sits at -800; after adding 5, one frame moves it only
        // part way, and six seconds settle the hearts at ±400.
        Assert.Equal(-800, Position("LeftHeart").x);
        Values.IncrementHeartHealth(5);
        Run("wait 0.02");
        Assert.InRange(Position("LeftHeart").x, -799, -401);
        Run("wait 6");
        Near(new Vector3(-400, 0, 0), Position("LeftHeart"));
        Near(new Vector3(400, 0, 0), Position("RightHeart"));
    }

    [Fact]
    public void CursorImageReplacesTheSystemCursorAndFollowsTheMouse()
    {
        Play(0);
        // After the first room frame the system cursor is hidden, and the cursor image sits
        // exactly at the mouse position.
        Assert.False(Cursor.visible);
        Run("mouse 120 45");
        Assert.Equal(new Vector3(120, 45, 0), Position("Cursor"));
    }

    [Fact]
    public void CharacterIsAtItsDestinationOnlyOnceItHasArrived()
    {
        Play(0);
        NavMeshMovement husband = Find<NavMeshMovement>("Husband");
        // The husband is away from his destination when the room starts and is expected to arrive
        // within 4 s.
        Assert.False(husband.CheckIfAtDestination());
        Run("wait 4");
        Assert.True(husband.CheckIfAtDestination());
    }
}
