/*
 * Scales each vertex's y position by a curve over progress. With the default one-key curve at 1,
 * the text keeps its height.
 */
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [AddComponentMenu("UI/Text Juicer/Effects/Y")]
    public class YModifier : VertexModifier
    {
        [SerializeField]
        private AnimationCurve curve = new AnimationCurve(new Keyframe(0,1));
        
        public override void Apply(CharacterData characterData, ref UIVertex uiVertex)
        {
            uiVertex.position.y *= curve.Evaluate(characterData.Progress);
        }
    }
}
