/*
 * Scales each vertex's x position by a curve over progress. The default curve is a single key at
 * 1, so the text stays unchanged.
 */
using System;
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [AddComponentMenu("UI/Text Juicer/Effects/X")]
    public class XModifier : VertexModifier
    {
        [SerializeField]
        private AnimationCurve curve = new AnimationCurve(new Keyframe(0,1));
        
        public override void Apply(CharacterData characterData, ref UIVertex uiVertex)
        {
            uiVertex.position.x *= curve.Evaluate(characterData.Progress);
        }
    }
}
