//Stand-in for the Calveren CAD plug-in API: keeps each object in memory, draws nothing
using System.Collections.Generic;
using System.Linq;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            (X, Y, Z) = (x, y, z);
        }
    }

    public class CadObject
    {
        public string Kind;
        public Point[] Points;
        public double Radius;
        public CadObject[] Parts = new CadObject[0];
        public List<double> Rotations = new List<double>();
        public List<Point[]> Moves = new List<Point[]>();
        public List<(string, string)> XData = new List<(string, string)>();
        public (int, int, int) Color;
    }

    public static class CCreateObject
    {
        //CAD 中现存的对象
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(CadObject cadObject)
        {
            Objects[++lastId] = cadObject;
            return lastId;
        }

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* pointer = &first)
            {
                for (var i = 0; i < count; i++)
                {
                    items[i] = pointer[i];
                }
            }
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(new CadObject { Kind = closed ? "closed pline" : "pline", Points = Read(ref first, count) });
        }

        public static ulong CreateCircle(Point centre, double radius)
        {
            return Add(new CadObject { Kind = "circle", Points = new[] { centre }, Radius = radius });
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(new CadObject { Kind = "loft", Parts = Read(ref first, count).Select(id => Objects[id]).ToArray() });
        }

        public static ulong BoolDiff(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            var diff = new CadObject { Kind = "diff", Parts = ids.Select(id => Objects[id]).ToArray() };
            foreach (var id in ids)
            {
                ObjectDelete(id);
            }
            return Add(diff);
        }

        public static void ObjectDelete(ulong id)
        {
            Objects.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Objects[id].Rotations.Add(angle);
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Objects[id].Moves.Add(new[] { from, to });
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData.Add((key, value));
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = (r, g, b);
        }
    }
}
