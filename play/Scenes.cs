/*
 * Builds the game's scenes for the stub engine. Engine.Load clears the scene, sets its building
 * flag and calls Build. Build creates each object through Add, then Wire fills the scripts' public
 * fields by object name. Awake is held back while building, so every script is wired before any
 * Awake runs. dialogues.json is read once, when the first Dialogue field is met, and kept for the
 * rest of the process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code, as Unity's scene files and inspector would: each scene's
/// objects with their tags and components, then every public GameObject, Text, Image and
/// AudioSource field pointed at the scene object of its name, and every Dialogue field filled
/// from dialogues.json.
/// </summary>
public static class Scenes
{
    // Fields whose object has another name in the scene: "Type.field" to the object's name.
    private static readonly Dictionary<string, string> shared = new Dictionary<string, string>
    {
        { "OpeningTrigger.TutorialOpening", "Tutorial" },
        { "OpeningTrigger.Opening2", "Map2Opening" },
        { "OpeningTrigger.Opening3", "Map3Opening" },
        { "Point9Manager.Map2OpeningTrigger", "Map2Opening" },
        { "TutorialBattleDialogueManager.ManaStone", "Magic" },
        { "TutorialBattleDialogueManager.Special", "Skill" },
        { "TutorialBattle.DialogueNext", "nextButton" },
    };

    /// <summary>
    /// Object name, then field name, to its Dialogue; null until FindDialogue first needs it, and
    /// never reloaded afterwards.
    /// </summary>
    private static Dictionary<string, Dictionary<string, Dialogue>> dialogues;

    /// <summary>
    /// A scene name matched by no case builds no objects, so Wire has nothing to fill and the scene
    /// stays empty.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "StartMenu":
                Add("Menu", null, true, typeof(Menu));
                Add("Test", null, true, typeof(Test));
                Add("SaveAndLoad", null, true, typeof(SaveAndLoad));
                break;
            case "First Map":
                Add("BasicDialogueManager", "BasicDialogueManager", true, typeof(BasicDialogueManager));
                Add("OpeningTrigger", null, true, typeof(OpeningTrigger));
                Add("SaveAndLoad", null, true, typeof(SaveAndLoad));
                Add("Opening", "Opening", true, typeof(OpeningManager));
                // Inactive objects get no Awake from Load; they wake when a script activates them.
                Add("Introduction", "Introduction", false, typeof(IntroductionTrigger), typeof(IntroductionManager));
                Add("Tutorial", "Tutorial", false, typeof(TutorialTrigger), typeof(TutorialManager));
                Add("Map2Opening", "Map2Opening", false, typeof(Map2OpeningTrigger), typeof(Map2OpeningManager));
                Add("Map3Opening", "Map3Opening", false, typeof(Map3OpeningTrigger), typeof(Map3OpeningManager));
                Add("LastOpening", "LastOpening", false, typeof(LastOpeningTrigger), typeof(LastOpeningManager));
                Add("LastPoint", "LastPoint", false, typeof(LastPointTrigger), typeof(LastPointManager));
                // Each PointN needs both a PointNTrigger and a PointNManager type in the game's
                // assembly. For a missing one GetType returns null, and AddComponent then throws
                // from Activator.CreateInstance, failing the build.
                for (int i = 1; i <= 28; i++)
                {
                    Assembly game = typeof(Test).Assembly;
                    Add("Point" + i, "Point" + i, false, game.GetType("Point" + i + "Trigger"), game.GetType("Point" + i + "Manager"));
                }
                break;
            case "Battle":
                Add("StartManager", null, true, typeof(StartManager));
                Add("background", "background", true, typeof(BackGround), typeof(Animator));
                Add("CardAnimation", "CardAnimation", true, typeof(CardAnimation), typeof(Animator));
                Add("EnemyCardAnimation", "EnemyCardAnimation", true, typeof(CardAnimation), typeof(Animator));
                Add("HPAnimation", "HPAnimation", true, typeof(HPBarAnimation), typeof(Animator));
                Add("EnemyHPAnimation", "EnemyHPAnimation", true, typeof(HPBarAnimation), typeof(Animator));
                // Help carries no component of its own: it is a plain object to show or hide.
                Add("Help", null, true);
                Add("Player", "Player", false, typeof(BasicPlayer));
                Add("BattleSystem", "BattleSystem", false, typeof(BasicBattleSystem));
                Add("Teacher", "Teacher", false, typeof(Teacher));
                Add("Slime", "Slime", false, typeof(Slime));
                Add("Skeleton", "Skeleton", false, typeof(Skeleton));
                Add("Bat", "Bat", false, typeof(Bat));
                Add("Dragon", "Dragon", false, typeof(Dragon));
                Add("TeddyBear", "TeddyBear", false, typeof(TeddyBear));
                Add("Rabbit", "Rabbit", false, typeof(Rabbit));
                Add("Witch", "Witch", false, typeof(Witch));
                Add("Knight", "Knight", false, typeof(Knight));
                Add("Ghost", "Ghost", false, typeof(Ghost));
                Add("Sandglass", "Sandglass", false, typeof(SandGlass));
                Add("TimeKeeper", "TimeKeeper", false, typeof(TimeKeeper));
                // The object is named EvilWizard but tagged "Evil Wizard", so a tag search must
                // use the spaced form.
                Add("EvilWizard", "Evil Wizard", false, typeof(EvilWizard));
                // Each battle-rules type gets its own inactive object, named and tagged after the
                // class.
                foreach (Type rules in new Type[] { typeof(SpecificBattle), typeof(TutorialBattle), typeof(SkeletonBattle), typeof(BatBattle), typeof(DragonBattle), typeof(WitchBattle), typeof(TimeKeeperBattle), typeof(LastBattle) })
                {
                    Add(rules.Name, rules.Name, false, rules);
                }
                Add("TutorialBattleDialogueManager", "TutorialBattleDialogueManager", false, typeof(TutorialBattleDialogueManager));
                // The three music sources start active but silent: isPlaying stays false until a
                // script calls Play.
                Add("bgm1", null, true, typeof(AudioSource));
                Add("bgm2", null, true, typeof(AudioSource));
                Add("bgm3", null, true, typeof(AudioSource));
                break;
        }
        Wire();
    }

    /// <summary>
    /// Adding components during a build wakes nothing, because Engine.Awaken returns while building
    /// is set. Load awakens the active objects after Build and Wire. A null tag becomes "Untagged".
    /// </summary>
    private static void Add(string name, string tag, bool active, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag ?? "Untagged";
        gameObject.SetActive(active);
        foreach (Type component in components)
        {
            gameObject.AddComponent(component);
        }
    }

    // Fills the fields as the inspector does. A name that no object has gets a plain one:
    // inactive for a GameObject field, shown and carrying its component for the others.
    private static void Wire()
    {
        // A snapshot is walked because creating a missing target adds it to Engine.Objects.
        // Objects created here are not themselves wired.
        foreach (GameObject gameObject in Engine.Objects.ToArray())
        {
            foreach (Component component in gameObject.Components)
            {
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Fields declared by the stub classes, such as Component.gameObject or
                    // Text.text, are skipped, so only the game's own fields are filled. Without
                    // this, every gameObject field would be repointed at an object named
                    // "gameObject".
                    if (field.DeclaringType.Assembly == typeof(GameObject).Assembly)
                    {
                        continue;
                    }
                    if (field.FieldType == typeof(Dialogue))
                    {
                        // Every Dialogue field is overwritten, whatever it held, from the entry
                        // for this object's name and this field's name.
                        field.SetValue(component, FindDialogue(gameObject.name, field.Name));
                    }
                    else if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Text) || field.FieldType == typeof(Image) || field.FieldType == typeof(AudioSource))
                    {
                        string name;
                        // The key uses the runtime type name: OpeningTrigger.TutorialOpening
                        // resolves to the object "Tutorial". A field missing from shared names its
                        // object directly, so a Text field battleText targets "battleText".
                        if (!shared.TryGetValue(component.GetType().Name + "." + field.Name, out name))
                        {
                            name = field.Name;
                        }
                        // With duplicate names, the first object created wins.
                        GameObject target = Engine.Objects.Find(found => found.name == name);
                        if (target == null)
                        {
                            // A GameObject field gets an inactive target; a component field gets
                            // an active one. Since it joins Engine.Objects during the build,
                            // Load's Awaken pass still covers it.
                            target = new GameObject(name);
                            target.tag = "Untagged";
                            target.SetActive(field.FieldType != typeof(GameObject));
                        }
                        if (field.FieldType == typeof(GameObject))
                        {
                            field.SetValue(component, target);
                        }
                        else
                        {
                            // A component of the field's type or a subclass already on the target
                            // is reused, so scripts naming the same object share one Text or
                            // Image. Otherwise one is added.
                            Component value = target.Components.Find(field.FieldType.IsInstanceOfType) ?? target.AddComponent(field.FieldType);
                            field.SetValue(component, value);
                        }
                    }
                }
            }
        }
    }

    private static Dialogue FindDialogue(string objectName, string field)
    {
        if (dialogues == null)
        {
            // The file is read from the program's base directory, and only when some component has
            // a Dialogue field. IncludeFields lets the serializer fill Dialogue's public fields.
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dialogues.json"));
            dialogues = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dialogue>>>(json, new JsonSerializerOptions { IncludeFields = true });
        }
        Dictionary<string, Dialogue> fields;
        Dialogue found;
        // A missing object or field gives three empty arrays rather than null, so code reading the
        // lengths sees zero.
        if (dialogues.TryGetValue(objectName, out fields) && fields.TryGetValue(field, out found))
        {
            return found;
        }
        return new Dialogue { names = new string[0], dialogue = new string[0], index = new int[0] };
    }
}
