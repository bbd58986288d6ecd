/*
 * Builds one playable level in code and then plays it from text, one input line at a time. The
 * constructor asks for the named scene and creates every object through Add, which names, tags and
 * places an object, attaches components in the order given and points each Timeline at the "Group
 * B" clock. The constructor then wires the components to one another, setting one private field
 * through reflection. Run turns each line into a command (contact messages, waiting frames, share,
 * dump) or into a set of held buttons for one frame. Frame advances the engine and prints the
 * player's state and both global clocks, and Dump lists objects and their public fields, formatted
 * by Show. The player field is set once here and read by every Frame.
 */
using System;
using System.Linq;
using System.Reflection;
using Chronos;
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;

/// <summary>
/// Does the engine's part: builds one level in code from the scripts, as a scene load would, and
/// plays it one frame per input line.
/// </summary>
public class Level
{
    /// <summary>
    /// The words that count as held input. Any other word on an input line is printed as unknown
    /// and dropped, so a new input name has to be added here. Held words are passed to Engine.Frame
    /// exactly as written, "Horizontal=1" included.
    /// </summary>
    static readonly string[] buttons = { "Shift", "C", "Z", "Q", "W", "esc", "Jump", "Crouch", "Space", "UpArrow", "Horizontal=1", "Horizontal=-1" };
    public readonly GameObject player;
    /// <summary>
    /// Counts the frames played. It goes up after each engine frame and before printing, so the
    /// first frame line reads "frame 1".
    /// </summary>
    int frame;

