/*
 * Drives the game as a text program: the constructor boots the engine with a four-scene build list
 * and Build as its scene callback. Run turns one typed command into mouse, key or button input and
 * a number of engine frames. Show then prints each object whose printed view changed. The engine
 * calls Build on every load, whether from Boot or from a scene change the scripts request, and all
 * objects are made in code, with both room scenes built by BuildRoom. Between calls only shown and
 * itemCount are kept, and Show runs after every parsed command so its diff is against the last
 * print.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scenes in code (no scene files), runs typed commands as input
/// and frames, and prints what changed on screen after each.
/// </summary>
public class Host
{
    /// <summary>
    /// Index 0 is booted first, and a load by name looks its index up here, so this order decides
    /// which scene a load reaches.
    /// </summary>
    public static readonly string[] BuildList = { "MainMenu", "Game", "BackupScene", "EndScreen" };

    /// <summary>
    /// Last printed view per object; Show replaces it wholesale, so objects of an unloaded scene
    /// drop out without a line.
    /// </summary>
    Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();
    int itemCount;

    /// <summary>
    /// shown starts empty, so this first Show prints every object of the menu.
    /// </summary>
    public Host()
    {
        Engine.Boot(BuildList, Build);
        Show();
    }

    public void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "mouse":
                    // Limit 3 keeps names with spaces whole, e.g. "400 300 Radio 1"; with only two
                    // words the pointer is over nothing.
                    string[] mouse = rest.Split(' ', 3);
                    Engine.mousePosition = new Vector3(Number(mouse[0]), Number(mouse[1]), 0);
                    Engine.hovered = mouse.Length > 2 ? Named(mouse[2]) : null;
                    Frames(1);
                    break;
                case "click":
                case "rclick":
                    // The button counts as pressed in exactly the one frame that follows, because
                    // the engine clears it at the end of each frame.
                    Engine.ClickMouse(words[0] == "click" ? 0 : 1);
                    Frames(1);
                    break;
                case "key":
                    Hold(rest, 1);
                    break;
                case "hold":
                    string[] hold = rest.Split(' ');
                    // "hold w 1" holds w for 50 frames; a missing duration throws and is caught
                    // below.
                    Hold(hold[0], Seconds(hold[1]));
                    break;
                case "press":
                    // Invokes the listeners directly, outside any frame, then runs one frame; a
                    // missing object or Button does nothing but print Named's message.
                    Named(rest)?.GetComponent<Button>()?.onClick.Invoke();
                    Frames(1);
                    break;
                case "wait":
                    Frames(Seconds(rest));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read: " + line);
            return;
        }
        Show();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Whole 0.02 s frames: 5.9 gives 295 and 1.1 gives 55; anything under a frame becomes 1, so
    /// every command advances time.
    /// </summary>
    static int Seconds(string text) => Math.Max(1, (int)Math.Round(Number(text) / Engine.FrameTime));

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no object shown named " + name);
        }
        return found;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// GetKeyDown sees the key only in the first frame, since the engine clears keysDown after each
    /// frame; GetKey sees it in all of them.
    /// </summary>
    static void Hold(string key, int frames)
    {
        Engine.PressKey(key);
        Frames(frames);
        Engine.ReleaseKey(key);
    }

    /// <summary>
    /// Prints a line for each object whose shown state differs from the last time.
    /// </summary>
    public void Show()
    {
        // Engine order keeps the lines in creation order; a new object always prints, having no
        // earlier view, and a vanished one prints nothing.
        var now = new Dictionary<GameObject, string>();
        foreach (GameObject o in Engine.objects)
        {
            now[o] = View(o);
            if (!shown.TryGetValue(o, out string before) || before != now[o])
            {
                Console.WriteLine(now[o]);
            }
        }
        shown = now;
    }

    static string View(GameObject o)
    {
        // Two decimals, so a change under 0.005 in every component prints nothing.
        Vector3 p = o.transform.position;
        Quaternion r = o.transform.rotation;
        string view = string.Format(CultureInfo.InvariantCulture, "{0} at ({1:F2}, {2:F2}, {3:F2}) turned ({4:F2}, {5:F2}, {6:F2}, {7:F2})", o.name, p.x, p.y, p.z, r.x, r.y, r.z, r.w);
        foreach (Component component in o.GetComponents<Component>())
        {
            if (component is Text text)
            {
                view += " text \"" + text.text + "\"";
            }
            if (component is Image image)
            {
                view += " sprite " + image.sprite?.name;
            }
            if (component is AudioSource audio && audio.isPlaying)
            {
                view += " audio playing";
            }
            if (component is Behaviour behaviour && !behaviour.enabled)
            {
                view += " " + component.GetType().Name + " off";
            }
        }
        return o.activeSelf ? view : view + " hidden";
    }

    /// <summary>
    /// Resets the item row first; both room scenes fall to the else branch.
    /// </summary>
    void Build(string scene)
    {
        itemCount = 0;
        if (scene == "MainMenu")
        {
            PlayButton(new GameObject("MainMenu").AddComponent<MainMenu>().PlayGame);
        }
        else if (scene == "EndScreen")
        {
            PlayButton(new GameObject("EndScreen").AddComponent<EndScreen>().PlayGame);
        }
        else
        {
            BuildRoom();
        }
    }

    static void PlayButton(UnityAction playGame)
    {
        new GameObject("Play").AddComponent<Button>().onClick.AddListener(playGame);
    }

    /// <summary>
    /// Game and BackupScene: made in the order that the scripts' Start methods need.
    /// </summary>
    void BuildRoom()
    {
        // The engine sends Start in the order components were added, so the order of these blocks
        // is the order the scripts start in.
        CharacterHandler husband = Character("Husband", -2);
        CharacterHandler wife = Character("Wife", 2);
        husband.significantOther = wife.gameObject;
        wife.significantOther = husband.gameObject;

        GameObject camera = Place("Main Camera", 0, 1.6f, -6);
        camera.AddComponent<Camera>();
        GameObject singletons = new GameObject("GameSingletons");
        GameValueHandler values = singletons.AddComponent<GameValueHandler>();
        values.heartHealth = 0;
        values.maxHeartHealth = 10;
        MainCameraHandler cameraHandler = singletons.AddComponent<MainCameraHandler>();
        cameraHandler.cameraContainer = camera;
        cameraHandler.cameraSpeed = 2;
        cameraHandler.rotationSpeed = 2;

        GameObject canvas = new GameObject("Canvas");
        RectTransform canvasRect = canvas.AddComponent<RectTransform>();
        canvasRect.rect = new Rect { height = 600 };
        HeartBarHandler heartBar = canvas.AddComponent<HeartBarHandler>();
        heartBar.heartSpeed = 2;
        heartBar.leftHeart = new GameObject("LeftHeart");
        heartBar.rightHeart = new GameObject("RightHeart");
        GameObject storyText = new GameObject("StoryText");
        storyText.AddComponent<Text>();
        canvas.AddComponent<StoryGui>().textFrame = storyText;
        GameObject reset = new GameObject("Reset");
        reset.AddComponent<Button>();
        canvas.AddComponent<GameOverScreen>().resetButtonObj = reset;
        ToolTipGui toolTipGui = canvas.AddComponent<ToolTipGui>();
        toolTipGui.canvas = canvasRect;
        toolTipGui.speed = 6;
        GameObject toolTip = new GameObject("ToolTip");
        toolTip.AddComponent<RectTransform>().rect = new Rect { height = 100 };
        // A private [SerializeField], set the way the inspector would.
        typeof(ToolTipGui).GetField("toolTip", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toolTipGui, toolTip);

        GameObject cursor = new GameObject("Cursor");
        cursor.AddComponent<Image>();
        MouseCursor mouseCursor = cursor.AddComponent<MouseCursor>();
        // Blank placeholder sprites.
        mouseCursor.defaultCursor = new Sprite { name = "default" };
        mouseCursor.openCursor = new Sprite { name = "open" };
        mouseCursor.arrowCursor = new Sprite { name = "arrow" };

        // Empty markers: only name and position matter, and the tests compare character positions
        // and destinations with them.
        Place("husbandStart", -1, 0, 0);
        Place("wifeStart", 1, 0, 0);
        Place("husbf2", -4, 0, 2);
        Place("wifeFrame2", 4, 0, 2);
        Place("husbandEnd", -0.5f, 0, 1);
        Place("wifeEnd", 0.5f, 0, 1);
        Place("husbHearts", -2, 2, -3);
        Place("wifeHearts", 2, 2, -3);
        Place("husbFuming", -2, 2, -3);
        Place("wifeFuming", 2, 2, -3);

        // Slots run in creation order: the TV at x -25, the radios at -23.5 and -22, and the
        // frames from -20.5 to -7.
        TV tv = Item<TV>("TV", 1);
        tv.music = Sound(tv, true);
        for (int i = 1; i <= 2; i++)
        {
            Radio radio = Item<Radio>("Radio " + i, 1);
            radio.music = Sound(radio, true);
        }
        for (int i = 1; i <= 10; i++)
        {
            PictureFrame frame = Item<PictureFrame>("PictureFrame " + i, 2);
            frame.music = Sound(frame, false);
            // Each frame starts rolled 15 degrees about its own z, away from the identity
            // rotation.
            frame.transform.Rotate(0, 0, 15, Space.Self);
        }
        for (int i = 1; i <= 6; i++)
        {
            Item<CrumbledPaper>("CrumbledPaper " + i, 3);
        }
        Item<FixTrashcan>("FixTrashcan", 3);
        for (int i = 1; i <= 2; i++)
        {
            Item<RottenFruit>("RottenFruit " + i, 4).fruitBowl = Place("FruitBowl " + i, i, 1, 6);
        }
        Toliet1 flush = Item<Toliet1>("Toliet1", 5);
        flush.music = Sound(flush, false);
        Item<CD>("CD", 6);
        radioOn radioOn = Item<radioOn>("radioOn", 6);
        radioOn.music = Sound(radioOn, false);
        Item<VHS>("VHS", 7);
        Item<tvOn>("tvOn", 7);
        Item<Lamp>("Lamp", -1);
        Item<Pot>("Pot", -1);
        Item<Toliet>("Toliet", -1);
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// NavMeshMovement is added before NavMeshAgent, so its Start comes first.
    /// </summary>
    static CharacterHandler Character(string name, float x)
    {
        GameObject o = Place(name, x, 0, -3);
        CharacterHandler handler = o.AddComponent<CharacterHandler>();
        handler.character = o;
        handler.baseSpeed = 1.5f;
        handler.rotateSpeed = 3;
        o.AddComponent<NavMeshMovement>();
        o.AddComponent<NavMeshAgent>();
        return handler;
    }

    /// <summary>
    /// An item in a row along the wall, with its camera position a little in front of it.
    /// </summary>
    T Item<T>(string name, int neededGameState) where T : CameraMovement, new()
    {
        float x = itemCount++ * 1.5f - 25;
        GameObject o = Place(name, x, 1, 5);
        o.AddComponent<BoxCollider>();
        o.AddComponent<MeshRenderer>();
        T item = o.AddComponent<T>();
        item.neededGameState = neededGameState;
        // The view point is 1.5 in front of the item, at the same x and height and at z 3.5.
        item.cameraPosition = Place(name + " view", x, 1, 3.5f);
        return item;
    }

    static AudioSource Sound(Component item, bool playing)
    {
        // A new source is enabled, so Play makes it playing before any frame.
        AudioSource source = item.gameObject.AddComponent<AudioSource>();
        if (playing)
        {
            source.Play();
        }
        return source;
    }
}
