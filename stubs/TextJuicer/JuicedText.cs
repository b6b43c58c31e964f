// Stand-in for the TextJuicer library's JuicedText component: it lays out its Text as one quad (four
// UIVertex) per character, side by side in the Text's colour, and runs every VertexModifier on its object
// over each character's vertices. The result stays in vertices, as what a renderer would draw.
using BrunoMikoski.TextJuicer.Effects;
using UnityEngine;
using UnityEngine.UI;

namespace BrunoMikoski.TextJuicer
{
    [RequireComponent(typeof(Text))]
    public class JuicedText : MonoBehaviour
    {
        const float characterSize = 10;

        [SerializeField]
        private float delay = 0.05f;
        [SerializeField]
        private float duration = 1;

        private float startTime;
        private bool isDirty = true;

        /// <summary>Four vertices a character, in the order of the characters.</summary>
        public UIVertex[] vertices = new UIVertex[0];
        public CharacterData[] characters = new CharacterData[0];

        void OnEnable()
        {
            startTime = Time.time;
            isDirty = true;
        }

        public void SetDirty()
        {
            isDirty = true;
        }

        /// <summary>Rebuilds while a character is still animating, and on the frame after SetDirty.</summary>
        void Update()
        {
            bool playing = characters.Length == 0 || characters[characters.Length - 1].Progress < 1;
            if (!isDirty && !playing)
                return;
            isDirty = false;
            Rebuild();
        }

        private void Rebuild()
        {
            string text = GetComponent<Text>().text;
            Color32 color = GetComponent<Text>().color;
            VertexModifier[] modifiers = GetComponents<VertexModifier>();
            characters = new CharacterData[text.Length];
            vertices = new UIVertex[text.Length * 4];
            for (int i = 0; i < text.Length; i++)
            {
                characters[i] = new CharacterData(i * delay, duration, i);
                characters[i].UpdateTime(Time.time - startTime);
                for (int corner = 0; corner < 4; corner++)
                {
                    UIVertex vertex = new UIVertex();
                    vertex.position = new Vector3((i + (corner == 1 || corner == 2 ? 1 : 0)) * characterSize, corner >= 2 ? characterSize : 0, 0);
                    vertex.color = color;
                    foreach (VertexModifier modifier in modifiers)
                        modifier.Apply(characters[i], ref vertex);
                    vertices[i * 4 + corner] = vertex;
                }
            }
        }
    }
}
