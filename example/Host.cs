// The host's part: what the Unity player does around the scripts. It loads level 0, runs frames of
// 1/60 s and turns a player's typed commands into input: key presses, taps, drags and NGUI presses
// and clicks on named objects; `show` prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Show prints only objects whose names are in this list.
    /// </summary>
    static readonly string[] Panels = { "MenuPanel", "GamePanel", "EndPanel", "PausePanel", "RevivePanel", "CharacterPanel", "PrizePanel", "GiftPanel", "SettingPanel", "EveryDayPanel", "EveryPlayPanel" };
    /// <summary>
    /// Set once, when Host is first used; integer division makes a 1024×768 screen give (512, 384,
    /// 0). Taps, clicks and drags press at or from this point.
    /// </summary>
    static readonly Vector3 Centre = new Vector3(Screen.width / 2, Screen.height / 2, 0);

    /// <summary>Registers the scene and loads it; its first frame has run on return.</summary>
    public static void Start()
    {
        // The builder is registered before LoadLevel asks for level 0, and Frames(1) then steps
        // until that load is done.
        Engine.RegisterLevel(0, SceneBuilder.Build);
        Application.LoadLevel(0);
        Frames(1);
    }

    /// <summary>Runs one command line; false once it is `quit`.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank line does nothing and keeps the loop going.
        if (words.Length == 0) return true;
        string command = words[0];
        float number;
        if (command == "quit" && words.Length == 1)
        {
            return false;
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else if (command == "tap" && words.Length == 1)
        {
            Input.SetMouse(true, Centre);
            Frames(1);
            Input.SetMouse(false, Centre);
            Frames(1);
        }
        else if (command == "wait" && words.Length == 2 && Number(words[1], out number))
        {
            // Seconds become frames at 60 a second; the 0.001 taken off keeps float error from
            // adding a frame (0.5 gives 29.999, so 30), and wait 0 runs no frame beyond finishing
            // a pending load.
            Frames(Mathf.CeilToInt(number * 60 - 0.001f));
        }
        else if (command == "key" && words.Length == 3 && Number(words[2], out number))
        {
            KeyCode key;
            // TryParse also takes a number such as 999 that names no key; IsDefined turns it away.
            if (!Enum.TryParse(words[1], out key) || !Enum.IsDefined(key))
            {
                Console.WriteLine("unknown key: " + words[1]);
                return true;
            }
            Input.SetKey(key, true);
            // At least one frame, so a hold of 0 still shows the key down once.
            Frames(Math.Max(1, Mathf.CeilToInt(number * 60 - 0.001f)));
            Input.SetKey(key, false);
        }
        else if (command == "click" && words.Length == 2)
        {
            GameObject target = Target(words[1]);
            if (target == null) return true;
            // The target stays hovered for both frames, with the mouse down for exactly one;
            // OnPress(false) then OnClick follow the release.
            UICamera.hoveredObject = target;
            Input.SetMouse(true, Centre);
            target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            Frames(1);
            Input.SetMouse(false, Centre);
            target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            Frames(1);
            UICamera.hoveredObject = null;
        }
        else if (command == "hold" && words.Length == 3 && Number(words[2], out number))
        {
            GameObject target = Target(words[1]);
            if (target == null) return true;
            UICamera.hoveredObject = target;
            // Unlike click, the mouse is left alone and no OnClick is sent.
            target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            Frames(Math.Max(1, Mathf.CeilToInt(number * 60 - 0.001f)));
            target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            UICamera.hoveredObject = null;
        }
        else if (command == "drag" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            // Eleven positions, i from 0 to 10, with the mouse held: drag 100 moves 0, 10, … 100
            // pixels right of Centre, a frame each, then releases there; Number is not used, so a
            // negative distance drags left.
            const int steps = 10;
            for (int i = 0; i <= steps; i++)
            {
                Input.SetMouse(true, Centre + Vector3.right * (number * i / steps));
                Frames(1);
            }
            Input.SetMouse(false, Centre + Vector3.right * number);
            Frames(1);
        }
        else
        {
            Console.WriteLine("unknown command: " + line.Trim());
        }
        return true;
    }

    static bool Number(string text, out float number)
    {
        // Invariant culture makes the dot the decimal point on any system; negatives and NaN fail.
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0;
    }

    /// <summary>Runs frames; a level that they started loading is finished, as the player waits for it.</summary>
    static void Frames(int count)
    {
        // A level load started during these frames is stepped to its end, so the next command sees
        // the new scene.
        for (int i = 0; i < count; i++) Engine.Step();
        while (Application.isLoadingLevel) Engine.Step();
    }

    static GameObject Target(string name)
    {
        // GameObject.Find sees only active objects, so a button on a hidden panel is reported
        // missing and the command is dropped.
        GameObject target = GameObject.Find(name);
        if (target == null) Console.WriteLine("no active object named " + name);
        return target;
    }

    static void Show()
    {
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            // FindObjectsOfType returns only active objects, so hidden panels are not listed.
            if (Array.IndexOf(Panels, t.name) < 0) continue;
            Console.WriteLine("panel " + t.name);
            foreach (UIWidget widget in t.GetComponentsInChildren<UIWidget>())
            {
                if (widget is UILabel label) Console.WriteLine("  label " + label.name + ": " + label.text);
                if (widget is UISprite sprite) Console.WriteLine("  sprite " + sprite.name + ": " + sprite.spriteName);
            }
        }
        GameManager game = GameManager.Instance;
        // The coin counter sits under coinTag in UI Root, outside the listed panels, so it is
        // printed on its own.
        Console.WriteLine("label coinLabel: " + game.coinLabel.text);
        ShipController ship = game.mPlayer;
        if (ship == null)
        {
            Console.WriteLine("ship none");
        }
        else
        {
            Vector3 p = ship.transform.position;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "ship x={0:F1} z={1:F1} heading={2:F0} life={3}", p.x, p.z, ship.transform.eulerAngles.y, ship.life));
        }
        // The inactive templates under Prefabs carry these tags too but are not counted.
        Console.WriteLine("sharks " + GameObject.FindGameObjectsWithTag("Enemy").Length + " coins " + GameObject.FindGameObjectsWithTag("Coin").Length);
    }
}
