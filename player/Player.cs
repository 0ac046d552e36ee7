// The console player: the host's part of the engine. It builds the game's scenes in code, runs the frames,
// feeds the input it reads from standard input and prints what the frames drew and logged.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// These five names become children of the menu's stand, in this order, so Arr_Helicopters[i]
    /// is the child named Aircraft[i]; in a mission the same names become children of the player,
    /// each with an F16_Store_Script.
    /// </summary>
    static readonly string[] Aircraft = { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" };

    static void Main(string[] args)
    {
        // Every Host.Log line is echoed to standard output as it happens, so log lines show up
        // between command outputs.
        Host.Logged += Console.WriteLine;
        // The first argument picks the scene, MainMenu by default; prefs are read from
        // playerprefs.txt in the working directory and saved back there at the end.
        Start(args.Length > 0 ? args[0] : "MainMenu", "playerprefs.txt");
        string line;
        // QuitRequested is tested before reading, so a command that calls Application.Quit ends
        // the loop without reading another line; end of input or a trimmed "quit" line also ends
        // it.
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Execute(line));
        PlayerPrefs.Save();
    }

    /// <summary>A fresh start in the named scene, with the prefs that prefsFile holds (none when null), and one frame.</summary>
    public static void Start(string scene, string prefsFile = null)
    {
        // Reset must come first: it calls PlayerPrefs.Open(null), which would wipe prefs opened
        // before it.
        Host.Reset();
        PlayerPrefs.Open(prefsFile);
        // Screen fields are static and scripts can change them, so each start sets them back to
        // 1280x720.
        Screen.width = 1280;
        Screen.height = 720;
        // Build order: index 0 MainMenu, 1 to 8 Mission1 to Mission8, all built by the same
        // Mission method, 9 SelectionMenu, 10 SelectionMenu1, 11 AdsTest.
        // Application.LoadLevel(int) indexes this list.
        Host.Scenes = Enumerable.Range(1, 8).Select(i => ("Mission" + i, (Action)Mission)).Prepend(("MainMenu", MainMenu))
            .Append(("SelectionMenu", SelectionMenu)).Append(("SelectionMenu1", SelectionMenu1)).Append(("AdsTest", AdsTest)).ToList();
        // An unknown scene name gives index -1, which Load logs as not in the build, leaving the
        // emptied scene.
        Host.Load(Host.Scenes.FindIndex(s => s.name == scene));
        // This first frame runs Start and OnGUI, so "show" has something to print before any
        // input.
        Host.Frame();
    }

    /// <summary>Runs one command line; input commands run at least one frame. Returns what it prints.</summary>
    public static string Execute(string line)
    {
        // Only single spaces separate tokens; empty entries from repeated spaces are dropped.
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line runs no frame.
        if (a.Length == 0) return "";
        try
        {
            // A missing argument throws IndexOutOfRangeException, a bad number FormatException,
            // and an unknown key name or object name ArgumentException; the catch below reports
            // each of these without running a frame.
            switch (a[0])
            {
                // The click lasts one frame: the frame run at the end reads it in its GUI pass,
                // and Input.EndFrame then clears it.
                case "click": Input.click = new Vector2(Number(a[1]), Number(a[2])); break;
                // Unlike click, hold persists across frames until release, and its point also
                // drives RepeatButton and the sliders.
                case "hold": Input.held = true; Input.point = new Vector2(Number(a[1]), Number(a[2])); break;
                case "release": Input.held = false; break;
                case "key": Input.keyDown = Enum.Parse<KeyCode>(a[1]); break;
                // An axis keeps its value until set again or until the next Start.
                case "axis": Input.axes[a[1]] = Number(a[2]); break;
                case "drag": Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(a[1]), Number(a[2])) } }; break;
                case "lift": Input.touches = new[] { new Touch { phase = TouchPhase.Ended } }; break;
                // Both objects' scripts get OnCollisionEnter now, and then the frame runs.
                case "collide": Host.Collide(Named(a[1]), Named(a[2])); break;
                case "wait":
                    // Seconds become frames of Host.Step: "wait 1" gives round(30) = 30 frames,
                    // "wait 0.1" gives 3, and anything under half a step still runs 1. It returns
                    // early, so no extra frame follows.
                    for (int i = Math.Max(1, (int)Math.Round(Number(a[1]) / Host.Step)); i > 0; i--) Host.Frame();
                    return "";
                // Query commands return before the frame, so they never advance time. This one
                // prints the last frame's OnGUI output in draw order.
                case "show": return string.Concat(Host.Drawn.Select(d => $"{d.Kind} {d.Rect} \"{d.Text}\" {d.Image}\n"));
                // Only objects active in the hierarchy are listed, with world positions.
                case "objects": return string.Concat(Host.Active().Select(g => $"{g.name} [{g.tag}] {g.transform.position}\n"));
                case "prefs": return string.Concat(PlayerPrefs.All.Select(p => $"{p.Key}={p.Value}\n"));
                default: return "error: unknown command " + a[0] + "\n";
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only these three exception types are caught here; script exceptions inside a frame
            // are logged by Host.Call instead.
            return "error: " + e.Message + "\n";
        }
        // Input commands fall through to here: this frame reads the input, then EndFrame clears
        // the one-frame parts.
        Host.Frame();
        return "";
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same under any locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Only active objects match, and the earliest created wins among duplicate names.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object is named " + name);

    /// <summary>
    /// The position is set after parenting, so "at" is relative to the parent.
    /// </summary>
    static GameObject Child(string name, GameObject parent, Vector3 at)
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        g.transform.localPosition = at;
        return g;
    }

    static GameObject Placed(string name, Vector3 at)
    {
        var g = new GameObject(name);
        g.transform.position = at;
        return g;
    }

    /// <summary>
    /// Named role1 through role8, one per mission, so "show" prints which texture a control drew.
    /// </summary>
    static Texture2D[] Textures(string role) => Enumerable.Range(1, 8).Select(i => new Texture2D(1, 1) { name = role + i }).ToArray();

    static void MainMenu()
    {
        GameObject stand = Placed("Helicopters", Vector3.zero);
        // While a scene builds, AddComponent does not call Awake, because Host.Load suppresses it;
        // so every field set below is in place before any Awake runs.
        var menu = new GameObject("MainMenu");
        // The AudioSource must sit on the controller's own object, since Component.audio looks
        // only there.
        menu.AddComponent<AudioSource>();
        var controller = menu.AddComponent<MainMenuController>();
        controller.ClickSound = new AudioClip();
        controller.Arr_Helicopters = Aircraft.Select(n => Child(n, stand, Vector3.zero)).ToArray();
        var camera = Placed("MainCamera", new Vector3(0, 5, -20)).AddComponent<CameraControl>();
        camera.target = stand.transform;
        camera.distance = 12;
        camera.height = 4;
        var ads = new GameObject("Ads");
        ads.AddComponent<ADsScript>();
        ads.AddComponent<GamePlayAds>();
    }

    static void Mission()
    {
        // The Player tag lets other scripts find this object with FindGameObjectWithTag.
        GameObject player = Placed("Player", new Vector3(0, 40, 0));
        player.tag = "Player";
        var control = player.AddComponent<HelicopterControlScript>();
        player.AddComponent<AudioSource>();
        foreach (string n in Aircraft) Child(n, player, Vector3.zero).AddComponent<F16_Store_Script>();
        var weapon = player.AddComponent<Helicopter_Weapon_Script>();
        // Prefabs stay out of the scene list, so they never update and Find never sees them. Their
        // clones are named "Name(Clone)"; for example, EnemyMissile gives "EnemyMissile(Clone)",
        // which is a name Helicopter_Weapon_Script.OnCollisionEnter counts as damage.
        weapon.BulletPrefab = Host.Prefab("Bullet");
        weapon.RocketPrefab = Host.Prefab("RocketProjectile");
        weapon.HomingMissilePrefab = Host.Prefab("HomingMissilePrefab");
        weapon.BombPrefab = Host.Prefab("Bomb");
        // Launchers sit 2 units to each side of the player and 1 unit below it.
        weapon.RightLauncher = Child("RightLauncher", player, new Vector3(2, -1, 0)).transform;
        weapon.LeftLauncher = Child("LeftLauncher", player, new Vector3(-2, -1, 0)).transform;

        Placed("MainCamera", new Vector3(0, 45, -10)).AddComponent<SmoothFollow>();
        var hud = new GameObject("GamePlayGUI");
        hud.AddComponent<AudioSource>();
        var gui = hud.AddComponent<GamePlayGUI>();
        gui.TargetLockedClip = new AudioClip();
        // The HUD is wired to the scripts on the player object.
        gui.HelicopterWeaponScript = weapon;
        gui.HelicopterScript = control;
        new GameObject("Ads").AddComponent<GamePlayAds>();
        var light = new GameObject("Light");
        light.AddComponent<Light>();
        light.AddComponent<Light_Pulse_Script>();

        GameObject missile = Host.Prefab("EnemyMissile"), explosion = Host.Prefab("Explosion"), smoke = Host.Prefab("Smoke");
        // Tank tags all three tanks "Enemy", so Helicopter_Weapon_Script.Start collects exactly
        // these three as targets; the soldiers stay Untagged.
        Tank("Tank_APC", new Vector3(50, 0, 100)).AddComponent<Tank_APC_Script>().explosion_Prefab = explosion;
        GameObject ml = Tank("Tank_ML", new Vector3(-60, 0, 100));
        var mlScript = ml.AddComponent<Tank_ML_Script>();
        mlScript.MissilePrefab = missile;
        mlScript.RightLauncher = Child("RightLauncher", ml, new Vector3(1.5f, 2, 0)).transform;
        mlScript.LeftLauncher = Child("LeftLauncher", ml, new Vector3(-1.5f, 2, 0)).transform;
        mlScript.explosion_Prefab = explosion;
        mlScript.smoke = smoke;
        GameObject n1 = Tank("Tank_N1", new Vector3(0, 0, 150));
        var n1Script = n1.AddComponent<Tank_N1_Script>();
        n1Script.MissilePrefab = missile;
        // GetChild(0).GetChild(0) is the Turret object that Tank places under Body.
        n1Script.Turret = n1.transform.GetChild(0).GetChild(0).gameObject;
        n1Script.MissileTube = Child("MissileTube", n1, new Vector3(0, 3, 0)).transform;
        n1Script.explosion_Prefab = explosion;
        n1Script.smoke = smoke;

        GameObject rocket = Host.Prefab("EnemyRocket"), bullet = Host.Prefab("EnemyBullet");
        Soldier("Marine_Troop_rifle", new Vector3(0, 0, 260), new Vector3(0, 0, 150), rocket, bullet, explosion);
        Soldier("Marine_Troop_RocketGun", new Vector3(-40, 0, 170), new Vector3(-40, 0, 150), rocket, bullet, explosion);
        // An object with no components, reachable only by its name.
        Placed("EnemyGroup3", new Vector3(0, 0, 200));
        new GameObject("Activation").AddComponent<activation>();
    }

    /// <summary>A tank tagged "Enemy", with a child that has a child (the smoke's place) and an Animator.</summary>
    static GameObject Tank(string name, Vector3 at)
    {
        GameObject tank = Placed(name, at);
        tank.tag = "Enemy";
        GameObject body = Child("Body", tank, Vector3.zero);
        Child("Turret", body, new Vector3(0, 2, 0));
        body.AddComponent<Animator>();
        return tank;
    }

    static void Soldier(string name, Vector3 at, Vector3 spot, GameObject rocket, GameObject bullet, GameObject explosion)
    {
        GameObject soldier = Placed(name, at);
        soldier.AddComponent<Animation>();
        var script = soldier.AddComponent<SoldiersScript>();
        // The destination is a separate root object, so it stays put while the soldier moves.
        script.Destination = Placed(name + "_Destination", spot).transform;
        script.ExplosionPrefab = explosion;
        var weapon = soldier.AddComponent<SoldierWeapon>();
        weapon.RocketPrefab = rocket;
        weapon.BulletPrefab = bullet;
        weapon.RocketLauncher = Child("Launcher", soldier, new Vector3(0, 1.5f, 0));
    }

    static void SelectionMenu()
    {
        var menu = new GameObject("SelectionMenu");
        var selection = menu.AddComponent<SelectionMenuScript>();
        selection.BackgroundGUITex = menu.AddComponent<GUITexture>();
        selection.LevelTexArr = Textures("Level");
        selection.LevelHoverTexArr = Textures("LevelHover");
        selection.LevelLockTexArr = Textures("LevelLock");
        // Eight styles with no background, one per level button, so these buttons show no image.
        selection.BtnTexture = Enumerable.Range(0, 8).Select(i => new GUIStyle()).ToArray();
        new GameObject("Ads").AddComponent<GamePlayAds>();
    }

    static void SelectionMenu1()
    {
        var menu = new GameObject("SelectionMenu1");
        var selection = menu.AddComponent<SelectionMenuScript1>();
        selection.BackgroundGUITex = menu.AddComponent<GUITexture>();
        selection.LevelTexArr = Textures("Level");
    }

    static void AdsTest() => new GameObject("AdsTest").AddComponent<NewBehaviourScript>();
}
