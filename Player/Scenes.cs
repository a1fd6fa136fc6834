// The scenes that Unity would load from the project's scene files, which were not shipped: the boot
// scene, the main menu (level 0) and one course for levels 1 to 20. All art is blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's scenes from code. Register puts the builders into Host.scenes, and Host.Build
/// or Host.Load calls one of them and then wakes the active objects it made. Objects come from Make
/// and Box, and Blank fills a script's unset asset fields.
/// </summary>
public static class Scenes
{
    // --hole: the course is opened by itself, and its hole also carries a testhole.
    static bool holeAlone;

    /// <summary>
    /// Must run before the first Application.LoadLevel is handled, because Host.Load looks the
    /// level up in Host.scenes. Levels 1 to 20 all share the one Course builder, so every hole has
    /// the same layout. Any other index is not registered, and loading it only logs a message.
    /// </summary>
    public static void Register(bool alone)
    {
        holeAlone = alone;
        Host.scenes[0] = MainMenu;
        for (int level = 1; level <= 20; level++) Host.scenes[level] = Course;
    }

    /// <summary>
    /// Not registered as a level: the Player builds it directly, and only when no --hole is given.
    /// </summary>
    public static void Boot()
    {
        var manager = new GameObject("game");
        manager.AddComponent<AudioSource>();
        var scores = Blank(manager.AddComponent<game>());
        scores.normalSW = 1024;
        scores.normalSH = 768;
        scores.noOfHoles = 20;
        // Index 0 gets 0 and each hole i gets 2 + i % 3, so hole 1 gets 3, hole 2 gets 4 and hole
        // 3 gets 2. The array has 21 entries, so holes 1 to 20 index it directly.
        scores.holes = Enumerable.Range(0, 21).Select(i => i == 0 ? 0 : 2 + i % 3).ToArray();
        scores.holesHits = new int[21];
        scores.holesTotal = new int[21];
        new GameObject("music").AddComponent<musicscript>();
    }

    static void MainMenu()
    {
        var element = new GameObject("playButton");
        // The inset counts y up from the bottom of the screen. With the 768-pixel screen,
        // GUITexture.Draw prints this button at GUI y = 768 − 20 − 60 = 688.
        element.AddComponent<GUITexture>().pixelInset = new Rect(20, 20, 120, 60);
        element.AddComponent<GUIButton>().GUIMessage = "play";
    }

    static void Course()
    {
        // A solid box spanning y from −1 to 0, so its top is at y 0. It covers x from −2 to 2 and
        // z from −2 to 12.
        Box("ground", 0, -0.5f, 5, 4, 1, 14, false);
        // The same slab shifted to x from −6 to −2, so it meets the ground at x = −2 with its top
        // also at y 0.
        Box("Terrain", -4, -0.5f, 5, 4, 1, 14, false);
        // Has no collider, only its position at y −2.
        Make("falllimit", 0, -2, 0).AddComponent<falllimit>();
        var shadow = Make("shadow", 0, 0, 0);
        shadow.AddComponent<Projector>();
        var pointer = Make("arrow", 0, 0, 0);
        pointer.AddComponent<Renderer>();
        Blank(pointer.AddComponent<arrow>());
        // A 0.6 trigger cube centred on the ground's top, so it reaches from y −0.3 to 0.3 at z 8.
        var cup = Box("hole", 0, 0, 8, 0.6f, 0.6f, 0.6f, true);
        cup.AddComponent<hole>();
        // Added only for a --hole run, as recorded in holeAlone.
        if (holeAlone) cup.AddComponent<testhole>();
        Box("booster", 1.5f, 0, 4, 1, 1, 1, true).AddComponent<booster>().boosterPower = 10;
        Box("jumper", -1.5f, 0, 4, 1, 1, 1, true).AddComponent<jumper>().jumpPower = 4;
        // Triggers at z 4 and z 9 along the course. The portal exit at z 6 has no collider and is
        // found by its tag.
        Box("portal", 1.5f, 0, 9, 1, 1, 1, true).AddComponent<portal>().portalSpeed = 3;
        Make("portalexit", 0, 0.5f, 6).tag = "portalexit";

        // The prefabs, kept inactive as assets are.
        var icon = Make("ballIcon", 0, 0, 0);
        icon.AddComponent<GUITexture>().pixelInset = new Rect(904, 20, 100, 100);
        var ball = Make("ball", 0, 0, 0);
        ball.tag = "ball";
        // Physics.Step scales the velocity by 1 − 0.7 × 0.02 = 0.986 each frame at timeScale 1.
        ball.AddComponent<Rigidbody>().drag = 0.7f;
        // Resting on the ground, the ball's centre sits at 0 + 0.2 / 2 = 0.1.
        ball.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        ball.AddComponent<AudioSource>();
        var control = Blank(ball.AddComponent<ballControl>());
        // Nineteen textures, named pBar0 to pBar18.
        control.pBar = Enumerable.Range(0, 19).Select(i => new Texture2D { name = "pBar" + i }).ToArray();
        control.useDelay = true;
        control.terrainDelay = 1;
        control.prefabIconBall = icon;
        var rig = Make("CamControl", 0, 0, 0);
        rig.tag = "ballCam";
        // Blank runs first, so this explicit bShadow stays set.
        Blank(rig.AddComponent<camPivot>()).bShadow = shadow;
        // Set inactive only after they are configured. Build wakes only active objects and Frame
        // runs only active ones, so these three get no Awake or Start.
        foreach (var prefab in new[] { icon, ball, rig }) prefab.SetActive(false);

        // At y 0.1, which is the height where the 0.2 ball rests on the ground.
        var start = Make("start", 0, 0.1f, 0);
        var point = start.AddComponent<startpoint>();
        point.ballPrefab = ball;
        point.camPrefab = rig;
        start.AddComponent<gizmoscript>().gizmoname = "start.png";
    }

    static GameObject Make(string name, float x, float y, float z)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The collider is centred on the position, so each edge lies half the size away from it.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, bool trigger)
    {
        var box = Make(name, x, y, z);
        var collider = box.AddComponent<Collider>();
        collider.size = new Vector3(width, height, depth);
        collider.isTrigger = trigger;
        return box;
    }

    // Gives each unset texture, sound, material and skin field a blank placeholder named after it.
    static T Blank<T>(T script)
    {
        // Only public fields are visited. A field that is already set is kept, and so is one whose
        // type has no public parameterless constructor, which stays null. Values assigned after
        // Blank overwrite its placeholders.
        foreach (var field in script.GetType().GetFields())
            if (field.GetValue(script) == null && typeof(Object).IsAssignableFrom(field.FieldType) && field.FieldType.GetConstructor(Type.EmptyTypes) != null)
            {
                var placeholder = (Object)Activator.CreateInstance(field.FieldType);
                placeholder.name = field.Name;
                field.SetValue(script, placeholder);
            }
        return script;
    }
}
