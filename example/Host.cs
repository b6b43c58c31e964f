using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part and no more: builds the scene of each build index (Scenes), steps frames of
/// 1/60 s, presses what a player would press and prints the screen.
/// </summary>
public static class Host
{
    public const float Frame = 1f / 60;

    static bool bannerShown;
    static readonly StringBuilder reported = new StringBuilder();

    /// <summary>Starts build 0 on a fresh engine. beforeStart runs once the engine is fresh, before
    /// the first scene: a test's place to set up a stand-in.</summary>
    public static void Start(string prefsPath = null, Action beforeStart = null)
    {
        Engine.Reset();
        if (prefsPath != null)
            PlayerPrefs.path = prefsPath;
        Application.identifier = "com.example.braingames";
        bannerShown = false;
        reported.Clear();
        Scenes.Register();
        if (beforeStart != null)
            beforeStart();
        Engine.LoadScene(0);
        Engine.Step(Frame);
    }

    /// <summary>One player's action: "method [argument]", "tap object", "drag object x y", "wait seconds"
    /// or "escape". Returns the line and the screen after it.</summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return "";
        if (words[0] == "wait")
        {
            Wait(Number(words[1]));
        }
        else
        {
            if (words[0] == "escape")
                Input.Press(KeyCode.Escape);
            else if (words[0] == "tap")
                Tap(words[1]);
            else if (words[0] == "drag")
                Drag(words[1], new Vector2(Number(words[2]), Number(words[3])));
            else
                Call(words[0], words.Length > 1 ? words[1] : null);
            Engine.Step(Frame);
        }
        return "> " + line.Trim() + "\n" + Screen();
    }

    public static void Wait(float seconds)
    {
        int frames = (int)Math.Round(seconds / Frame);
        for (int i = 0; i < frames; i++)
            Engine.Step(Frame);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>A finger on the active object's button: an interactable one raises the click that the
    /// scene wires to it, another does nothing.</summary>
    static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
            Engine.Report("no button on screen is called " + name);
        else if (button.interactable)
            button.onClick.Invoke();
    }

    /// <summary>A finger drags the scroll content of the active object by (x, y) over one frame: the
    /// object's event trigger hears the drag begin and end, and the scroll rect raises its value change
    /// with the content's new position.</summary>
    static void Drag(string name, Vector2 by)
    {
        GameObject go = GameObject.Find(name);
        ScrollRect scroll = go == null ? null : go.GetComponent<ScrollRect>();
        if (scroll == null)
        {
            Engine.Report("nothing on screen that scrolls is called " + name);
            return;
        }
        Raise(go, EventTriggerType.BeginDrag);
        scroll.content.localPosition += by;
        scroll.onValueChanged.Invoke(scroll.content.anchoredPosition);
        Engine.Step(Frame);
        Raise(go, EventTriggerType.EndDrag);
    }

    static void Raise(GameObject go, EventTriggerType type)
    {
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger != null)
            foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type))
                entry.callback.Invoke(new BaseEventData());
    }

    /// <summary>The first component of type T on an object active in the hierarchy.</summary>
    public static T Find<T>() where T : Component
    {
        return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>Calls the public method on the first active behaviour that has it, as the button wired
    /// to it would.</summary>
    static void Call(string method, string argument)
    {
        foreach (MonoBehaviour behaviour in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            MethodInfo info = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (info == null)
                continue;
            object[] args = argument == null ? new object[0]
                : new[] { Convert.ChangeType(argument, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                info.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Engine.errors.Add(e.InnerException.ToString());
                Console.Error.WriteLine(e.InnerException);
            }
            return;
        }
        Engine.Report("nothing on screen answers " + method);
    }

    /// <summary>The scene, the active texts, the images that carry the game, where scroll contents stand,
    /// the open dialogs, and what the device and ad stand-ins were asked since the last screen.</summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (string report in Engine.reports)
        {
            if (report.StartsWith("banner "))
                bannerShown = report == "banner shown";
            reported.Append("  * ").Append(report).Append('\n');
        }
        Engine.reports.Clear();
        screen.AppendFormat(CultureInfo.InvariantCulture, "=== {0}, {1:F2} s{2} ===\n", SceneManager.GetActiveScene().name, Time.time, bannerShown ? ", banner ad" : "");
        foreach (GameObject root in Engine.Roots())
            Describe(root, 1, screen);
        screen.Append(reported);
        reported.Clear();
        return screen.ToString();
    }

    static void Describe(GameObject go, int depth, StringBuilder screen)
    {
        if (!go.activeSelf)
            return;
        string line = Line(go);
        if (line != null)
            screen.Append(' ', depth * 2).Append(line).Append('\n');
        foreach (GameObject child in Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject))
            Describe(child, line != null ? depth + 1 : depth, screen);
    }

    static string Line(GameObject go)
    {
        StringBuilder line = new StringBuilder();
        if (go.GetComponent<Dialog>() != null)
            line.Append(" [open]");
        Text text = go.GetComponent<Text>();
        if (text != null && text.text != "")
            line.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"').Append(text.color == Color.white ? "" : " " + Hex(text.color));
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            if (image.sprite != null)
                line.Append(" <").Append(image.sprite.name).Append('>');
            if (image.color != Color.white)
                line.Append(' ').Append(Hex(image.color));
            if (image.fillAmount < 1)
                line.AppendFormat(CultureInfo.InvariantCulture, " fill {0:F2}", image.fillAmount);
        }
        ScrollRect scroll = go.GetComponent<ScrollRect>();
        if (scroll != null && scroll.content != null)
            line.AppendFormat(CultureInfo.InvariantCulture, " content at ({0:F0}, {1:F0})", scroll.content.anchoredPosition.x, scroll.content.anchoredPosition.y);
        Animator animator = go.GetComponent<Animator>();
        if (animator != null && animator.enabled && animator.runtimeAnimatorController != null)
            line.Append(" (").Append(animator.runtimeAnimatorController.name).Append(')');
        return line.Length == 0 ? null : go.name + ":" + line;
    }

    static string Hex(Color color)
    {
        Color32 c = color;
        return "#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + (c.a == 255 ? "" : c.a.ToString("X2"));
    }
}

/// <summary>Marks a dialog or panel, so the screen says when it is open.</summary>
public class Dialog : Behaviour
{
}
