/*
 * Jitters each vertex sideways by a random offset whose largest size is rangeAmount scaled by a
 * curve over progress.
 */
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [AddComponentMenu("UI/Text Juicer/Effects/Glitch")]
    public class GlitchModifier : VertexModifier
    {
        [SerializeField]
        private AnimationCurve forceCurve;
        
        [SerializeField]
        private float rangeAmount = 10;
        
        public override void Apply(CharacterData characterData, ref UIVertex uiVertex)
        {
            float forceMod = rangeAmount * forceCurve.Evaluate(characterData.Progress);
            // Random.Range draws a new offset on every Apply call, so each vertex moves on its
            // own.
            uiVertex.position.x += Random.Range(-forceMod, forceMod);
        }
    }
}
