// Stand-in for the CAD Import library: the DXF reading behind CADImage.LoadFromFile.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CADImport
{
    /// <summary>
    /// Reads the entities of an ASCII DXF file: pairs of lines, a group code and its value; the
    /// entities are the groups between the "0" codes of the ENTITIES section.
    /// </summary>
    internal static class DxfFile
    {
        public static List<CADEntity> ReadEntities(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName);
            var pairs = new List<KeyValuePair<int, string>>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                pairs.Add(new KeyValuePair<int, string>(int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture), lines[i + 1].Trim()));
            }

            var entities = new List<CADEntity>();
            bool inEntities = false;
            for (int i = 0; i < pairs.Count; i++)
            {
                if (pairs[i].Key != 0) continue;
                if (pairs[i].Value == "SECTION")
                {
                    inEntities = i + 1 < pairs.Count && pairs[i + 1].Key == 2 && pairs[i + 1].Value == "ENTITIES";
                    continue;
                }
                if (pairs[i].Value == "ENDSEC")
                {
                    inEntities = false;
                    continue;
                }
                if (!inEntities) continue;

                // The entity's groups up to the next "0".
                var groups = pairs.Skip(i + 1).TakeWhile(x => x.Key != 0).ToList();
                CADEntity entity = Create(pairs[i].Value, groups);
                if (entity != null)
                {
                    entity.LineWeight = 1;
                    entities.Add(entity);
                }
            }
            return entities;
        }

        static double Value(List<KeyValuePair<int, string>> groups, int code)
        {
            return groups.Where(x => x.Key == code).Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture)).FirstOrDefault();
        }

        /// <summary>
        /// Only LINE, CIRCLE, ARC, POINT and LWPOLYLINE become entities in this stub. Other types,
        /// such as TEXT, INSERT, SPLINE or ELLIPSE, give null and are dropped, whereas the CAD
        /// Import library reads them.
        /// </summary>
        static CADEntity Create(string type, List<KeyValuePair<int, string>> groups)
        {
            DPoint point = new DPoint(Value(groups, 10), Value(groups, 20), Value(groups, 30));
            switch (type)
            {
                case "LINE":
                    return new CADLine { Point1 = point, Point = new DPoint(Value(groups, 11), Value(groups, 21), Value(groups, 31)) };
                case "CIRCLE":
                    return new CADCircle { Point = point, Radius = Value(groups, 40) };
                case "ARC":
                    return new CADArc { Point = point, Radius = Value(groups, 40), StartAngle = Value(groups, 50), EndAngle = Value(groups, 51) };
                case "POINT":
                    return new CADPoint { Point = point };
                case "LWPOLYLINE":
                    // Vertices as 10/20 pairs in order; bulges (42) are drawn as straight segments.
                    var polyLine = new CADPolyLine { Closed = ((int)Value(groups, 70) & 1) != 0 };
                    var xs = groups.Where(x => x.Key == 10).Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture)).ToList();
                    var ys = groups.Where(x => x.Key == 20).Select(x => double.Parse(x.Value, CultureInfo.InvariantCulture)).ToList();
                    for (int i = 0; i < Math.Min(xs.Count, ys.Count); i++)
                    {
                        polyLine.Entities.Add(new CADPoint { Point = new DPoint(xs[i], ys[i], 0) });
                    }
                    return polyLine;
                default:
                    return null;
            }
        }
    }
}
