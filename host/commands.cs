// The host's typed commands: each turns into frames, mouse input, key presses or UI events, as a player would give them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class commands
{
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;
    static readonly string[] colours = { "white", "pink", "red", "yellow" };

    // Runs one line: wait S | click NAME | drag X,Y X,Y ... [top] | slider NAME V | type NAME TEXT | key NAME |
    // event NAME METHOD [ARG] | show | quit. Returns false on quit. A UI action is followed by one frame.
    public static bool Run(string line, TextWriter output)
    {
        var w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        try
        {
            switch (w[0])
            {
                case "quit": return false;
                case "wait": Engine.Run(float.Parse(w[1], inv)); return true;
                case "show": Show(output); return true;
                case "drag": Drag(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray()); return true;
                case "click": Click(w[1]); break;
                case "slider": Get<Slider>(w[1]).value = float.Parse(w[2], inv); break;
                case "type":
                    var f = Get<InputField>(w[1]);
                    f.text = w.Length > 2 ? w[2] : "";
                    f.onEndEdit.Invoke(f.text);
                    break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
                case "event": Event(w[1], w[2]); break;
                default: throw new Exception("unknown command");
            }
            Engine.Step();
        }
        catch (Exception e) { output.WriteLine("error: " + line.Trim() + ": " + e.Message); }
        return true;
    }

    // An active object by name or "a/b" path.
    public static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);

    static T Get<T>(string name) where T : Component
    {
        var g = Find(name);
        return g.GetComponentInChildren<T>() ?? throw new Exception(name + " has no " + typeof(T).Name);
    }

    // A tap on a Button (or a Toggle, turned on) on the object or under it; a locked or zero-scale one takes no tap.
    public static void Click(string name)
    {
        var g = Find(name);
        Selectable s = (Selectable)g.GetComponentInChildren<Button>() ?? g.GetComponentInChildren<Toggle>() ?? throw new Exception(name + " is not a button");
        var sc = s.transform.lossyScale;
        if (!s.interactable || sc.x == 0 || sc.y == 0) throw new Exception(name + " is locked or hidden");
        if (s is Button b) b.onClick.Invoke(); else ((Toggle)s).isOn = true;
    }

    // Where board cell (x, y) is on screen, from the grid's corner markers.
    public static Vector3 Cell(int x, int y)
    {
        var g = Find("Grid").GetComponent<grid>();
        Vector3 a = g.upLeft.position, b = g.botRight.position;
        return new Vector3(a.x + x * (b.x - a.x) / (g.boardWidth - 1), a.y + y * (b.y - a.y) / (g.boardHeigth - 1), 0);
    }

    // Press on the first cell, pass over each next one (a frame each), release; "top" moves above the rod's grid top first.
    public static void Drag(params string[] cells)
    {
        Vector3 p = default;
        foreach (var c in cells)
        {
            if (c == "top") p = new Vector3(p.x, Find("rodEnd").GetComponent<rodLine>().gridTop.y + 100, 0);
            else { var xy = c.Split(','); p = Cell(int.Parse(xy[0]), int.Parse(xy[1])); }
            Input.SetMouse(p, true);
            Engine.Step();
        }
        Input.SetMouse(p, false);
        Engine.Step();
    }

    // What an animation event does: calls METHOD (public or not, inherited too) on the object's own components.
    public static void Event(string name, string method)
    {
        var g = Find(name);
        foreach (var b in g.GetComponentsInChildren<MonoBehaviour>(true))
            for (var t = b.GetType(); b.gameObject == g && t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(b, null); return; }
            }
        throw new Exception(name + " has no method " + method);
    }

    // The active scene, each board cell (ID and kind), then every active Text and InputField, and each UI Image's sprite
    // (what is shown: objects scaled to zero are skipped with their children).
    public static void Show(TextWriter o)
    {
        var s = SceneManager.GetActiveScene();
        o.WriteLine("scene " + s.buildIndex + " " + s.name);
        var g = GameObject.Find("Grid")?.GetComponent<grid>();
        if (g && g.blockScripts != null)
            for (int y = 0; y < g.boardHeigth; y++)
                o.WriteLine("row " + y + ": " + string.Join(" | ", Enumerable.Range(0, g.boardWidth).Select(x => Kind(g.blockScripts[x, y]))));
        foreach (var r in scenes.roots) if (r) Walk(r.transform, o);
    }

    public static string Kind(blockScript b)
    {
        if (!b) return "empty";
        if (b.ID == 200) return "200 seaweed";
        var k = b.ID + (b.ID % 100 < 4 && b.ID < 500 ? " " + colours[b.ID % 100] : "");
        if (b.isStarfish) k += " starfish";
        if (b.isHogfish) k += " hog";
        if (b.isIcecube) k += " ice";
        if (b.isDynamite) k += " dynamite";
        if (b.isColorBomb) k += " colourbomb";
        if (b.isUnique) k += " palette";
        return k;
    }

    static void Walk(Transform t, TextWriter o)
    {
        if (!t.gameObject.activeSelf || t.localScale.x == 0 || t.localScale.y == 0) return;
        if (t.GetComponent<Text>() is Text tx && tx) o.WriteLine("text " + t.name + ": " + tx.text);
        if (t.GetComponent<InputField>() is InputField f && f) o.WriteLine("field " + t.name + ": " + f.text);
        if (t.GetComponent<Image>() is Image im && im && im.sprite) o.WriteLine("image " + t.name + ": " + im.sprite.name);
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), o);
    }
}