    public Level(string scene = "level1")
    {
        SceneManager.LoadScene(scene);
        // The object carries two GlobalClock components that differ only by key. GetComponents
        // returns them in the order they were added, so index 0 becomes "Group B" and index 1
        // becomes "vnevremeni". Timekeeper.Clock looks a clock up by that key.
        var timekeeper = Add("Timekeeper", "Untagged", 0, 0, typeof(Timekeeper), typeof(GlobalClock), typeof(GlobalClock), typeof(NewBehaviourScript));
        timekeeper.GetComponents<GlobalClock>()[0].key = "Group B";
        timekeeper.GetComponents<GlobalClock>()[1].key = "vnevremeni";
        // Layer 8 is the layer that the character's ground mask selects below (1 << 8 = 256).
        Add("ground", "Untagged", 0, -1, typeof(BoxCollider2D)).layer = 8;

        var prefabs = Add("prefabs", "Untagged", 0, 0);
        // The templates below are parented to this inactive object, so they are not active in the
        // hierarchy. Physics2D.OverlapCircleAll, for example, skips them.
        prefabs.SetActive(false);
        var slowring = Add("slowring", "ring", 0, 0, typeof(CircleCollider2D), typeof(ringPlatf));
        var enemy = Enemy("vrag", "vrag", 0);
        var enemyVne = Enemy("vragVne", "vragVne", 0);
        // Add pointed this Timeline at "Group B". The out-of-time enemy template is moved to the
        // "vnevremeni" clock instead.
        enemyVne.GetComponent<Timeline>().globalClockKey = "vnevremeni";
        enemyVne.GetComponent<vragi>().vnevremeni = true;
        var effect = Add("effect", "Untagged", 0, 0, typeof(ParticleSystem));
        var sound = Add("sound", "Untagged", 0, 0, typeof(AudioSource));
        foreach (var prefab in new[] { slowring, enemy, enemyVne, effect, sound })
            prefab.transform.parent = prefabs.transform;

        var contener = Add("Contener", "Untagged", 0, 0, typeof(Animator), typeof(Contener));
        contener.GetComponent<Contener>().persq = Add("persq", "Untagged", 0, 0);
        contener.GetComponent<Contener>().ui = Add("ui", "Untagged", 0, 0);
        // Timeline must stay first in this list. Its FixedUpdate is meant to run before the
        // object's own scripts because it is the first component on the object.
        player = Add("player", "Player", 0, 0, typeof(Timeline), typeof(CustomRecorder), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D),
            typeof(SpriteRenderer), typeof(Animator), typeof(PlatformerCharacter2D), typeof(Platformer2DUserControl), typeof(timeYpr), typeof(Trail), typeof(Coins), typeof(Iteam));
        // These two markers are placed 0.6 below and 0.5 above the player's origin at (0, 0), then
        // parented to the player.
        Add("GroundCheck", "Untagged", 0, -0.6f).transform.parent = player.transform;
        Add("CeilingCheck", "Untagged", 0, 0.5f).transform.parent = player.transform;
        var mestoRing = Add("MestoRing", "Untagged", 1, 0);
        mestoRing.transform.parent = player.transform;
        var character = player.GetComponent<PlatformerCharacter2D>();
        // m_WhatIsGround is private, so it is set through reflection to the ground's layer 8. If
        // the field is renamed, GetField returns null and SetValue throws a
        // NullReferenceException.
        typeof(PlatformerCharacter2D).GetField("m_WhatIsGround", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(character, (LayerMask)(1 << 8));
        character.Contener = contener;
        character.jumpmusic = Add("jumpmusic", "Untagged", 0, 0, typeof(AudioSource));
        character.dethcamera = Add("dethcamera", "Untagged", 0, 0);
        character.detharrow = Add("detharrow", "Untagged", 0, 0);
        player.GetComponent<timeYpr>().MestoRing = mestoRing.transform;
        player.GetComponent<timeYpr>().prefab = slowring;
        player.GetComponent<Trail>().spawnTime = 0.05f;
        // The three pic slots start as inactive objects at the origin (see Hidden).
        player.GetComponent<Iteam>().pic = new[] { Hidden("pic1"), Hidden("pic2"), Hidden("pic3") };

        // One clip is shared by key1 and key2. It has a name so that log lines printing a clip
        // show "pickup".
        var pickup = new AudioClip { name = "pickup" };
        Add("key", "key", 3, 0, typeof(Timeline), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PolygonCollider2D), typeof(key)).GetComponent<key>().col = true;
        var key1 = Add("key1", "key", 4, 0, typeof(Timeline), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource), typeof(key1));
        key1.GetComponent<key1>().col = true;
        key1.GetComponent<AudioSource>().clip = pickup;
        var key2 = Add("key2", "key", 5, 0, typeof(Timeline), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource), typeof(key2));
        key2.GetComponent<key2>().col = true;
        key2.GetComponent<AudioSource>().clip = pickup;
        Add("Door1", "Door", 8, 0, typeof(BoxCollider2D), typeof(Door1));
        var gate = Add("gate", "Untagged", 10, 0, typeof(BoxCollider2D));
        // The gate is created first because Door2's vorota needs the gate's BoxCollider2D.
        Add("Door2", "Door", 9, 0, typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(Door2)).GetComponent<Door2>().vorota = gate.GetComponent<BoxCollider2D>();

        var lever = Add("laver", "laverTrig", 12, 0, typeof(BoxCollider2D), typeof(Animator), typeof(AudioSource), typeof(laver));
        lever.GetComponent<AudioSource>().enabled = false;
        Add("laverTrig", "Untagged", 13, 0, typeof(BoxCollider2D), typeof(laverTrig));
        // The three platforms below share the lever through kn. This one moves between markers at
        // y 0 and y 3, both at x 14.
        var button = Add("knopkaUP", "platf", 14, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(knopkaUP)).GetComponent<knopkaUP>();
        button.kn = lever;
        button.startMarker = Add("knopkaUPstart", "Untagged", 14, 0).transform;
        button.endMarker = Add("knopkaUPend", "Untagged", 14, 3).transform;
        button.speed = 5;
        var down = Add("Niz", "platf", 16, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(Niz)).GetComponent<Niz>();
        down.kn = lever;
        down.speed = 1;
        var up = Add("Verh", "platf", 18, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(Verh)).GetComponent<Verh>();
        up.kn = lever;
        up.speed = 1;

        var hand = Add("DevHand", "hand", 20, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(DevHand));
        hand.GetComponent<DevHand>().startMarker = Add("DevHandstart", "Untagged", 20, 0).transform;
        hand.GetComponent<DevHand>().endMarker = Add("DevHandend", "Untagged", 24, 0).transform;
        hand.GetComponent<DevHand>().speed = 0.5f;
        var spinner = Add("rotate", "Untagged", 21, 1, typeof(Timeline), typeof(rotate));
        // The spinner is placed at world (21, 1) and then parented to the hand, so it moves with
        // it.
        spinner.transform.parent = hand.transform;
        spinner.GetComponent<rotate>().angle = 90;
        var platform = Add("SpawnPlatf", "platf", 26, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(PolygonCollider2D), typeof(SpawnPlatf));
        platform.GetComponent<SpawnPlatf>().speed = 1;
        platform.GetComponent<SpawnPlatf>().vklmesh = new[] { Add("mesh", "Untagged", 26, 0, typeof(SpriteRenderer)) };
        // The single mesh in vklmesh is parented to its platform.
        platform.GetComponent<SpawnPlatf>().vklmesh[0].transform.parent = platform.transform;

        // A second, active enemy at x 30, separate from the inactive template.
        Enemy("vragi", "vrag", 30);
        // These zones carry only a collider and a tag. Any effect they have comes from other
        // objects' scripts reading the tag when a touch is sent.
        Add("turn0", "0", 28, 0, typeof(BoxCollider2D));
        Add("turn180", "180", 34, 0, typeof(BoxCollider2D));
        Add("killzone", "destroy", 36, 0, typeof(BoxCollider2D));
        Add("destroyall", "destroyall", 37, 0, typeof(BoxCollider2D));
        Add("keynull", "key null", 38, 0, typeof(BoxCollider2D));

        var effectPos = Add("DamageEffectPos", "Untagged", 40, 1);
        // The spawner gets the inactive enemy template, not a live enemy, together with the shared
        // effect, its position marker and the sound.
        var spawner = Add("Spawner", "Untagged", 40, 0, typeof(Timeline), typeof(Spawner)).GetComponent<Spawner>();
        spawner.enemies = new[] { enemy };
        spawner.DamageEffect = effect;
        spawner.DamageEffectPos = effectPos;
        spawner.Saund = sound;
        spawner.spawnTime = 1;
        spawner.spawnDelay = 0.1f;
        Add("sparks", "Untagged", 40, 0, typeof(ParticleSystem)).transform.parent = spawner.transform;
        var spawnerBez = Add("SpawnerBez", "Untagged", 42, 0, typeof(Timeline), typeof(SpawnerBez)).GetComponent<SpawnerBez>();
        spawnerBez.enemies = new[] { enemy };
        spawnerBez.spawnTime = 1;
        spawnerBez.spawnDelay = 0.1f;
        var spawnerVne = Add("SpawnerVne", "Untagged", 44, 0, typeof(Timeline), typeof(SpawnerVne)).GetComponent<SpawnerVne>();
        // Moved to the "vnevremeni" clock. EnemyName matches the name Unity gives an Instantiate
        // copy of "vragVne", which is the original name plus "(Clone)".
        spawnerVne.GetComponent<Timeline>().globalClockKey = "vnevremeni";
        spawnerVne.enemies = enemyVne;
        spawnerVne.EnemyName = "vragVne(Clone)";
        spawnerVne.DamageEffect = effect;
        spawnerVne.DamageEffectPos = effectPos;
        spawnerVne.Saund = sound;
        var projectile = Add("yadro", "destroy pers", 46, 0, typeof(Timeline), typeof(CircleCollider2D), typeof(yadro)).GetComponent<yadro>();
        projectile.speed = 1;
        projectile.obj = new[] { Add("ball", "Untagged", 46, 0, typeof(SpriteRenderer)) };
        projectile.obj[0].transform.parent = projectile.transform;

        var loader = Add("SceneLoader", "Untagged", 50, 0, typeof(BoxCollider2D), typeof(SceneLoader)).GetComponent<SceneLoader>();
        loader.scene = "level2";
        loader.duration = 0.1f;
        var levels = Add("loadlvl", "Untagged", 0, 0, typeof(loadlvl)).GetComponent<loadlvl>();
        levels.lvlp = "level0";
        levels.lvln = "level2";
        Add("tutor", "Untagged", 52, 0, typeof(BoxCollider2D), typeof(tutor)).GetComponent<tutor>().arrow = Add("arrow", "Untagged", 52, 2);
        Add("Activ", "Untagged", 54, 0, typeof(BoxCollider2D), typeof(Activ));
        Add("qwe", "Untagged", 56, 0, typeof(BoxCollider2D), typeof(TimelineChild), typeof(qwe));
        Add("share", "Untagged", 0, 0, typeof(share));
        Add("ringdestroy", "Untagged", 58, 0, typeof(BoxCollider2D), typeof(ringdestroy));
        Add("BlackBackground", "Untagged", 0, 0, typeof(BlackBackground));
        Add("backdrop", "Respawn", 0, 0, typeof(SpriteRenderer));
        Add("Iteam1", "Iteam1", 60, 0, typeof(BoxCollider2D));
        Add("Iteam2", "Iteam2", 61, 0, typeof(BoxCollider2D));
        Add("Iteam3", "Iteam3", 62, 0, typeof(BoxCollider2D));
        Add("portal", "portal", 64, 0, typeof(BoxCollider2D));
    }

    /// <summary>
    /// Creates an active object at (x, y, 0) and adds the components in the order given. Each
    /// Timeline among them is set to "Group B"; callers that need another clock overwrite the key
    /// afterwards, as the out-of-time enemy and SpawnerVne do.
    /// </summary>
    static GameObject Add(string name, string tag, float x, float y, params Type[] components)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        foreach (var type in components)
            if (obj.AddComponent(type) is Timeline timeline)
                timeline.globalClockKey = "Group B";
        return obj;
    }

    // A patrolling enemy that walks one unit a second and bounces the player up at 5.
    static GameObject Enemy(string name, string tag, float x)
    {
        // Every Timeline made here follows "Group B" until a caller changes it.
        var enemy = Add(name, tag, x, 0, typeof(Timeline), typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(vragi));
        enemy.GetComponent<vragi>().speed = 1;
        enemy.GetComponent<vragi>().otskok = 5;
        return enemy;
    }

    /// <summary>
    /// Creates an inactive, untagged object at the origin.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var obj = Add(name, "Untagged", 0, 0);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// The ?. gives null when Find returns nothing, so callers receive null rather than an
    /// exception here.
    /// </summary>
    public static T Get<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();

    /// <summary>
    /// One input line: what is held during a frame, or a command (touch, part, wait, share, dump).
    /// </summary>
    public void Run(string line)
    {
        // Empty entries are dropped, so extra spaces don't matter. An empty line gives no words:
        // command is null, the last branch is taken and one frame is played with nothing held.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        // A wrong word count falls through to the held-input branch. For example, "touch player"
        // prints "unknown: touch" and "unknown: player", then plays one frame with nothing held.
        if ((command == "touch" || command == "part") && words.Length == 3)
            Contact(words[1], words[2], command == "touch");
        else if (command == "wait" && words.Length == 2 && int.TryParse(words[1], out var frames))
            for (int i = 0; i < frames; i++)
                Frame();
        else if (command == "share" && words.Length == 1)
            Get<share>("share").ShareMe();
        else if (command == "dump" && words.Length == 1)
            Dump();
        else
        {
            // Unknown words are printed in input order. Known words, duplicates included, are then
            // held together for a single frame.
            foreach (var word in words.Where(w => !buttons.Contains(w)))
                Console.WriteLine("unknown: " + word);
            Frame(words.Where(buttons.Contains).ToArray());
        }
    }

    // Sends what the physics would report for two objects that start or stop touching. A contact
    // also ends when a collider is switched off, so an exit takes a switched-off collider too.
    void Contact(string a, string b, bool enter)
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        // A Unity object tests false when it is missing. If both objects are missing, only a's
        // name is printed.
        if (!first || !second)
        {
            Console.WriteLine("no object " + (first ? b : a));
            return;
        }
        // For an enter, the first enabled collider is picked. For an exit, the predicate accepts
        // any collider, so for example "part player gate" still finds the gate's collider after it
        // has been switched off.
        Collider2D firstCollider = first.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled || !enter);
        Collider2D secondCollider = second.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled || !enter);
        if (!firstCollider || !secondCollider)
        {
            // Names the side that lacks a collider. When both lack one, a is named.
            Console.WriteLine((firstCollider ? b : a) + " has no enabled collider");
            return;
        }
        var message = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
        // Each object's scripts receive the other object's collider, as they would from physics.
        // The first named object is told first.
        first.SendMessage(message, secondCollider);
        second.SendMessage(message, firstCollider);
    }

    void Frame(params string[] held)
    {
        Engine.Frame(held);
        frame++;
        // Once the player object is gone, each frame line carries only the count and the active
        // scene's name.
        if (!player)
        {
            Console.WriteLine(FormattableString.Invariant($"frame {frame} scene {SceneManager.GetActiveScene().name}"));
            return;
        }
        var character = player.GetComponent<PlatformerCharacter2D>();
        // m_Grounded is private, so it is read through reflection. The boxed bool prints as True
        // or False.
        var grounded = typeof(PlatformerCharacter2D).GetField("m_Grounded", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(character);
        Clock groupB = Timekeeper.instance.Clock("Group B"), vnevremeni = Timekeeper.instance.Clock("vnevremeni");
        // Invariant formatting keeps the decimal point the same in any culture. F2 turns a time of
        // 1.5 into "1.50", and G3 turns a scale of 0.333333 into "0.333".
        Console.WriteLine(FormattableString.Invariant(
            $"frame {frame} player {player.transform.position} v {player.GetComponent<Rigidbody2D>().velocity} facing {(character.m_FacingRight ? "right" : "left")} grounded {grounded} time {player.GetComponent<Timeline>().time:F2} | Group B {groupB.timeScale:G3} paused {groupB.paused} | vnevremeni {vnevremeni.timeScale:G3} paused {vnevremeni.paused}"));
    }

    void Dump()
    {
        foreach (var obj in Engine.objects)
        {
            Console.WriteLine($"{obj.name} [{obj.tag}] at {obj.transform.position} active {obj.activeSelf} parent {(obj.transform.parent ? obj.transform.parent.gameObject.name : "-")}");
            // Skip(1) drops the first component, which in Unity is always the Transform.
            foreach (var component in obj.GetComponents<Component>().Skip(1))
            {
                // Only public instance fields whose declaring type lies outside namespaces
                // starting with "UnityEngine" are kept. For types in the global namespace,
                // Namespace is null, the negated test gives null, and ?? true keeps their fields.
                var fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.DeclaringType.Namespace?.StartsWith("UnityEngine") ?? true);
                // Only Behaviour components can be switched off, so only they show their enabled
                // state.
                Console.WriteLine($"  {component.GetType().Name}{(component is Behaviour behaviour ? " enabled " + behaviour.enabled : "")}"
                    + string.Concat(fields.Select(f => " " + f.Name + "=" + Show(f.GetValue(component)))));
            }
        }
        // The level key is the active scene's name. A flag that was never set reads false.
        var level = MadLevel.currentLevelName;
        Console.WriteLine($"profile {level}: star_1 {MadLevelProfile.GetLevelBoolean(level, "star_1")} star_2 {MadLevelProfile.GetLevelBoolean(level, "star_2")} star_3 {MadLevelProfile.GetLevelBoolean(level, "star_3")} completed {MadLevelProfile.IsCompleted(level)}");
    }

    /// <summary>
    /// Component has to be matched before UnityEngine.Object because every component is an Object;
    /// this way a component prints its object's name. A destroyed object tests false and prints
    /// "null". Arrays are shown element by element, so two pics print as "[pic1, pic2]".
    /// </summary>
    static string Show(object value) => value switch
    {
        Component component => component ? component.gameObject.name : "null",
        UnityEngine.Object obj => obj ? obj.name : "null",
        Array array => "[" + string.Join(", ", array.Cast<object>().Select(Show)) + "]",
        null => "null",
        _ => FormattableString.Invariant($"{value}"),
    };
}
