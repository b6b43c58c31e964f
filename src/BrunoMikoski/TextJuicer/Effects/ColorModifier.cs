/*
 * Blends each character's vertex colour toward a palette colour chosen by the character's order,
 * with a curve over progress giving the blend weight.
 */
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [AddComponentMenu("UI/Text Juicer/Effects/Color")]
    public class ColorModifier : VertexModifier
    {
        [SerializeField]
        private Color[] colors;
        [SerializeField]
        private AnimationCurve curve = new AnimationCurve(new Keyframe(0,0));
        
        /// <summary>
        /// Order wraps around the palette, so with 3 colours order 4 uses index 1. A curve value of
        /// 0.25 gives 75% of the original colour plus 25% of the palette colour.
        /// </summary>
        public override void Apply(CharacterData characterData, ref UIVertex uiVertex)
        {
            Color characterColor = colors[characterData.Order % colors.Length];
            Color leteerColor = uiVertex.color;
            characterColor *= curve.Evaluate(characterData.Progress);
            leteerColor *= 1 - curve.Evaluate(characterData.Progress);
            uiVertex.color = leteerColor + characterColor;
        }
    }
}
