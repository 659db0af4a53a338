/*
 * Drives the game from text: Main loads scene 0 through Start, then hands each input line to Run.
 * Run splits the line into words and then does one of three things: it sets the stub Input state,
 * changes an object directly, or advances the engine with Engine.Frame. Input that lasts one
 * frame, such as a click or a key, is cleared after that frame, while touches and tilt stay.
 * Trigger and collision events go in as the frame's physics step, so scripts get them after Start
 * and before that frame's Update. Lookup and parse errors print a message, and the loop goes on.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: a 1280 x 720 screen, the scenes, and frames run on typed commands, one a line,
/// until quit, Application.Quit or the end of input. What the game draws is printed by show.
/// </summary>
public static class Host
{
    /// <summary>
    /// These are real seconds per frame; Engine.Frame multiplies them by Time.timeScale to get the
    /// game's deltaTime.
    /// </summary>
    const float FrameTime = 0.02f;
    /// <summary>The fields that inspect lists and set writes.</summary>
    const BindingFlags PublicFields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

    public static void Main()
    {
        Start(0);
        string line;
        // quitRequested is tested before ReadLine, so once the game asks to quit, no further line
        // is read.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Start(int level)
    {
        // Click and touch fractions are multiplied by these sizes and show divides by them, so
        // they are set before any command runs.
        Screen.width = 1280;
        Screen.height = 720;
        // LoadScene calls SceneBuilder, both here and when the game changes level during a frame,
        // so it is assigned first.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(level);
    }

    public static void Run(string line)
    {
        // A quoted word keeps its spaces and loses its quotes: inspect "Sport Coupe" gives the two
        // words inspect and Sport Coupe.
        string[] w = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        try
        {
            switch (w.FirstOrDefault())
            {
                // A blank line gives no words, so nothing happens and no frame runs.
                case null:
                    break;
                case "wait":
                    // wait 1 runs 1 / 0.02 = 50 frames; wait 0.01 rounds 0.5 to the even 0 and
                    // runs none, as does any negative time.
                    for (int i = (int)Math.Round(Number(w[1]) / FrameTime); i > 0; i--)
                        Engine.Frame(FrameTime);
                    break;
                case "click":
                    // Fractions of the screen become pixels, so click 0.5 0.25 is (640, 180); only
                    // this one frame's buttons see the click.
                    Input.click = new Vector2(Number(w[1]) * Screen.width, Number(w[2]) * Screen.height);
                    Engine.Frame(FrameTime);
                    Input.click = null;
                    break;
                case "key":
                    // IsDefined checks names only, so a number such as 5, which Enum.Parse would
                    // accept, is refused; names are case-sensitive.
                    if (!Enum.IsDefined(typeof(KeyCode), w[1]))
                        throw new ArgumentException("unknown key: " + w[1]);
                    Input.keysDown.Add(Enum.Parse<KeyCode>(w[1]));
                    if (w.Length > 2 && w[2] == "shift")
                        Input.keysHeld.Add(KeyCode.LeftShift);
                    Engine.Frame(FrameTime);
                    // Both sets are emptied, so the key and the shift count for exactly one frame.
                    Input.keysDown.Clear();
                    Input.keysHeld.Clear();
                    break;
                case "touch":
                    // Touches add up and stay until untouch, and no frame runs here; touch 0.05
                    // 0.1 is (64, 72), inside the pixelInset of the pad Scenes.Pad places at x 0.
                    Input.touches.Add(new Touch(new Vector2(Number(w[1]) * Screen.width, Number(w[2]) * Screen.height)));
                    break;
                case "untouch":
                    Input.touches.Clear();
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(w[1]), 0, 0);
                    break;
                case "enter":
                case "stay":
                case "exit":
                    GameObject trigger = Find(w[1]);
                    Collider other = Find(w[2]).GetComponent<Collider>() ?? throw new ArgumentException(w[2] + " has no collider");
                    // The command word picks the method: stay gives OnTriggerStay.
                    string method = "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1);
                    // Both objects are found before the frame, so a missing one means no frame
                    // runs; every active script on the trigger object gets the call.
                    Engine.Frame(FrameTime, () => Engine.Send(trigger, method, other));
                    break;
                case "hit":
                    GameObject struck = Find(w[1]);
                    // The Collision is built from the second object, and the first object's
                    // scripts get OnCollisionEnter.
                    Collision collision = new Collision(Find(w[2]));
                    Engine.Frame(FrameTime, () => Engine.Send(struck, "OnCollisionEnter", collision));
                    break;
                case "move":
                    // move, velocity and rpm change state without running a frame.
                    Find(w[1]).transform.position = Vector(w);
                    break;
                case "velocity":
                    (Find(w[1]).GetComponent<Rigidbody>() ?? throw new ArgumentException(w[1] + " has no rigidbody")).velocity = Vector(w);
                    break;
                case "rpm":
                    // For an AI car, this reaches its four wheel children as well as the object
                    // itself.
                    foreach (WheelCollider wheel in Find(w[1]).transform.GetComponentsInChildren(typeof(WheelCollider)))
                        wheel.rpm = Number(w[2]);
                    break;
                case "show":
                    // Each frame clears GUI.drawn first, so this prints the last frame's OnGUI
                    // calls; show runs no frame itself.
                    foreach (Drawing d in GUI.drawn)
                        Console.WriteLine(d.kind + " " + d.name + " " + Fractions(d.rect));
                    Console.WriteLine("scene " + Application.loadedLevel + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
                    break;
                case "inspect":
                    Inspect(Find(w[1]));
                    break;
                case "set":
                    GameObject owner = Find(w[1]);
                    string[] part = w[2].Split('.');
                    // w[2] is Class.field; the component is matched by its short type name, and
                    // the first match wins, while a name without a dot gives cannot read.
                    Component component = owner.GetComponents(typeof(Component)).FirstOrDefault(c => c.GetType().Name == part[0]) ?? throw new ArgumentException(w[1] + " has no " + part[0]);
                    FieldInfo setting = component.GetType().GetField(part[1], PublicFields) ?? throw new ArgumentException(part[0] + " has no field " + part[1]);
                    // The text is converted with the invariant culture, so 0.5 reads the same
                    // everywhere; a type such as GameObject cannot be converted and gives cannot
                    // read.
                    setting.SetValue(component, Convert.ChangeType(w[3], setting.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "prefs":
                    foreach (var entry in PlayerPrefs.entries)
                        Console.WriteLine(entry.Key + " = " + entry.Value);
                    break;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    break;
            }
        }
        catch (ArgumentException e)
        {
            Console.WriteLine(e.Message);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException)
        {
            // A missing word, an unreadable number or a value that set cannot convert prints the
            // whole line.
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>Any object of the scene, active or not.</summary>
    static GameObject Find(string name)
    {
        // Unlike GameObject.Find, this also finds inactive objects; with duplicate names, the
        // first one made wins.
        return Engine.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    static float Number(string text)
    {
        // The decimal point is always a dot, whatever the machine's culture, so 0,5 fails.
        return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
    }

    static Vector3 Vector(string[] w)
    {
        return new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
    }

    static string Fractions(Rect r)
    {
        // This reverses click's scaling, rounded to 3 places: a rect (640, 180, 320, 72) prints as
        // (0.5, 0.25, 0.25, 0.1), ready to use with click.
        return "(" + string.Join(", ", new[] { r.x / Screen.width, r.y / Screen.height, r.width / Screen.width, r.height / Screen.height }.Select(f => Math.Round(f, 3))) + ")";
    }

    static void Inspect(GameObject o)
    {
        Console.WriteLine(o.name + ": active " + o.activeSelf + ", position " + o.transform.position);
        foreach (Component c in o.GetComponents(typeof(Component)))
            foreach (FieldInfo field in c.GetType().GetFields(PublicFields))
                if (field.DeclaringType != typeof(Component) && field.DeclaringType != typeof(Behaviour))
                    Console.WriteLine("  " + c.GetType().Name + "." + field.Name + " = " + Describe(field.GetValue(c)));
    }

    static string Describe(object value)
    {
        // Unity objects print by name, so a component field shows the name of its object.
        if (value is Object named)
            return named.name;
        // Strings are enumerable but stay whole; other collections print element by element, so
        // Cars prints as [Sport Coupe, Second Car].
        if (value is IEnumerable list && !(value is string))
            return "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]";
        return value == null ? "null" : value.ToString();
    }
}
