/*
 * Bends text onto a cylinder by mapping each vertex's x onto an arc whose radius grows with
 * progress.
 */
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [AddComponentMenu("UI/Text Juicer/Effects/Cylinder")]
    public class CylinderModifier : VertexModifier
    {
        [SerializeField] private float radius = 10;

        public override void Apply(CharacterData characterData, ref UIVertex uiVertex)
        {
            float x = uiVertex.position.x;
            // The radius is kept at 1 or more, so x / rad stays finite, and it reaches the full
            // radius at progress 1.
            float rad = Mathf.Clamp(radius * characterData.Progress, 1, radius);
            uiVertex.position.z = -rad * Mathf.Cos(x / rad);
            uiVertex.position.x = rad * Mathf.Sin(x / rad);
        }
    }
}
