/*
 * Base for effects that change one UI vertex of a character from its timing data. When it is
 * edited in the inspector, it marks the sibling JuicedText dirty.
 */
using UnityEngine;

namespace BrunoMikoski.TextJuicer.Effects
{
    [RequireComponent(typeof(JuicedText))]
    public abstract class VertexModifier : MonoBehaviour
    {
        private JuicedText juicedText;
        
        public abstract void Apply(CharacterData characterData, ref UIVertex uiVertex);

        private void OnValidate()
        {
            if (juicedText == null)
                juicedText = GetComponent<JuicedText>();
            
            juicedText.SetDirty();
        }
    }
}
