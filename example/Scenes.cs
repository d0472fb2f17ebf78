// The three scenes, built in code as the scene files would hold them. Object fields that a scene
// file would point at a particular object are wired here; the rest get fresh child objects (Fill).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each scene is handed to Host as the Action that Build returns, so no object is created until
    /// that Action runs.
    /// </summary>
    public static void Register()
    {
        Host.AddScene(SceneNames.Menu, Build(Menu));
        Host.AddScene(SceneNames.Loading, Build(Loading));
        Host.AddScene(SceneNames.GamePlay, Build(GamePlay));
    }

    // The managers that last the whole run, made once before the first scene.
    public static void Managers()
    {
        // All six managers share one GameObject. AdsManager is added before Purchaser, whose Start
        // reads AdsManager.Instance.productIds.
        var managers = new GameObject("Managers");
        foreach (var type in new[] { typeof(AdsManager), typeof(Purchaser), typeof(PlayGameServicesHandler), typeof(AchivementUnlocker), typeof(FacebookHandler), typeof(CaltaVoLibHandler) })
            managers.AddComponent(type);
    }

    static void Menu()
    {
        var menu = Make<MenuPageHandler>("MenuPageHandler");
        // MenuPage is the MenuPopup's own object, and SelectModePopup is made as its child.
        menu.MenuPage = Make<MenuPopup>("MenuPage").gameObject;
        Make<SelectModePopup>("SelectModePopup", menu.MenuPage);
        // The shop, store and settings pages start inactive. Hidden returns their GameObject for
        // the page fields.
        menu.ShopPage = Hidden(Make<ShopPopup>("ShopPage"));
        menu.StorePage = Hidden(Make<StorePopup>("StorePage"));
        menu.SettingsPage = Hidden(Make<SettingsPopup>("SettingsPage"));
        Make<SoundController>("SoundController");
        Make<LanguageHandler>("LanguageHandler");
        var dropdown = Make<Dropdown>("LanguageDropdown");
        dropdown.options.Add(new Dropdown.OptionData("English"));
        dropdown.options.Add(new Dropdown.OptionData("Spanish"));
        dropdown.captionText = Make<Text>("LanguageDropdown.Caption", dropdown.gameObject);
        var select = Make<SelectLanguageHandler>("SelectLanguageHandler");
        select.dropDownListMultiLanguage = dropdown;
        // The assignment replaces any existing handler, so a change of the dropdown's value calls
        // SelectLanguage and ignores the new index.
        dropdown.onValueChanged = _ => select.SelectLanguage();
        // Each observer gets the text key it looks up in the current language.
        Make<UITextObserver>("PlayLabel").key = "PLAY";
        Make<TextObserver>("ShopLabel").key = "SHOP";
        Make<ImageObserver>("SettingsIcon").key = "SETTINGS";
        Make<SpriteeObserver>("TitleSprite").key = "PLAY";
        Make<RatePopup>("RatePopup");
    }

    static void Loading()
    {
        Make<LoadingHandler>("LoadingHandler");
        Make<UITextObserver>("LoadingLabel").key = "LOADING";
    }

    static void GamePlay()
    {
        // One player car and one dummy car are made per VehicleUnlockSystem entry, numbered from
        // 1, so PlayerCars[i] is named PlayerCar(i + 1). Player cars start hidden, while dummies
        // stay active.
        int cars = StaticVariables.VehicleUnlockSystem.Length;
        var manager = Make<GamePlayManager>("GamePlayManager");
        manager.PlayerCars = Enumerable.Range(1, cars).Select(i => Hidden(Car("PlayerCar" + i))).ToArray();
        manager.DummyCars = Enumerable.Range(1, cars).Select(i => Car("DummyCar" + i).gameObject).ToArray();
        manager.Rcc_Camera = Make<RCC_Camera>("RCC_Camera").gameObject;
        manager.Rcc_Camera.AddComponent<Camera>();

        Make<PlayerCanvas>("PlayerCanvas").ShopPage = Hidden(Make<ShopPopup>("PlayerShop"));
        var controls = Make<GameControlsPanal>("GameControlsPanal");
        // Three hidden action bars sit under the panel, and GameControlsPanal.Action shows one of
        // them by index 0 to 2.
        controls.ActionBars = Enumerable.Range(1, 3).Select(i => Hidden(Make<Transform>("ActionBar" + i, controls.gameObject))).ToArray();

        var start = Make<StartPoint>("StartPoint");
        start.transform.position = new Vector3(0, 1, 20);
        start.Directions = new bool[5];
        foreach (var side in new[] { StartPoint.directions.Front, StartPoint.directions.Back, StartPoint.directions.Right, StartPoint.directions.Left })
        {
            // Each side gets one child trigger named after it, such as Front, with that side in
            // Directions and a BoxCollider for touch commands.
            var trigger = Make<StartPointCollider>(side.ToString(), start.gameObject);
            trigger.Directions = side;
            trigger.gameObject.AddComponent<BoxCollider>();
        }
        var ramps = Make<RampSelector>("RampSelector");
        ramps.CarRamps = Enumerable.Range(1, 3).Select(i => Make<Transform>("Ramp" + i).gameObject).ToArray();
        ramps.EndPoints = Enumerable.Range(1, 3).Select(i => Make<Transform>("EndPoint" + i)).ToArray();
        // End point i sits at (10i, 5, 100 + 50i), which gives (0, 5, 100), (10, 5, 150) and (20,
        // 5, 200).
        for (int i = 0; i < 3; i++) ramps.EndPoints[i].position = new Vector3(10 * i, 5, 100 + 50 * i);

        var show = Make<ShowCamera>("ShowCamera");
        show.gameObject.AddComponent<Camera>();
        show.gameObject.AddComponent<Animator>().enabled = false;
        show.Rcc_Cam = manager.Rcc_Camera;
        show._StartPoint = Make<Transform>("CameraStart");
        show._StartPoint.position = new Vector3(-20, 15, 0);
        show.CameraView = Make<Transform>("CameraView");
        show.CameraView.position = new Vector3(0, 4, 12);
        Make<BoxCollider>("CameraTrigger").gameObject.AddComponent<RCC_CameraTrigger>();
        for (int i = 1; i <= 3; i++) Make<ObjectDestroy>("WreckCar" + i);
        Make<Umbrella>("Umbrella").gameObject.AddComponent<Rigidbody>().isKinematic = true;
        // The trigger script goes on the collider's own object, and only PerfectLanding sets
        // PerfectTrigger.
        Make<BoxCollider>("PerfectLanding").gameObject.AddComponent<LevelCompleteTrigger>().PerfectTrigger = true;
        Make<BoxCollider>("GoodLanding").gameObject.AddComponent<LevelCompleteTrigger>();

        var panel = Make<LevelCompletePanal>("LevelCompletePanal");
        panel.levelCountText = Make<Text>("LevelCompletePanal.LevelCount", panel.gameObject).gameObject;
        Make<PausePanal>("PausePanal");
        Make<RatePopup>("RatePopup");
        Make<SharePopup>("SharePopup");
        Make<SoundController>("SoundController");
        Make<LanguageHandler>("LanguageHandler");
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        var g = new GameObject(name);
        // A null parent leaves the object at the root.
        g.transform.parent = parent?.transform;
        // Every new GameObject already has a Transform, so Make<Transform> returns that one rather
        // than adding a second.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    static GameObject Hidden(Component c)
    {
        c.gameObject.SetActive(false);
        return c.gameObject;
    }

    static Component Car(string name)
    {
        // Each car is tagged Player and gets a Rigidbody and a BoxCollider.
        var car = Make<RCC_CarControllerV3>(name);
        car.tag = "Player";
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<BoxCollider>();
        return car;
    }

    // Builds the scene, then fills the game scripts' unset object fields; arrays get five.
    static Action Build(Action scene) => () =>
    {
        // The objects that scene() makes are those after index before in Host.Objects.
        int before = Host.Objects.Count;
        scene();
        // ToList fixes the list before filling, so objects that New makes are not filled in turn.
        // Only scripts in the global namespace are filled.
        foreach (var script in Host.Objects.Skip(before).ToList().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Namespace == null))
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                // Fields already set are left alone, and so are fields whose type, or element
                // type, is not a UnityEngine.Object, such as ints or bool[].
                if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
                // A single field gets one object named after the script and field, for example
                // GameControlsPanal.PlayerControls.
                if (!field.FieldType.IsArray) { field.SetValue(script, New(type, script.name + "." + field.Name, script)); continue; }
                // An unset array gets five elements whose names end in 1 to 5. Arrays already set,
                // like the three ActionBars, keep their length.
                var array = Array.CreateInstance(type, 5);
                for (int i = 0; i < 5; i++) array.SetValue(New(type, script.name + "." + field.Name + (i + 1), script), i);
                field.SetValue(script, array);
            }
        Console.WriteLine("[scene " + Host.ActiveScene + "]");
    };

    static UnityEngine.Object New(Type type, string name, Component owner)
    {
        // Types that are neither components nor GameObject, such as assets, are created with their
        // parameterless constructor, named, and not placed in the scene.
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        var g = new GameObject(name);
        g.transform.parent = owner.transform;
        // Any other type gets a new child of the owner: a GameObject field takes the child itself,
        // a Transform field takes its transform, and any other component is added to it.
        return type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : g.AddComponent(type);
    }
}
