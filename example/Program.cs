// The host's part: starts the boot scene, runs the frames and turns typed commands into the
// touches, keys and button clicks of a player. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // A person's session runs in real time, so that answers from the network can arrive.
    static bool realTime;

    public static void Main(string[] args)
    {
        realTime = true;
        // The thread default and the current culture are both made invariant, so numbers printed
        // by Show, and any formatting that passes no culture, use a dot as the decimal mark on any
        // machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A null path makes the engine load prefs from playerprefs.txt.
        Scenes.Start(null);
        string line;
        // Reads until the input ends or Run returns false at quit; in both cases the prefs are
        // saved afterwards.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Runs one command; false at quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Splitting drops empty words, so extra spaces are harmless; a blank line is neither
        // echoed nor run.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        Console.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                // Seconds become whole frames: the value is divided by Host.Step and rounded to
                // the nearest integer.
                Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Host.Step));
                break;
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "key":
                // The word must be a KeyCode name; one frame then runs so that the scripts see the
                // key.
                Host.Key(Enum.Parse<KeyCode>(words[1]));
                Host.Frame();
                break;
            case "touch":
                // Expects x, y and a TouchPhase name, e.g. touch 100 200 Began, then runs one
                // frame.
                Host.Touch(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)), Enum.Parse<TouchPhase>(words[3]));
                Host.Frame();
                break;
            case "click":
                // Every word after the method name is joined back into one argument with single
                // spaces; click runs no frame of its own.
                Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "gui":
                Host.ClickGui(string.Join(" ", words.Skip(1)));
                Host.Frame();
                break;
            case "net":
                // Only the word off cuts the network; any other word gives local-network
                // reachability.
                Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show":
                foreach (GameObject root in Host.Roots())
                {
                    Show(root.transform, "");
                }
                if (Host.GuiDrawn.Count > 0)
                {
                    Console.WriteLine("GUI: " + string.Join(" ", Host.GuiDrawn));
                }
                Console.WriteLine("Saved: " + Singleton<DataPool>.me.ToString());
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
            if (realTime)
            {
                // Sleeps one step of wall-clock time per frame, so a wait of n seconds takes about
                // n real seconds.
                System.Threading.Thread.Sleep((int)(Host.Step * 1000));
            }
        }
    }

    /// <summary>
    /// What a button wired to method does: calls it on the component of the active object that has it.
    /// </summary>
    static void Click(string objectName, string method, string arg)
    {
        // Because GameObject.Find is used, an inactive object, or one under an inactive parent, is
        // reported as missing.
        GameObject go = GameObject.Find(objectName);
        if (go == null)
        {
            Console.WriteLine("no active object " + objectName);
            return;
        }
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            // Components are tried in order, and only public methods are considered: those with no
            // parameter when there is no argument, or with one parameter when there is.
            foreach (MethodInfo info in behaviour.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1)))
            {
                object value = null;
                if (arg != null)
                {
                    Type type = info.GetParameters()[0].ParameterType;
                    int number;
                    float real;
                    // The text is converted to the parameter's type. If that type is not int,
                    // float or string, or the text does not parse, this overload is skipped and
                    // the search goes on, so abc skips an int overload but fits a string one.
                    if (type == typeof(int) && int.TryParse(arg, out number)) value = number;
                    else if (type == typeof(float) && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out real)) value = real;
                    else if (type == typeof(string)) value = arg;
                    else continue;
                }
                // Only the first method that fits is called.
                info.Invoke(behaviour, arg == null ? null : new object[] { value });
                return;
            }
        }
        Console.WriteLine("no method " + method + " on " + objectName);
    }

    /// <summary>
    /// Prints an active object and what a person sees of it, then its active children.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        // activeSelf is checked, so an inactive object hides its whole subtree from the listing.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        string line = indent + t.name;
        // Details are added only where they apply, and newlines in text are escaped, so each
        // object stays on one line.
        if (t.position != Vector3.zero) line += " at " + t.position;
        Text text = t.GetComponent<Text>();
        if (text != null) line += " \"" + text.text.Replace("\n", "\\n") + "\"" + (text.font != null ? " [" + text.font.name + "]" : "");
        CanvasGroup group = t.GetComponent<CanvasGroup>();
        if (group != null) line += " alpha " + group.alpha;
        Image image = t.GetComponent<Image>();
        if (image != null) line += " fill " + image.fillAmount + " " + image.color;
        RectTransform rect = t.GetComponent<RectTransform>();
        if (rect != null) line += " anchored " + (Vector3)rect.anchoredPosition;
        MeshRenderer mesh = t.GetComponent<MeshRenderer>();
        if (mesh != null) line += " colour " + mesh.material.color;
        Animator animator = t.GetComponent<Animator>();
        if (animator != null) line += " animation " + (animator.enabled ? animator.lastTrigger ?? "idle" : "off");
        AudioSource source = t.GetComponent<AudioSource>();
        if (source != null && source.clip != null) line += " sound " + source.clip.name + (source.isPlaying ? " playing" : " stopped") + " volume " + source.volume;
        Console.WriteLine(line);
        foreach (Transform child in t)
        {
            Show(child, indent + "  ");
        }
    }
}
