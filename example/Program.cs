// Does Unity's part: builds the scenes in code, wired as the inspector would, runs frames, and turns
// typed lines into the calls that a button or the engine makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    // The panels and buttons that the status line reports.
    static List<GameObject> ui = new List<GameObject>();

    /// <summary>
    /// Runs until standard input ends, when ReadLine returns null, so piping in a file of commands
    /// replays it and then exits.
    /// </summary>
    public static void Main()
    {
        // The menu is built and has run one frame before the first status line is printed.
        Start();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        // Engine.Load calls this builder to create the scene's objects, so it must be set before
        // the load below, or the scene would come up empty.
        SceneManager.builder = Build;
        Engine.Load("MainMenu");
        // Load has already run each new script's OnEnable and Start, and this frame gives them
        // their first Update.
        Engine.Frame();
    }

    // A Collider argument names the object whose collider it is.
    public static string Run(string line)
    {
        // Splits into at most two parts, the command and everything after its first space, so an
        // argument may hold spaces: "Slider.value 0.25" gives ["Slider.value", "0.25"]. An empty
        // line gives no parts, fails on words[0], and the catch reports it.
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // "MainMenu.BtnClick" gives ["MainMenu", "BtnClick"]. A command without a dot fails on
            // name[1] below, but the frames branch never reads it.
            var name = words[0].Split('.');
            if (words[0] == "frames")
            {
                // Runs N - 1 frames because the Frame after the branch adds one more. For "frames
                // 3" the loop runs for i = 3 and i = 2, and the extra frame makes 3. Both "frames
                // 1" and "frames 0" run one frame.
                for (int i = int.Parse(words[1]); i > 1; i--)
                {
                    Engine.Frame();
                }
            }
            else
            {
                // Matches the type by simple name among all types in the assembly that holds
                // MainMenu. When nothing matches, First throws and the catch reports it.
                var type = typeof(MainMenu).Assembly.GetTypes().First(t => t.Name == name[0]);
                // Fields are found only if public, whether static or instance. Methods are found
                // only if they are instance methods, public or not, so a static method name finds
                // nothing.
                var member = (MemberInfo)type.GetField(name[1], BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                    ?? type.GetMethod(name[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // A static field needs no active object.
                var target = member is FieldInfo { IsStatic: true } ? null : Object.FindObjectOfType(type) ?? throw new Exception(name[0] + " is not active");
                if (member is FieldInfo field)
                {
                    // Converts the argument text to the field's type, such as "true" to bool or
                    // "0.25" to float. A command with no argument fails on words[1].
                    field.SetValue(target, Convert.ChangeType(words[1], field.FieldType));
                }
                else
                {
                    // When neither a field nor a method matched, member is null, and the call
                    // below throws; the catch reports it.
                    var method = (MethodInfo)member;
                    // Every parameter receives the same single argument. A Collider parameter gets
                    // the Collider of the active object with that name, so
                    // "NavmeshController.OnTriggerEnter Foot" passes Foot's collider. A method
                    // with no parameters never reads words[1].
                    method.Invoke(target, method.GetParameters().Select(p => p.ParameterType == typeof(Collider)
                        ? GameObject.Find(words[1]).GetComponent<Collider>() : Convert.ChangeType(words[1], p.ParameterType)).ToArray());
                }
            }
            // Every command, frames included, ends with one frame. That lets Update react to a
            // changed field and performs any pending scene load before the status is read.
            Engine.Frame();
            return Status();
        }
        catch (Exception e)
        {
            // Invoke wraps an exception thrown inside the called method in a
            // TargetInvocationException, so the inner exception carries the message that names the
            // real cause.
            return $"can't follow '{line}': {(e.InnerException ?? e).Message} (type Component.Method [argument], Component.field value or frames N)";
        }
    }

    public static string Status()
    {
        var status = $"scene {SceneManager.sceneName} | coins {Data.Instance.GetCoins()} | player {Data.Instance.GetPlayer()} | owned {Data.Instance.GetPurchasedPlayer()}";
        // Only the menu builds an AudioSource and only gameplay builds a NavmeshController, so
        // these lookups decide which scene's extra fields are added.
        var music = Object.FindObjectOfType<AudioSource>();
        var enemy = Object.FindObjectOfType<NavmeshController>();
        if (music != null)
        {
            // Lists every registered UI object that is active, adding the fill of those that carry
            // an Image, which are the two loading panels.
            status += $" | quality {QualitySettings.GetQualityLevel()} | volume {AudioListener.volume:0.##} | music {(music.isPlaying ? music.clip.name : "off")}"
                + $" | awake {Screen.sleepTimeout == SleepTimeout.NeverSleep} | timeline {Object.FindObjectOfType<PlayableDirector>().state}"
                + $" | camera {Object.FindObjectOfType<MainMenuCamera>().transform.position} | active: "
                + string.Join(", ", ui.Where(o => o.activeSelf).Select(o => o.name + (o.GetComponent<Image>() is Image bar ? $" {bar.fillAmount:0.##}" : "")));
        }
        if (enemy != null)
        {
            var animator = enemy.GetComponent<Animator>();
            // The running list covers every object with an AICharacterControl, the bystanders,
            // whose Animator has isRun set.
            status += $" | enemy to {enemy.GetComponent<NavMeshAgent>().destination} isAttack {animator.GetBool("isAttack")} isRun {animator.GetBool("isRun")}"
                + $" | running: {string.Join(", ", Engine.objects.Where(o => o.GetComponent<AICharacterControl>() != null && o.GetComponent<Animator>().GetBool("isRun")).Select(o => o.name))}"
                + $" | head faces {Object.FindObjectOfType<LookAtHead>().transform.forward} | mover x {Object.FindObjectOfType<MoveBetweenPoints>().transform.position.x:0.##}";
        }
        return status;
    }

    /// <summary>
    /// Engine.Load calls this through SceneManager.builder. Any name other than MainMenu, such as
    /// "GamePlay" or "GamePlay 2", builds the gameplay scene.
    /// </summary>
    static void Build(string scene)
    {
        // Emptied because the previous scene's objects were dropped by the load.
        ui.Clear();
        if (scene == "MainMenu")
        {
            BuildMenu();
        }
        else
        {
            BuildGamePlay();
        }
    }

    /// <summary>
    /// Creates a named object in the given active state and registers it, so Status reports it.
    /// </summary>
    static GameObject Ui(string name, bool active)
    {
        var panel = new GameObject(name);
        panel.SetActive(active);
        ui.Add(panel);
        return panel;
    }

    static void BuildMenu()
    {
        new GameObject("MyIAPManager").AddComponent<MyIAPManager>();
        // VungleScript's Start subscribes to Vungle's finish event, so the script has to exist in
        // the menu for a Vungle video to credit coins.
        new GameObject("VungleScript").AddComponent<VungleScript>();
        var sound = new GameObject("SoundManger").AddComponent<SoundManger>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        // clickSound is left null.
        sound.menuMusic = new AudioClip { name = "menuMusic" };

        // The selection script sits on the inactive selectionPannel, and Engine starts only
        // scripts on active objects, so its OnEnable and Start wait until the panel is shown.
        var selection = Ui("selectionPannel", false).AddComponent<ObjectSelection>();
        selection.character = new GameObject[4];
        selection.camePosList = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            selection.camePosList[i] = new GameObject("camePos" + i).transform;
            // Gives one camera stop per character, at x = 0, 4, 8 and 12, each at y = 1 and z =
            // -5.
            selection.camePosList[i].position = new Vector3(4 * i, 1, -5);
        }
        // Price per character index, so character 1 costs 300.
        selection.price = new[] { 0, 300, 600, 1000 };
        selection.mainMenuCamera = new GameObject("Main Camera").AddComponent<MainMenuCamera>();
        selection.mainMenuCamera.target = selection.camePosList[0];
        selection.totalCoins = new GameObject("totalCoins").AddComponent<Text>();
        selection.priceText = new GameObject("priceText").AddComponent<Text>();
        selection.BtnNext = Ui("BtnNext", true);
        selection.BtnPrevious = Ui("BtnPrevious", false);
        selection.buyButton = Ui("buyButton", false);
        selection.pricePannel = Ui("pricePannel", false);
        selection.selectButton = Ui("selectButton", true);
        selection.errorPannel = Ui("errorPannel", false);
        selection.UnloackAllbutton = Ui("UnloackAllbutton", true);
        selection.loadingPannel = Ui("loadingPannel", false);
        // The bar sits on the panel itself, so Status prints the panel's fill next to its name.
        selection.loadingbar = selection.loadingPannel.AddComponent<Image>();

        var menu = new GameObject("Canvas").AddComponent<MainMenu>();
        menu.mainMenu = Ui("mainMenu", true);
        menu.settingPannel = Ui("settingPannel", false);
        menu.lostDataPannel = Ui("lostDataPannel", false);
        // This is the same object that holds ObjectSelection, so showing it is what starts that
        // script.
        menu.selectionPannel = selection.gameObject;
        menu.selection = selection;
        menu.soundBar = new GameObject("soundBar").AddComponent<Slider>();
        // Starts at 1, matching AudioListener.volume's initial value.
        menu.soundBar.value = 1;

        var loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();
        loader.timeline = loader.gameObject.AddComponent<PlayableDirector>();
        loader.SkipButton = Ui("SkipButton", true);
        // Named loaderPannel so that Find and the status keep it apart from the selection's
        // loadingPannel.
        loader.loadingPannel = Ui("loaderPannel", false);
        loader.loagingBar = loader.loadingPannel.AddComponent<Image>();
    }

    // GamePlay and GamePlay 2; Bystander3 stands outside the crowd's radius.
    static void BuildGamePlay()
    {
        // The player has no Collider of its own; Foot carries the tagged collider that a command
        // passes to OnTriggerEnter.
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(0, 0, -5);
        var foot = new GameObject("Foot") { tag = "fightingOrgan" };
        foot.AddComponent<Collider>();
        Actor("Enemy", new Vector3(10, 0, 10)).AddComponent<NavmeshController>();
        // The centre stays at the origin, so the bystanders stand 5, 20 and 50 units from it.
        var crowd = new GameObject("AreaCenter").AddComponent<NearObjectController>();
        crowd.areaCenterPoint = crowd.transform;
        Actor("Bystander1", new Vector3(5, 0, 0)).AddComponent<AICharacterControl>();
        Actor("Bystander2", new Vector3(0, 0, 20)).AddComponent<AICharacterControl>();
        Actor("Bystander3", new Vector3(50, 0, 0)).AddComponent<AICharacterControl>();
        var head = new GameObject("Head").AddComponent<LookAtHead>();
        // Sits 10 units along z from Player's start at (0, 0, -5) until a test moves the player.
        head.transform.position = new Vector3(5, 0, -5);
        head.target = player.transform;
        new GameObject("Mover").AddComponent<MoveBetweenPoints>();
    }

    /// <summary>
    /// Gives each actor the NavMeshAgent, Animator and Collider that the scripts use; the Collider
    /// is what Physics.OverlapSphere finds.
    /// </summary>
    static GameObject Actor(string name, Vector3 position)
    {
        var actor = new GameObject(name);
        actor.transform.position = position;
        actor.AddComponent<NavMeshAgent>();
        actor.AddComponent<Animator>();
        actor.AddComponent<Collider>();
        return actor;
    }
}
