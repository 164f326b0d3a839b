/*
 * Build turns a scene name into objects when a load is applied; other names, such as Garage or
 * Shop, build nothing. Obj makes a named object, parented if asked, and Add makes one with a new
 * component on it. Most in-game UI objects are created from CarParkUICtrl's public fields and
 * named after them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// The scenes, built in code with the fields set as the Unity editor would set them.
public static class Scenes
{
    public static void Build(string name)
    {
        if (name == "Cover") CoverScene();
        // Loading holds only its script, whose Start then loads the scene kept in Loading's static
        // nextScene.
        if (name == "Loading") Add<Loading>("Loading");
        if (name == "ingame") IngameScene();
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static void CoverScene()
    {
        var cover = Add<Cover>("Cover");
        cover.nomalFreeModeButton = Obj("NormalFreeModeButton");
        cover.lockFressModeButton = Obj("LockFreeModeButton");
        cover.freeModeFriceText = Add<Text>("FreeModePrice");
        // These panels start closed: scale zero while still active, the same state the tests read
        // after a panel is hidden.
        Obj("FreeModePanel").transform.localScale = Vector3.zero;
        Obj("SettingSocial").transform.localScale = Vector3.zero;
        Add<Coins>("Coins").text = Add<Text>("CoinsText");
        Add<ExitGame>("ExitGame");
    }

    static void IngameScene()
    {
        var rule = Add<CarParkGameRule>("GameRule");
        rule.time = 125;
        rule.ingameMission = new IngameMission { nowmMissionNumber = 1, allMissionNumber = 3, allStoneMissionNumber = 2 };
        rule.userLoader = Obj("Loader");
        Add<RotationItem>("LoaderCrank", rule.userLoader);
        Add<RotationItem>("LoaderShovel", rule.userLoader);
        rule.loaderSnowClearer = Add<LoaderSnowClearer>("SnowClearer", rule.userLoader);

        var ui = Add<CarParkUICtrl>("UI");
        ui.gameRule = rule;
        // Each public Text, Slider or GameObject field gets a new root object of its own name,
        // such as gameTimeText.
        foreach (var f in typeof(CarParkUICtrl).GetFields())
            if (f.FieldType == typeof(Text)) f.SetValue(ui, Add<Text>(f.Name));
            else if (f.FieldType == typeof(Slider)) f.SetValue(ui, Add<Slider>(f.Name));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(ui, Obj(f.Name));
        // Renamed so that look prints Pause and Fail instead of the field names.
        ui.pause.name = "Pause";
        ui.fail.name = "Fail";
        foreach (var panel in new[] { ui.pause, ui.win, ui.fail, Obj("ShowInfo") }) panel.transform.localScale = Vector3.zero;
        // CrankDown and ShovelDown sit under their Obj parents, so hiding CrankObj or ShovelObj
        // also makes them inactive in hierarchy.
        ui.CrankDown.transform.SetParent(ui.CrankObj.transform);
        ui.ShovelDown.transform.SetParent(ui.ShovelObj.transform);
        Add<AxisTouchButton>("LeftButton", ui.controlRoots);
        Add<AxisTouchButton>("RightButton", ui.controlRoots);
        ui.cashAnim = Add<GetRewardAnim>("CashAnim");
        var tipObject = Obj("SnowTip");
        foreach (var hidden in new[] { ui.pause, ui.win, ui.fail, ui.cashAnim.gameObject, tipObject }) hidden.SetActive(false);
        ui.crankSliderMoveSpeed = ui.shovelSliderMoveSpeed = 50;
        // The vehicle events are wired to the UI's own methods, as an inspector would wire them.
        ui.changeVehicleToTruckEvent.AddListener(ui.ChangeToHide);
        ui.changeVehicleToLoaderEvent.AddListener(ui.ChangeToCrank);
        ui.hideLoaderSliderControl.AddListener(ui.Hide);
        // A tip named SnowTip that activates the SnowTip object when it is raised.
        var tip = new TipEvent { eventName = "SnowTip" };
        tip.AddListener(() => tipObject.SetActive(true));
        ui.tipEvents.Add(tip);

        Add<DancePeople>("Spectator").gameObject.AddComponent<Animator>();
        Obj("WalkPoint1").transform.position = new Vector3(2, 0, 0);
        Obj("WalkPoint2").transform.position = new Vector3(2, 0, 3);
        Obj("WalkPoint3").transform.position = new Vector3(2, 1, 5);
        Add<ColorDoor>("ColorDoor").gameObject.AddComponent<Renderer>().material = new Material();
    }
}
