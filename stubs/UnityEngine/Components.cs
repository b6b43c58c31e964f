// Stand-in for the engine's assets and built-in components that the scripts touch: sprites, clips,
// animators, audio, 2D colliders, UI vertices and the serialization attributes. Nothing is drawn or heard;
// each remembers what it was told.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>The state last played: what the animation would show.</summary>
        public string state { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>The clip last played.</summary>
        public AudioClip played { get; private set; }

        public void Play()
        {
            played = clip;
        }
    }

    /// <summary>A box the size of its RectTransform's sizeDelta, centred on its world position.</summary>
    public class Collider2D : Behaviour
    {
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector2 sa = ((RectTransform)transform).sizeDelta, sb = ((RectTransform)other.transform).sizeDelta;
            return Math.Abs(a.x - b.x) * 2 < sa.x + sb.x && Math.Abs(a.y - b.y) * 2 < sa.y + sb.y;
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
