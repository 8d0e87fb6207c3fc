using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;
using _MachinesFP;

public class MachineFPTests
{
    /// <summary>
    /// Corner values in the asserts are given unscaled and are multiplied by this factor before
    /// comparing.
    /// </summary>
    const float Scale = 20 * 1.428f / 1000;

    public MachineFPTests()
    {
        MachineFP.SectionsToUse = true;
        MachineFP.ColorBarA = Color.Red;
        MachineFP.ColorBarB = Color.Blue;
        MachineFP.SectionsUpdateLists(3, new float[] { 2, 3, 5, 0, 0, 0, 0 });
    }

    // The stand-in's lines for each drawn shape, from its translate to its LoadIdentity.
    static List<string[]> Draw(float x, float y, float anguloBar, float anguloTractor)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            MachineFP.DrawMachine(x, y, anguloBar, anguloTractor);
        }
        finally
        {
            Console.SetOut(console);
        }
        string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        List<string[]> shapes = new List<string[]>();
        // Each shape yields eight lines: Translatef and Rotatef, then the six calls
        // DibujarPoligono makes. Grouping by eight therefore gives one entry per shape.
        for (int i = 0; i < lines.Length; i += 8)
            shapes.Add(lines.Skip(i).Take(8).ToArray());
        return shapes;
    }

    static void AssertCorners(string[] shape, float left, float right)
    {
        string pointer = shape.Single(l => l.StartsWith("VertexPointer("));
        float[] vertices = pointer.Substring(pointer.IndexOf('[') + 1).TrimEnd(']', ')').Split(' ')
            .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        // The vertices run in triangle-strip order: left top, left bottom, right top, right
        // bottom, with the bar spanning 30 to 0 in unscaled units.
        float[] expected = { left, 30, left, 0, right, 30, right, 0 };
        Assert.Equal(expected.Length, vertices.Length);
        for (int i = 0; i < expected.Length; i++)
            Assert.Equal(expected[i] * Scale, vertices[i], 3);
    }

    [Fact]
    public void DrawsTheTractorAndEachSectionInAlternatingColours()
    {
        List<string[]> shapes = Draw(5, 7, 30, 10);

        // Seven tractor shapes are rotated by the tractor's angle, then one shape per section is
        // rotated by the bar's angle. Each rotation is the angle negated.
        Assert.Equal(10, shapes.Count);
        for (int s = 0; s < shapes.Count; s++)
        {
            Assert.Equal("Translatef(5, 7, 0)", shapes[s][0]);
            Assert.Equal(s < 7 ? "Rotatef(-10, 0, 0, 1)" : "Rotatef(-30, 0, 0, 1)", shapes[s][1]);
            Assert.Equal("LoadIdentity()", shapes[s][7]);
        }
        Assert.Equal("Color4f(1, 0, 0, 1)", shapes[7][2]);
        Assert.Equal("Color4f(0, 0, 1, 1)", shapes[8][2]);
        Assert.Equal("Color4f(1, 0, 0, 1)", shapes[9][2]);
        // The 700-wide bar splits into 140, 210 and 350 from left to right, which is 70 times the
        // section widths 2, 3 and 5.
        AssertCorners(shapes[7], -350, -210);
        AssertCorners(shapes[8], -210, 0);
        AssertCorners(shapes[9], 0, 350);
    }

    [Fact]
    public void DrawsTheWholeBarAfterADrawWithSections()
    {
        Draw(0, 0, 0, 0);
        MachineFP.SectionsToUse = false;
        List<string[]> shapes = Draw(0, 0, 0, 0);

        Assert.Equal(8, shapes.Count);
        Assert.Equal("Color4f(1, 0, 0, 1)", shapes[7][2]);
        AssertCorners(shapes[7], -350, 350);
    }
}
