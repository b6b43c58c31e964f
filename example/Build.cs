using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold, made in code: objects placed in their parents, texts, images, and the
/// assets the scenes name (sprites are named blank placeholders, clips and animator controllers only names).
/// </summary>
public static class Build
{
    public static GameObject Node(string name, GameObject parent, float x = 0, float y = 0, float width = 0, float height = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        go.SetActive(active);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text, float x = 0, float y = 0)
    {
        Text component = Node(name, parent, x, y).AddComponent<Text>();
        component.text = text;
        return component;
    }

    public static Image Image(string name, GameObject parent, Sprite sprite = null, float x = 0, float y = 0, float width = 0, float height = 0)
    {
        Image image = Node(name, parent, x, y, width, height).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>A dialog or panel that starts closed.</summary>
    public static GameObject Dialog(string name, GameObject parent, string title = null)
    {
        GameObject dialog = Node(name, parent, active: false);
        dialog.AddComponent<Dialog>();
        if (title != null)
            Text("Title", dialog, title);
        return dialog;
    }

    public static Animator Animator(GameObject go, string controller = null, bool enabled = true)
    {
        Animator animator = go.AddComponent<Animator>();
        animator.enabled = enabled;
        if (controller != null)
            animator.runtimeAnimatorController = new RuntimeAnimatorController { name = controller };
        return animator;
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>Sets a serialized private field, as the inspector does.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
