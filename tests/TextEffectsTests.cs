using BrunoMikoski.TextJuicer;
using BrunoMikoski.TextJuicer.Effects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextEffectsTests
{
    static JuicedText Juiced(string text)
    {
        GameObject go = new GameObject("Title");
        go.AddComponent<Text>().text = text;
        JuicedText juiced = go.AddComponent<JuicedText>();
        Build.Set(juiced, "delay", 0.1f);
        Build.Set(juiced, "duration", 1f);
        return juiced;
    }

    static AnimationCurve Rising()
    {
        return new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    }

    [Fact]
    public void ModifiersShapeEachCharacterAtItsOwnProgress()
    {
        Engine.Reset();
        JuicedText juiced = Juiced("abc");
        Build.Set(juiced.gameObject.AddComponent<XModifier>(), "curve", Rising());
        ColorModifier colour = juiced.gameObject.AddComponent<ColorModifier>();
        Build.Set(colour, "colors", new[] { new Color(1, 0, 0), new Color(0, 0, 1) });
        Build.Set(colour, "curve", Rising());
        JuicedText cylinder = Juiced("ab");
        cylinder.gameObject.AddComponent<CylinderModifier>();
        for (int frame = 0; frame < 30; frame++)
            Engine.Step(1f / 60);

        Assert.Equal(0.5f, juiced.characters[0].Progress, 3);
        Assert.Equal(0.4f, juiced.characters[1].Progress, 3);
        Assert.Equal(0.3f, juiced.characters[2].Progress, 3);
        // Character 1's right edge sits at x 20, scaled by the X curve at 0.4; its colour is the second
        // of the palette, blended 40 % over the white text.
        UIVertex vertex = juiced.vertices[1 * 4 + 1];
        Assert.Equal(8, vertex.position.x, 3);
        Assert.Equal(new Color32(153, 153, 255, 255), vertex.color);

        // The cylinder's radius grows with progress: 5 at 0.5, so x 10 wraps to angle 2.
        UIVertex wrapped = cylinder.vertices[1];
        Assert.Equal(-5 * Mathf.Cos(2), wrapped.position.z, 3);
        Assert.Equal(5 * Mathf.Sin(2), wrapped.position.x, 3);
    }
}
