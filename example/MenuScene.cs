// The start: it plays the engine's part for the menu scene. It builds the objects that Menu looks
// up, runs the steps it is given (a number runs that many seconds of game time, a name clicks that
// button) and prints the scene at the end.
using System;
using UnityEngine;

public static class MenuScene
{
    // Builds the menu scene on a fresh engine and loads it, as the engine does.
    public static Menu Build()
    {
        Engine.Reset();
        Add("gameConfigs").AddComponent<gameConfigs>();
        string[] buttons = { "play", "store", "moregames", "rateme", "NoAds" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Below the screen until the intro moves them in.
            Button(buttons[i], new Vector3(0.2f * i, -1, 5), 120, 60);
        }
        Button("SettingsBG", new Vector3(0.12f, 0.08f, 5), 600, 380);
        Button("SettingTitle", new Vector3(0.33f, 0.75f, 50), 200, 50);
        Button("Setting_Close", new Vector3(0.8f, 0.77f, 6), 60, 60);
        Button("Sound_icon", new Vector3(0.14f, 0.1f, 20), 80, 80);
        Add("Settingpage");
        Add("Title", new Vector3(130, 40, 116));
        Add("Cube1", new Vector3(100, 20, 60)).transform.localEulerAngles = new Vector3(10, 30, 0);
        Add("Cube2", new Vector3(115, 14, 85)).transform.localEulerAngles = new Vector3(5, 20, 0);
        Add("Cube3", new Vector3(120, 12, 95)).transform.localEulerAngles = new Vector3(5, 10, 0);
        Add("Cube4", new Vector3(125, 11, 100));
        Add("Cube5", new Vector3(130, 8, 130));
        Add("dinocube", new Vector3(130, 5, 125));
        GameObject dino = Add("Dino", new Vector3(130, 5, 160));
        dino.AddComponent<Animation>();
        Add("Footstepssound").AddComponent<AudioSource>();
        Add("Dinosound").AddComponent<AudioSource>().clip = new AudioClip { name = "Roar" };
        Menu menu = Add("Main Camera", new Vector3(90, 30, 40)).AddComponent<Menu>();
        menu.DustEffect = new GameObject("DustEffect");
        menu.Idledinosound = new AudioClip { name = "Idle" };
        menu.shake = 0.1f;
        menu.Myself = dino.transform;
        Engine.Load();
        return menu;
    }

    static GameObject Add(string name, Vector3 position = default)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        Engine.Objects.Add(o);
        return o;
    }

    // The art is blank; the inset is the button's size on the screen the art was drawn for.
    static void Button(string name, Vector3 position, float width, float height)
    {
        Add(name, position).AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
    }

    // A number runs that many seconds of game time; a name clicks the centre of that button.
    public static void Step(string step)
    {
        if (float.TryParse(step, out float seconds))
        {
            Engine.Run(seconds);
            return;
        }
        Rect rect = Engine.Objects.Find(o => o.name == step).GetComponent<GUITexture>().GetScreenRect();
        Engine.Click(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
    }

    public static void Main(string[] args)
    {
        Build();
        foreach (string step in args.Length > 0 ? args : new[] { "20" })
        {
            Step(step);
        }
        foreach (GameObject o in Engine.Objects)
        {
            Console.WriteLine($"{o.name}: {(o.activeSelf ? "shown" : "hidden")} at {o.transform.position}");
        }
        Console.WriteLine($"Money: {Menu.Money}; UnlockGuns: {string.Join(", ", SelectGun.UnlockGuns)}");
    }
}
