/*
 * Checks the ZSD_ZJ_Y_ZXL drawing plug-in against the in-memory CAD store in Calveren.Plugin. Each
 * test calls Draw, which clears the shared static object store, sets the colour in the static data
 * and runs the drawing delegate with fixed dimensions. It then expects exactly one object left
 * behind. One test checks the registered class name, one checks the shape tree with its points,
 * rotation and move, and one checks the extended data and colour for several colour strings.
 */
using Calveren.Plugin;
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DrawMethodTests
{
    /// <summary>
    /// xUnit builds a new instance of this class for each test, so the colour written into
    /// staticData by Draw does not carry over between tests.
    /// </summary>
    IDrawMethod plugIn = new DrawMethod_ZSD_ZJ_Y_ZXL.DrawMethod_ZSD_ZJ_Y_ZXL();
    Dictionary<string, string> staticData = new Dictionary<string, string> { ["name"] = "beam" };
    Dictionary<string, double> dynamicData = new Dictionary<string, double>
    {
        ["ZJD"] = 1, ["ZXLH1"] = 2, ["ZXLH2"] = 3, ["ZXLL"] = 4, ["ZXLW1"] = 5, ["ZXLW2"] = 6,
        ["a"] = 60, ["北偏角"] = 0.5, ["x"] = 10, ["y"] = 20, ["z"] = 30
    };

    CadObject Draw(string color)
    {
        // The store is static and outlives each test, so it must be emptied first or objects from
        // earlier runs would break Single below.
        CCreateObject.Objects.Clear();
        staticData["color"] = color;
        plugIn.DrawMethod().drawMethod(staticData, dynamicData, new List<ulong>());
        // Single needs exactly one object left, so every outline and loft the plug-in made must
        // have been deleted or consumed by BoolDiff.
        return CCreateObject.Objects.Values.Single();
    }

    [Fact]
    public void RegistersItsClass()
    {
        Assert.Equal(new[] { "ZSD_ZJ_Y_ZXL" }, plugIn.DrawMethod().objClasses);
    }

    [Fact]
    public void DrawsBoxLessTwoPiles()
    {
        var solid = Draw("Red");
        // With a = 60, sine ≈ 0.8660, giving left ≈ 5.7735 − 0.5 = 5.2735 and right ≈ 5.7735 +
        // 6.9282 + 0.5 = 13.2017.
        var sine = Math.Sin(60 * Math.PI / 180);
        var left = 5 / sine - 0.5;
        var right = 5 / sine + 6 / sine + 0.5;
        // The tree is diff(diff(box loft, first pile loft), second pile loft). These are the box
        // and the two piles, in that order.
        var parts = new[] { solid.Parts[0].Parts[0], solid.Parts[0].Parts[1], solid.Parts[1] };
        Assert.Equal(new[] { "diff", "diff", "loft", "loft", "loft" }, new[] { solid, solid.Parts[0] }.Concat(parts).Select(part => part.Kind));
        Assert.Equal(new[] { -2.0, -5.0 }.Select(z => new[] { new Point(right, -2, z), new Point(right, 2, z), new Point(left, 2, z), new Point(left, -2, z) }), parts[0].Parts.Select(outline => outline.Points));
        var circles = parts.Skip(1).SelectMany(pile => pile.Parts);
        // The first pile's circles sit at x = right and the second's at x = left, each at depth −2
        // and then −5.
        Assert.Equal(new[] { right, left }.SelectMany(x => new[] { new Point(x, 0, -2), new Point(x, 0, -5) }), circles.Select(circle => circle.Points.Single()));
        Assert.All(circles, circle => Assert.Equal(0.5, circle.Radius));
        // Each part gets one rotation: 0.5 + 1.0472 − 1.5708 ≈ −0.0236 radians.
        Assert.All(parts, part => Assert.Equal(new[] { 0.5 + 60 * Math.PI / 180 - Math.PI / 2 }, part.Rotations));
        // Each part gets one move, from the origin to the x, y, z values in dynamicData.
        Assert.All(parts, part => Assert.Equal(new[] { new[] { new Point(0, 0, 0), new Point(10, 20, 30) } }, part.Moves));
    }

    [Theory]
    [InlineData("Red", 255, 0, 0)]
    [InlineData("#0080FF", 0, 128, 255)]
    [InlineData("", 0, 0, 0)]
    public void TagsAndColoursTheSolid(string color, int r, int g, int b)
    {
        var solid = Draw(color);
        // The expected extended data is every static entry followed by every dynamic entry, with
        // numbers formatted by double.ToString, in dictionary order.
        Assert.Equal(staticData.Select(entry => (entry.Key, entry.Value)).Concat(dynamicData.Select(entry => (entry.Key, entry.Value.ToString()))), solid.XData);
        // The empty-colour case expects (0, 0, 0), which is also the default of Color, so it
        // passes whether or not a colour is set.
        Assert.Equal((r, g, b), solid.Color);
    }
}
