// The start: registers the scenes, loads "Splash" and feeds typed commands to the engine stand-in as
// the phone's screen, keys and buttons would.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state of its own. Every command acts through the static Engine, Input and PlayerPrefs,
/// so several Host instances would share the same game.
/// </summary>
public class Host
{
    /// <summary>
    /// Scenes must be registered before the first load, because "Splash" is looked up by the name
    /// Scenes.Register gave it.
    /// </summary>
    public Host()
    {
        Scenes.Register();
        Engine.LoadScene("Splash");
    }

    /// <summary>Runs one command line; a bad one is answered with a one-line error.</summary>
    public void Execute(string line)
    {
        // RemoveEmptyEntries lets repeated spaces through. A blank line yields no words and does
        // nothing, not even a prefs save.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Run's failures are caught here, including a missing argument word, a bad number or an
        // unknown key name. Reflection wraps a clicked method's own exception in
        // TargetInvocationException, so its inner message is printed instead.
        try { Run(w); }
        catch (Exception e) { Engine.Print("error: " + (e is TargetInvocationException t ? t.InnerException.Message : e.Message)); }
        // Prefs are saved after every non-blank line, whether the command succeeded or failed.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Parsing uses the invariant culture, so "0.5" reads the same on any machine; a malformed
    /// number throws and is reported by Execute.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// Arguments are read by position, so a missing word throws IndexOutOfRangeException, which
    /// Execute reports. Input commands end with Engine.Step so a frame sees the input.
    /// </summary>
    void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait": Engine.Run(Number(w[1])); break;
            // Words after the target are rejoined with single spaces into one argument, so "click
            // T.M a b" passes "a b"; with no words, a parameterless method is wanted.
            case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
            case "touch":
                // Words are read as x,y pairs: "touch 10 20 30 40" gives touches (10,20) and
                // (30,40). An odd trailing word is dropped by the integer division.
                Input.SetTouches(Enumerable.Range(0, (w.Length - 1) / 2).Select(i => new Vector2(Number(w[1 + i * 2]), Number(w[2 + i * 2]))).ToArray());
                Engine.Step();
                break;
            case "release": Input.Release(); Engine.Step(); break;
            case "point":
                var camera = Camera.main ?? throw new Exception("no main camera");
                Vector3 p = camera.WorldToScreenPoint(Active(w[1]).transform.position);
                // A screen z of zero or less means the object is not in front of the camera, so
                // its x and y are not a usable touch point.
                if (p.z <= 0) throw new Exception($"{w[1]} is behind the camera");
                Input.SetTouches(new Vector2(p.x, p.y));
                Engine.Step();
                break;
            case "drag":
                var ui = Live(typeof(GameUI));
                // The 1e-4 margin stops float rounding from adding a frame. With a frame time of
                // 0.1 and a duration of 0.5, t may reach 0.4999999, which would otherwise allow a
                // sixth Drag.
                for (float t = 0; t < Number(w[2]) - 1e-4f; t += Engine.FrameTime) { ((GameUI)ui).Drag(w[1]); Engine.Step(); }
                break;
            case "drop": ((GameUI)Live(typeof(GameUI))).DragEnded(w[1]); Input.Release(); Engine.Step(); break;
            // Enum.Parse here is case-sensitive, so the name must match a KeyCode member exactly.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); Engine.Step(); break;
            case "show": Engine.Print(Show(Any(w[1]))); break;
            case "prefs":
                // With no names every pref is listed; otherwise only the keys given.
                foreach (var (key, value) in PlayerPrefs.All().Where(p => w.Length == 1 || w.Skip(1).Contains(p.key)))
                    Engine.Print($"{key} = {Convert.ToString(value, CultureInfo.InvariantCulture)}");
                break;
            case "scene": Engine.Print("scene " + Engine.SceneName); break;
            case "quit": Application.Quit(); break;
            default: throw new Exception($"unknown command '{w[0]}'");
        }
    }

    /// <summary>
    /// Takes the first matching component on an object active in the hierarchy, in Engine.Objects
    /// order. Behaviours must be enabled; other components, such as colliders, always count.
    /// </summary>
    static Component Live(Type type) =>
        Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents(type)).FirstOrDefault(c => !(c is Behaviour b) || b.enabled)
        ?? throw new Exception($"no active {type.Name}");

    /// <summary>What a button press does: the public method on the active component of that type.</summary>
    static void Click(string target, string arg)
    {
        // Splitting at the last dot lets a namespaced type through: "A.B.M" gives type "A.B" and
        // method "M".
        int dot = target.LastIndexOf('.');
        if (dot < 0) throw new Exception("click takes Type.Method");
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        // Both the game's and the engine's assemblies are searched, by short or full name; if two
        // types share a short name, the first found wins.
        Type type = new[] { typeof(GameUI).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == typeName || t.FullName == typeName)
            ?? throw new Exception($"no type {typeName}");
        // Overloads are told apart only by parameter count, zero or one.
        var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new Exception($"no public {typeName}.{methodName} taking {(arg == null ? "nothing" : "one argument")}");
        // An int parameter gets the argument through int.Parse; any other parameter gets the raw
        // string.
        object[] args = arg == null ? new object[0] : new object[] { method.GetParameters()[0].ParameterType == typeof(int) ? int.Parse(arg) : arg };
        method.Invoke(Live(type), args);
        Engine.Step();
    }

    /// <summary>
    /// Active objects sort first, and the sort is stable, so an active object wins over an inactive
    /// one of the same name.
    /// </summary>
    static GameObject Any(string name) => Engine.Objects.OrderByDescending(g => g.activeInHierarchy).FirstOrDefault(g => g.name == name) ?? throw new Exception($"no object named {name}");
    /// <summary>
    /// GameObject.Find returns active objects only, so "point" cannot aim at a hidden one.
    /// </summary>
    static GameObject Active(string name) => GameObject.Find(name) ?? throw new Exception($"no active object named {name}");

    public static string Show(GameObject g)
    {
        // Activity is shown as its own flag and then as the effective one in the hierarchy. Each
        // component present adds a part; empty text and clip are left out, fill is rounded to
        // three decimals and volume to two.
        string s = $"{g.name}: active={g.activeSelf}/{g.activeInHierarchy} position={g.transform.position}";
        if (g.GetComponent<Text>() is Text text && text.text != "") s += $" text=\"{text.text}\"";
        if (g.GetComponent<Image>() is Image image) s += $" fill={image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture)} image={(image.enabled ? "on" : "off")}";
        if (g.GetComponent<Animator>() is Animator animator && animator.Parameters.Any())
            s += " animator{" + string.Join(", ", animator.Parameters.Select(p => $"{p.Key}={Convert.ToString(p.Value, CultureInfo.InvariantCulture)}")) + "}";
        if (g.GetComponent<Animation>() is Animation animation && animation.clip != "") s += $" clip={animation.clip}";
        if (g.GetComponent<AudioSource>() is AudioSource audio) s += $" audio{{mute={audio.mute}, plays={audio.plays}, volume={audio.volume.ToString("0.##", CultureInfo.InvariantCulture)}}}";
        return s;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        // The path must be set before Host is built so the first scene already reads it. If
        // "--prefs" is given twice, the last one wins.
        for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--prefs") PlayerPrefs.Path = args[i + 1];
        var host = new Host();
        // Lines run until input ends or the engine reports a quit request, such as after "quit".
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) host.Execute(line);
    }
}
