// The scenes of the build order and the prefabs held by Resources, built in code as the scene files
// would hold them. Art and sounds are blank placeholders named after what they stand for.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.Load empties the scene and then calls Build, which recreates the chosen level from
/// nothing; Make adds root objects straight to Engine.scene, while Prefab keeps its object out of
/// the scene and reachable only through Resources.Load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The index is the level number: Build and Application.LoadLevel(int) take it, and
    /// LoadLevel(string) looks the name up here.
    /// </summary>
    public static readonly string[] names =
        { "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "LevelSelect", "CarSelection", "About", "CubeDemo" };

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var g = new GameObject(name);
        foreach (var type in components) g.AddComponent(type);
        if (parent == null) Engine.scene.Add(g);
        else g.transform.parent = parent;
        return g;
    }

    static GameObject Prefab(string name, params Type[] components)
    {
        var g = Make(name, null, components);
        // Taken back out of the scene, the prefab is never reached by Start or Update; only the
        // copies Instantiate adds to the scene run.
        Engine.scene.Remove(g);
        Engine.resources[name] = g;
        return g;
    }

    static Button MakeButton(string name, Transform parent) =>
        Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>();

    static T Script<T>(string name, Transform parent, params Type[] components) where T : MonoBehaviour
    {
        // Wire runs after the script exists, so fields its own initializers set are kept and only
        // the nulls are filled.
        var script = Make(name, parent, components).AddComponent<T>();
        Wire(script);
        return script;
    }

    /// <summary>
    /// Fills each public field that the inspector would set and the scene left empty: an asset gets a
    /// placeholder, a component gets a child object of the field's name; panels start hidden.
    /// </summary>
    static void Wire(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            if (field.GetValue(script) != null) continue;
            if (type == typeof(Sprite) || type == typeof(AudioClip))
                field.SetValue(script, Asset(type, field.Name));
            else if (type == typeof(AudioClip[]))
                field.SetValue(script, new[] { (AudioClip)Asset(typeof(AudioClip), field.Name) });
            else if (type == typeof(Button))
                field.SetValue(script, MakeButton(field.Name, script.transform));
            else if (typeof(Component).IsAssignableFrom(type))
            {
                // Every component but AudioSource and SpriteRenderer goes on a UI child, whose
                // RectTransform replaces the plain Transform, so Show prints no position for it.
                bool ui = type != typeof(AudioSource) && type != typeof(SpriteRenderer);
                var g = Make(field.Name, script.transform, ui ? new[] { typeof(RectTransform) } : new Type[0]);
                // A RectTransform field gets that child's transform itself; only such a child
                // starts inactive, and the other children stay active.
                field.SetValue(script, type == typeof(RectTransform) ? g.transform : g.AddComponent(type));
                g.SetActive(type != typeof(RectTransform));
            }
        }
    }

    static UnityEngine.Object Asset(Type type, string name)
    {
        var asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }

    public static void Build(int level)
    {
        // Prefabs of the previous scene are dropped, so Resources.Load only finds those of the
        // level being built; scene 7 and indices past 9 match no branch and stay empty.
        Engine.resources.Clear();
        if (level == 0)
        {
            var menu = Script<MainMenu>("MainMenu", null, typeof(AudioSource));
            menu.soundButton.name = "SoundButton";
            foreach (var button in new[] { "PlayButton", "MoreAppsButton", "RateUsButton", "AboutButton" })
                MakeButton(button, menu.transform);
            foreach (var button in new[] { "YesButton", "NoButton" })
                MakeButton(button, menu.panel);
        }
        else if (level <= 5)
            Level(level);
        else if (level == 6)
            Script<LevelSelectController>("LevelSelectController", null, typeof(AudioSource)).levelImage.gameObject.AddComponent<Animation>();
        else if (level == 8)
            Script<AboutScript>("AboutScript", null);
        else if (level == 9)
        {
            // Remains and Cube are made with new GameObject rather than Make, so neither is in the
            // scene and both are reachable only through the fields set below; the pieces sit at x
            // -1.5, -0.5, 0.5 and 1.5.
            var remains = new GameObject("Remains");
            for (int i = 0; i < 4; i++) Make("piece" + i, remains.transform).transform.localPosition = new Vector3(i - 1.5f, 0, 0);
            var cube = new GameObject("Cube");
            cube.transform.position = new Vector3(0, 3, 0);
            cube.AddComponent<destructionController>().remains = remains;
            Script<cubeController>("cubeController", null).cubePrefab = cube;
        }
    }

    static void Level(int level)
    {
        var controller = Script<LevelController>("LevelController", null, typeof(AudioSource));
        controller.petrolSlider.value = 1000;
        controller.levelBg.sprite = controller.bgImage1;
        controller.nitroNeedle.gameObject.AddComponent<Animation>();
        controller.rpmNeedle.transform.eulerAngles = new Vector3(0, 0, controller.angle);
        controller.distance.transform.parent = controller.dialogComp;
        controller.coin.transform.parent = controller.dialogComp;
        // Camera.main finds the camera by this exact name among active objects, so the next line
        // needs it made first.
        Make("Main Camera", null, typeof(Camera), typeof(CameraMovement)).transform.position = new Vector3(0, 0, -10);
        Camera.main.orthographicSize = 10;
        Make("EngineSound", null, typeof(AudioSource), typeof(EngineSounds));
        Make("Level" + level + "_t1", null, typeof(Collider2D));
        int x = 0;
        // x += 20 adds before the value is used, so the coins sit at x 20, 40, 60, 80 and 100, all
        // at y 1, with the fuel tank further on at 150.
        foreach (var value in new[] { 5, 25, 50, 100, 500 })
            Make("coin" + value, null, typeof(Collider2D), typeof(CoinDestruction)).transform.position = new Vector3(x += 20, 1, 0);
        Make("FuelTank", null, typeof(Collider2D), typeof(FuelFiller)).transform.position = new Vector3(150, 1, 0);

        // The car is a prefab built as a tree: a bare root with the body, two tires and the top as
        // children; Wire hangs each script's missing parts below its own child.
        var car = Prefab("CarPlayer1");
        var body = Make("car1", car.transform, typeof(Rigidbody2D), typeof(WheelJoint2D), typeof(WheelJoint2D), typeof(Collider2D));
        Wire(body.AddComponent<CarMovement>());
        Make("frontTire", car.transform, typeof(Rigidbody2D), typeof(Collider2D));
        Make("backtire", car.transform, typeof(Rigidbody2D), typeof(Collider2D));
        Wire(Make("CarTop", car.transform, typeof(AudioSource), typeof(Collider2D)).AddComponent<CarTopCollider>());
        foreach (var name in new[] { "hadle", "Exhaust", "Level1_t2", "Level2_t2", "Level3_t2", "Level4_t2", "Level5_t2", "Level5_t3" })
            Prefab(name, typeof(Collider2D));
        Engine.resources["coinPickUp"] = Asset(typeof(AudioClip), "coinPickUp");
    }
}
