// Does the engine's part for the menu scene: builds and loads it, then passes each typed line
// `<object> <method> [argument]` to the scripts, as a button's On Click or the activity's
// UnitySendMessage would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly List<GameObject> scene = new List<GameObject>();

    public static void Main()
    {
        LoadMenuScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            object argument = null;
            if (words.Length == 3)
                argument = GameObject.Find(words[2]) ?? (int.TryParse(words[2], out int number) ? number : (object)words[2]);
            GameObject target = GameObject.Find(words[0]);
            if (target == null) Console.WriteLine("no object " + words[0]);
            else target.SendMessage(words[1], argument);
            Console.WriteLine("active: " + string.Join(" ", scene.Where(gameObject => gameObject.activeSelf).Select(gameObject => gameObject.name)));
            Console.WriteLine("cash " + Label("cashText") + ", gold " + Label("goldText") + ", energy " + Label("energyText"));
        }
    }

    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Builds the menu scene with every field set as the inspector sets it, then loads it: the
    /// objects of an earlier load are destroyed, then Awake on every script, OnEnable on the
    /// scripts of active objects, then Start.
    /// </summary>
    public static void LoadMenuScene()
    {
        scene.ForEach(UnityEngine.Object.Destroy);
        scene.Clear();

        Add("BackgroundMusic").AddComponent<AudioSource>();
        GameObject musicObject = Add("MusicController");
        MusicController music = musicObject.AddComponent<MusicController>();
        music.buttonSound = musicObject.AddComponent<AudioSource>();
        music.bonusSound = musicObject.AddComponent<AudioSource>();
        SetFields(Add("MainMenuManager").AddComponent<MainMenuManager>());
        SetFields(Obtain("weaponShopPanel").AddComponent<WeaponShopManager>());
        Obtain("weaponUpgradePanel").AddComponent<WeaponUpgradeManager>();
        Obtain("missionSelectionPanel").AddComponent<MissionSelectionManager>();
        Obtain("megaPackPanel").SetActive(false);

        foreach (string message in new[] { "Awake", "OnEnable", "Start" })
            foreach (GameObject gameObject in scene)
                if (message != "OnEnable" || gameObject.activeSelf) gameObject.SendMessage(message);
    }

    static GameObject Add(string name)
    {
        var gameObject = new GameObject(name);
        scene.Add(gameObject);
        return gameObject;
    }

    static GameObject Obtain(string name) => GameObject.Find(name) ?? Add(name);

    // One object a field, named after it and shared where both scripts name the same one; 4 buy
    // buttons and 5 equip and equipped buttons for each array.
    static void SetFields(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Obtain(field.Name));
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, Obtain(field.Name).AddComponent<Text>());
            else if (field.FieldType == typeof(GameObject[]))
                field.SetValue(script, Enumerable.Range(0, field.Name.EndsWith("BuyButton") ? 4 : 5).Select(i => Obtain(field.Name + i)).ToArray());
        }
    }
}
