// The typed input: only what a finger, a screen and a game pad do (wait, tap, touch, move, release,
// drag, axis, button, scene, look).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Commands
{
    /// <summary>
    /// Run splits the line on spaces and drops empty entries, so "drag  Scroll View -300" gives
    /// ["drag","Scroll","View","-300"]. The first word picks the command and the remaining words
    /// are its arguments. A blank line returns without printing anything.
    /// </summary>
    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Errors are printed, and the line is dropped so the read loop carries on. A missing word
        // surfaces as IndexOutOfRangeException from w[1]. Too few words for Rest gives string.Join
        // a negative count, whose ArgumentOutOfRangeException is caught as an ArgumentException;
        // for example, "drag" alone asks for 1 - 1 - 1 = -1 words.
        try
        {
            switch (w[0])
            {
                case "wait": Engine.Run(Number(w[1])); return;
                case "tap": Tap(Named(Rest(w, 1, 0))); return;
                case "touch": Finger(Number(w[1]), Number(w[2]), true); return;
                // move keeps whatever held state the last command left. After touch it drags a
                // held finger; after release it only repositions the pointer.
                case "move": Finger(Number(w[1]), Number(w[2]), Input.mouseHeld); return;
                // Only the held flag changes here; mousePosition stays where the last touch or
                // move put it.
                case "release": Input.mouseHeld = false; Engine.Frame(); return;
                // The last word is the horizontal distance and every word between is the name. In
                // "drag Scroll View -300" the name is "Scroll View" and dx is -300.
                case "drag": Drag(Named(Rest(w, 1, 1)), Number(w[w.Length - 1])); return;
                case "axis": Axis(Rest(w, 1, 1), Number(w[w.Length - 1])); return;
                // The state is the last word, so a name with spaces still works: "button Fire
                // down".
                case "button": Button(Rest(w, 1, 1), w[w.Length - 1]); return;
                case "scene": Engine.LoadScene(w[1]); return;
                // With no name, every root is printed; with a name, only that object's subtree is
                // printed.
                case "look": Look(w.Length > 1 ? Named(Rest(w, 1, 0)).transform : null); return;
            }
            // This is reached only when no case returned.
            Console.WriteLine("unknown command: " + w[0]);
        }
        catch (IndexOutOfRangeException) { Console.WriteLine("missing value: " + line); }
        catch (FormatException) { Console.WriteLine("not a number: " + line); }
        catch (ArgumentException e) { Console.WriteLine(e.Message); }
    }

    // A name may hold spaces ("Scroll View"): the words from first up to the last few.
    static string Rest(string[] w, int first, int last) => string.Join(" ", w, first, w.Length - first - last);

    /// <summary>
    /// InvariantCulture makes "0.5" parse with a dot whatever the machine's locale is.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find skips inactive objects. A null result becomes an ArgumentException, and Run
    /// prints its message.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

    /// <summary>
    /// x and y are world coordinates. The main camera turns them into the screen position a real
    /// finger would have, so a Camera tagged MainCamera must exist.
    /// </summary>
    static void Finger(float x, float y, bool down)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.mouseHeld = down;
        Engine.Frame();
    }

    static void Axis(string name, float value)
    {
        // Zero removes the entry rather than storing 0, so a released axis leaves no entry behind.
        if (value == 0) Input.axes.Remove(name);
        else Input.axes[name] = value;
        Engine.Frame();
    }

    static void Button(string name, string state)
    {
        if (state == "down") Input.buttons.Add(name);
        else if (state == "up") Input.buttons.Remove(name);
        else throw new ArgumentException("button state is down or up: " + state);
        Engine.Frame();
    }

    // What the engine does for a tap: a UGUI pointer click, mouse down and up on a collider, or NGUI's OnClick.
    static void Tap(GameObject go)
    {
        // UGUI buttons and EventTriggers get a PointerClick whose position is the object's world
        // position.
        if (go.GetComponent<UnityEngine.UI.Button>() != null || go.GetComponent<EventTrigger>() != null)
            ExecuteEvents.Execute(go, EventTriggerType.PointerClick, new PointerEventData { position = go.transform.position });
        else if (go.GetComponent<Collider2D>() is Collider2D c && c.enabled)
        {
            Vector2 p = c.transform.position;
            Finger(p.x, p.y, true);
            Finger(p.x, p.y, false);
            return;
        }
        else go.SendMessage("OnClick");
        Engine.Frame();
    }

    static void Drag(GameObject go, float dx)
    {
        // An NGUI scroll view is pressed, moved by dx along x, and released, all within one
        // command.
        if (go.GetComponent<UIScrollView>() is UIScrollView view)
        {
            view.Press(true);
            view.MoveRelative(new Vector3(dx, 0, 0));
            view.Press(false);
        }
        else
        {
            // Other objects get BeginDrag and then Drag, with the pointer at the object's position
            // offset by dx on x.
            var data = new PointerEventData { position = (Vector2)go.transform.position + new Vector2(dx, 0) };
            ExecuteEvents.Execute(go, EventTriggerType.BeginDrag, data);
            ExecuteEvents.Execute(go, EventTriggerType.Drag, data);
        }
        Engine.Frame();
    }

    public static void Look(Transform root)
    {
        if (root == null) foreach (GameObject go in Engine.Roots()) Print(go.transform, 0);
        else Print(root, 0);
    }

    static void Print(Transform t, int depth)
    {
        // An inactive object returns before its children, so its whole subtree is left out.
        if (!t.gameObject.activeInHierarchy) return;
        Vector3 p = t.position;
        // Each level indents by two spaces. A child at depth 1 at (2.5, 6) prints as "  Label-Coin
        // (2.5, 6)".
        string line = new string(' ', depth * 2) + t.name + string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y);
        // Both values are rounded to two decimals before they are compared. A z angle of 359.999
        // becomes "360" and is left out just like "0".
        string rotation = Format(t.localEulerAngles.z), scale = Format(t.localScale.x);
        if (rotation != "0" && rotation != "360") line += " rotation " + rotation;
        // Only the x scale is read, and it is printed only when it does not round to "1".
        if (scale != "1") line += " scale " + scale;
        foreach (Component c in t.gameObject.GetComponents<Component>()) line += Shows(c);
        Console.WriteLine(line);
        // Children are printed in transform order, one level deeper each time.
        foreach (Transform child in t) Print(child, depth + 1);
    }

    /// <summary>
    /// "0.##" drops trailing zeros: 1.50 gives "1.5", 2.0 gives "2" and 0.004 gives "0".
    /// </summary>
    static string Format(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// White prints nothing. Alpha is appended only when it is below 1, so (1, 0, 0, 0.5) gives "
    /// colour(1,0,0,0.5)".
    /// </summary>
    static string Colour(Color c) => c == Color.white ? "" : string.Format(CultureInfo.InvariantCulture, " colour({0:0.##},{1:0.##},{2:0.##}", c.r, c.g, c.b) + (c.a < 1 ? "," + Format(c.a) : "") + ")";

    static string Shows(Component c)
    {
        // The first matching type wins, so SpriteRenderer has to come before Renderer or sprite
        // renderers would get the general renderer text. Components with no case add nothing.
        switch (c)
        {
            case UILabel l: return " label \"" + l.text + "\"" + Colour(l.color);
            // fill is shown only when fillAmount is below 1.
            case UISprite s: return " sprite " + s.spriteName + Colour(s.color) + (s.fillAmount < 1 ? " fill " + Format(s.fillAmount) : "") + " depth " + s.depth;
            case UITexture x: return " texture depth " + x.depth + (x.material != null ? " material " + x.material.name : "");
            case UIButton b: return " button " + b.state + (b.enabled ? "" : " disabled");
            case UIProgressBar bar: return " value " + Format(bar.value);
            case Spine.Unity.SkeletonAnimation a: return " animation " + a.AnimationName;
            case Collider2D col: return " collider " + (col.enabled ? "on" : "off");
            case SpriteRenderer r: return " sprite " + (r.sprite != null ? r.sprite.name : "none") + Colour(r.color) + (r.enabled ? "" : " hidden");
            case Renderer r: return " renderer " + (r.enabled ? "on" : "off") + (r.sharedMaterial?.GetTexture("_MainTex") is Texture tex ? " texture " + tex.name : "");
            case ParticleSystem ps: return (ps.isPlaying ? " playing" : "") + Colour(ps.startColor);
            case UnityEngine.UI.Text text: return " text \"" + text.text + "\"";
            case Camera cam: return " camera size " + Format(cam.orthographicSize);
            // Only parameters whose Value is true are listed, each by its Key.
            case Animator anim: return string.Concat(anim.parameters.Where(p => p.Value).Select(p => " " + p.Key));
        }
        return "";
    }
}
