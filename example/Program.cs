//代替宿主程序
using Calveren.Plugin;
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Linq;

class Program
{
    static void Main(string[] args)
    {
        // The plug-in is built directly; its DrawMethod returns the class names it handles and the
        // delegate that does the drawing.
        IDrawMethod plugIn = new DrawMethod_ZSD_ZJ_Y_ZXL.DrawMethod_ZSD_ZJ_Y_ZXL();
        var (objClasses, drawMethod) = plugIn.DrawMethod();
        Console.WriteLine("classes: " + string.Join(", ", objClasses));
        var staticData = new Dictionary<string, string>();
        var dynamicData = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // Each argument must have the form key=value. With a limit of 2, "a=b=c" gives key "a"
            // and value "b=c", while an argument without '=' leaves no pair[1].
            var pair = arg.Split(new[] { '=' }, 2);
            // Values that parse as a double under the current culture go to dynamicData (for
            // example "x=10"). All others, such as "color=Red", go to staticData.
            if (double.TryParse(pair[1], out var number))
            {
                dynamicData[pair[0]] = number;
            }
            else
            {
                staticData[pair[0]] = pair[1];
            }
        }
        // Passes an empty id list. The objects printed below are whatever the delegate left in the
        // shared CCreateObject.Objects store.
        drawMethod(staticData, dynamicData, new List<ulong>());
        foreach (var entry in CCreateObject.Objects)
        {
            Console.WriteLine("object " + entry.Key + ", colour " + entry.Value.Color + ", XDATA " + string.Join(" ", entry.Value.XData));
            Print(entry.Value, "  ");
        }
    }

    static string Text(Point point)
    {
        return $"({point.X}, {point.Y}, {point.Z})";
    }

    static void Print(CadObject cadObject, string indent)
    {
        // Null Points print as nothing, and the radius is shown only when it is above zero, so
        // outlines show just their points.
        Console.WriteLine(indent + cadObject.Kind + " " + string.Join(" ", (cadObject.Points ?? new Point[0]).Select(Text)) + (cadObject.Radius > 0 ? " radius " + cadObject.Radius : ""));
        foreach (var angle in cadObject.Rotations)
        {
            Console.WriteLine(indent + "turned " + angle);
        }
        foreach (var move in cadObject.Moves)
        {
            Console.WriteLine(indent + "moved " + string.Join(" to ", move.Select(Text)));
        }
        // Recurses into the parts of lofts and differences, indenting two more spaces per level.
        foreach (var part in cadObject.Parts)
        {
            Print(part, indent + "  ");
        }
    }
}
