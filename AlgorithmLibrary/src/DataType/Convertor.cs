/*
 * Converts the library's value types to one line of text and back. DataType2String and
 * String2DataType pick a formatter or parser by the exact runtime type of the value. Scalars and
 * scalar arrays use ToString and comma joins in the current culture. Points and shapes become
 * ';'-separated "x,y" pairs in the invariant culture. Shape arrays also append "|" and a comma
 * list of per-item point counts. Every geometric parser goes through parsePointsAndVertNum, which
 * splits that text back into a point list and a count list. Unreadable numbers become zero instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace SysaLix.AlgorithmLib.DataType
{
    /// <summary>
    /// 數值辨識
    /// </summary>
    public class Convertor
    {
        /// <summary>
        /// 轉換成文字串
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static String DataType2String(object v)
        {
            // Throws if v is null; unlisted types give an empty string.
            Type t = v.GetType();
            // Each branch compares the exact type with ==, not assignability, so only these listed
            // runtime types match. The branch order does not matter, because a type can match at
            // most one test.
            if (t == typeof(INT))
            {
                // The cast cannot fail here, because the test above already matched the exact
                // runtime type of v.
                return INT2String((INT)v);
            }
            else if (t == typeof(INTs))
            {
                return INTs2String((INTs)v);
            }
            else if (t == typeof(FLOAT))
            {
                return FLOAT2String((FLOAT)v);
            }
            else if (t == typeof(FLOATs))
            {
                return FLOATs2String((FLOATs)v);
            }
            else if (t == typeof(DOUBLE))
            {
                return DOUBLE2String((DOUBLE)v);
            }
            else if (t == typeof(DOUBLEs))
            {
                return DOUBLEs2String((DOUBLEs)v);
            }
            else if (t == typeof(BOOL))
            {
                return BOOL2String((BOOL)v);
            }
            else if (t == typeof(BOOLs))
            {
                return BOOLs2String((BOOLs)v);
            }
            else if (t == typeof(STRING))
            {
                return STRING2String((STRING)v);
            }
            else if (t == typeof(STRINGs))
            {
                return STRINGs2String((STRINGs)v);
            }
            else if(t==typeof(PointLF))
            {
                // Single points and all shapes use the invariant-culture formatters below, unlike
                // the scalar wrappers above, which use the current culture.
                return PointLF2String((PointLF)v);
            }
            else if(t==typeof(PointLF[]))
            {
                // Arrays of points and shapes are matched by their array type, so a List of points
                // does not match and falls through to the empty string.
                return PointLFs2String((PointLF[])v);
            }
            else if (t == typeof(Line))
            {
                return Line2String((Line)v);
            }
            else if (t == typeof(Line[]))
            {
                // The array formatters add a "|" count section, and the array parsers need it to
                // know how many items to build.
                return Lines2String((Line[])v);
            }
            else if (t == typeof(Path))
            {
                return Path2String((Path)v);
            }
            else if (t == typeof(Path[]))
            {
                return Paths2String((Path[])v);
            }
            else if (t == typeof(Poly))
            {
                return Poly2String((Poly)v);
            }
            else if (t == typeof(Poly[]))
            {
                return Polys2String((Poly[])v);
            }
            else if (t == typeof(Rect))
            {
                return Rect2String((Rect)v);
            }
            else if (t == typeof(Rect[]))
            {
                return Rects2String((Rect[])v);
            }
            else if (t == typeof(Circle))
            {
                return Circle2String((Circle)v);
            }
            else if (t == typeof(Circle[]))
            {
                return Circles2String((Circle[])v);
            }
            else if (t == typeof(Ring))
            {
                return Ring2String((Ring)v);
            }
            else if (t == typeof(Ring[]))
            {
                return Rings2String((Ring[])v);
            }
            // Reached for any other type, such as a plain int or string. Such a value is written
            // as empty text, and String2DataType leaves it untouched when reading back.
            return "";
        }

        /// <summary>
        /// Formats with the current culture. String2INT reads it back with Int32.TryParse, which
        /// also uses the current culture.
        /// </summary>
        static String INT2String(INT v)
        {
            return v.v.ToString();
        }

        static String INTs2String(INTs v)
        {
            // Values are joined with commas in the current culture, so a decimal comma in floats
            // would clash with the separator.
            String str = "";
            for (int i = 0; i < v.v.Length; i++)
            {
                // The separator goes before every element after the first. The text of an int is
                // never empty, so the length test shows whether an element has been written yet.
                if (str.Length > 0)
                {
                    str += "," + v.v[i].ToString();
                }
                else
                {
                    str = v.v[i].ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// Float text uses the current culture, so 1.5 may be written as "1,5". String2FLOAT reads
        /// it back with that same culture.
        /// </summary>
        static String FLOAT2String(FLOAT v)
        {
            return v.v.ToString();
        }

        static String FLOATs2String(FLOATs v)
        {
            String str = "";
            for (int i = 0; i < v.v.Length; i++)
            {
                if (str.Length > 0)
                {
                    // Example: [1.5, 2] in a decimal-comma culture gives "1,5,2", and
                    // String2FLOATs then returns three values: 1, 5 and 2.
                    str += "," + v.v[i].ToString();
                }
                else
                {
                    str = v.v[i].ToString();
                }
            }
            return str;
        }

        static String DOUBLE2String(DOUBLE v)
        {
            // Written with the current culture and read back by String2DOUBLE with that same
            // culture.
            return v.v.ToString();
        }

        static String DOUBLEs2String(DOUBLEs v)
        {
            String str = "";
            for (int i = 0; i < v.v.Length; i++)
            {
                if (str.Length > 0)
                {
                    str += "," + v.v[i].ToString();
                }
                else
                {
                    str = v.v[i].ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// bool.ToString gives "True" or "False", and String2BOOL accepts both.
        /// </summary>
        static String BOOL2String(BOOL v)
        {
            return v.v.ToString();
        }

        static String BOOLs2String(BOOLs v)
        {
            String str = "";
            for (int i = 0; i < v.v.Length; i++)
            {
                if (str.Length > 0)
                {
                    // Elements are always "True" or "False", so no element contains the comma
                    // separator; [true, false] becomes "True,False".
                    str += "," + v.v[i].ToString();
                }
                else
                {
                    str = v.v[i].ToString();
                }
            }
            return str;
        }

        /// <summary>
        /// A null wrapped string is written as empty text, and it reads back as an empty string,
        /// not null.
        /// </summary>
        static String STRING2String(STRING v)
        {
            if (v.v != null)
            {
                return v.v;
            }
            return "";
        }

        static String STRINGs2String(STRINGs v)
        {
            String str = "";
            for (int i = 0; i < v.v.Length; i++)
            {
                if (str.Length > 0)
                {
                    // Later elements are concatenated directly, so a null later element adds only
                    // the comma. The first element goes through ToString instead. The test looks
                    // at the length of str, so leading empty strings add no separator: ["", "a"]
                    // gives "a".
                    str += "," + v.v[i];
                }
                else
                {
                    str = v.v[i].ToString();
                }
            }
            return str;
        }

        static string PointLF2String(PointLF v)
        {
            // Formats with the invariant culture, matching the parsing used when reading back.
            return String.Format(CultureInfo.InvariantCulture, "{0},{1}", v.x, v.y);
        }

        /// <summary>
        /// Points are joined with ';' and get no "|" section. String2PointLFs sizes its array from
        /// the parsed points, not from any counts.
        /// </summary>
        static string PointLFs2String(PointLF[] v)
        {
            string str = "";
            for(int i=0;i<v.Length;i++)
            {
                // Only the first point has no leading ';'. For example, [(1,2), (3.5,4)] gives
                // "1,2;3.5,4".
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1}", v[i].x, v[i].y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1}", v[i].x, v[i].y);
                }
            }
            return str;
        }

        /// <summary>
        /// Written as two points. A line from (0,0) to (5,5) gives "0,0;5,5", and String2Line takes
        /// the first two points back as start and end.
        /// </summary>
        static string Line2String(Line v)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                v.start.x, v.start.y, v.end.x, v.end.y);
        }

        /// <summary>
        /// Text is the points separated by semicolons, then "|" and one vertex count per item; each
        /// line adds "2". Two lines give "0,0;5,5;1,1;9,9|2,2".
        /// </summary>
        static string Lines2String(Line[] v)
        {
            string str = "";
            string str2 = "";
            // str collects every point and str2 one count per line. Both grow in the same pass, so
            // the count list has one entry for each line.
            for (int i = 0; i < v.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                        v[i].start.x, v[i].start.y, v[i].end.x, v[i].end.y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1};{2},{3}",
                        v[i].start.x, v[i].start.y, v[i].end.x, v[i].end.y);
                }
                if (str2.Length == 0)
                {
                    // Every line contributes two points, so its count is fixed at 2.
                    str2 += String.Format("{0}",2);
                }
                else
                {
                    str2 += String.Format(",{0}", 2);
                }
            }
            // str2 is non-empty whenever the array has at least one element, so the "|" part
            // appears only for non-empty arrays.
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            // An empty array gives an empty string with no "|" part.
            return str;
        }

        /// <summary>
        /// Same point list as PointLFs2String. A single path has no count section, so String2Path
        /// takes every point.
        /// </summary>
        static string Path2String(Path v)
        {
            string str = "";
            for (int i = 0; i < v.verts.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1}", v.verts[i].x, v.verts[i].y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1}", v.verts[i].x, v.verts[i].y);
                }
            }
            return str;
        }

        /// <summary>
        /// Vertices of all paths go into one semicolon list; the counts after "|" say how many
        /// belong to each path.
        /// </summary>
        static string Paths2String(Path[] v)
        {
            string str = "";
            string str2 = "";
            // A path with no vertices adds no points but still adds a count of 0, so it reads back
            // as an empty path. If every path is empty, the text is just "|0,0…".
            for (int j = 0; j < v.Length; j++)
            {
                for (int i = 0; i < v[j].verts.Length; i++)
                {
                    if (str.Length == 0)
                    {
                        str += String.Format(CultureInfo.InvariantCulture, "{0},{1}", v[j].verts[i].x, v[j].verts[i].y);
                    }
                    else
                    {
                        str += String.Format(CultureInfo.InvariantCulture, ";{0},{1}", v[j].verts[i].x, v[j].verts[i].y);
                    }
                }
                if (str2.Length == 0)
                {
                    // These counts let String2Paths split the flat point list back into separate
                    // paths.
                    str2 += String.Format("{0}", v[j].verts.Length);
                }
                else
                {
                    str2 += String.Format(",{0}", v[j].verts.Length);
                }
            }
            // Example: paths with 3 and 2 vertices give "p0;p1;p2;p3;p4|3,2", where each p is an
            // x,y pair.
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            return str;
        }

        /// <summary>
        /// Same format as Path2String. The text does not record whether it was a path or a polygon;
        /// the target type decides that when reading back.
        /// </summary>
        static string Poly2String(Poly v)
        {
            string str = "";
            for (int i = 0; i < v.verts.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1}", v.verts[i].x, v.verts[i].y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1}", v.verts[i].x, v.verts[i].y);
                }
            }
            return str;
        }

        /// <summary>
        /// Same layout as Paths2String, so text written from Path[] can be read as Poly[], and the
        /// other way round.
        /// </summary>
        static string Polys2String(Poly[] v)
        {
            string str = "";
            string str2 = "";
            for (int j = 0; j < v.Length; j++)
            {
                for (int i = 0; i < v[j].verts.Length; i++)
                {
                    if (str.Length == 0)
                    {
                        str += String.Format(CultureInfo.InvariantCulture, "{0},{1}", v[j].verts[i].x, v[j].verts[i].y);
                    }
                    else
                    {
                        str += String.Format(CultureInfo.InvariantCulture, ";{0},{1}", v[j].verts[i].x, v[j].verts[i].y);
                    }
                }
                if (str2.Length == 0)
                {
                    str2 += String.Format("{0}", v[j].verts.Length);
                }
                else
                {
                    str2 += String.Format(",{0}", v[j].verts.Length);
                }
            }
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            return str;
        }

        /// <summary>
        /// Stored as top-left and bottom-right inclusive corners; x 10, width 5 gives 10 and 14.
        /// </summary>
        static string Rect2String(Rect v)
        {
            // The sum is done in doubles, so a width of 0 gives a right corner of x - 1, which
            // String2Rect turns back into width 0. A fractional size gives fractional corners: x
            // 0.5 with width 2 gives 1.5.
            return String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                v.x, v.y, v.x + v.width - 1, v.y + v.height -1);
        }

        static string Rects2String(Rect[] v)
        {
            string str = "";
            string str2 = "";
            for (int i = 0; i < v.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                        v[i].x, v[i].y, v[i].x + v[i].width - 1, v[i].y + v[i].height - 1);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1};{2},{3}",
                        v[i].x, v[i].y, v[i].x + v[i].width - 1, v[i].y + v[i].height - 1);
                }
                // Each rectangle is two corner points, so its count is 2, as in Lines2String.
                if (str2.Length == 0)
                {
                    str2 += String.Format("{0}", 2);
                }
                else
                {
                    str2 += String.Format(",{0}", 2);
                }
            }
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            return str;
        }

        /// <summary>
        /// Written as the center and a point on the circle at center.x + radius, so the second
        /// point lies on the same row.
        /// </summary>
        static string Circle2String(Circle v)
        {
            // The center and the sum are doubles, so a center x of 10 with radius 2.5 gives the
            // point (12.5, y). A negative radius puts the point left of the center, and it reads
            // back as a positive distance.
            return String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                v.center.x, v.center.y, v.center.x + v.radius, v.center.y);
        }

        static string Circles2String(Circle[] v)
        {
            string str = "";
            string str2 = "";
            for (int i = 0; i < v.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3}",
                        v[i].center.x, v[i].center.y, v[i].center.x + v[i].radius, v[i].center.y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1};{2},{3}",
                        v[i].center.x, v[i].center.y, v[i].center.x + v[i].radius, v[i].center.y);
                }
                // Each circle writes two points, the center and the rim point, so its count is 2.
                if (str2.Length == 0)
                {
                    str2 += String.Format("{0}", 2);
                }
                else
                {
                    str2 += String.Format(",{0}", 2);
                }
            }
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            return str;
        }

        /// <summary>
        /// Center followed by points at the start and end radius, each to the right of the center
        /// on the same row.
        /// </summary>
        static string Ring2String(Ring v)
        {
            // Example: a ring at (0,0) with radii 2 and 5 gives "0,0;2,0;5,0".
            return String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3};{4},{5}",
                v.center.x, v.center.y, v.center.x + v.start_radius, v.center.y, v.center.x + v.end_radius, v.center.y);
        }

        static string Rings2String(Ring[] v)
        {
            string str = "";
            string str2 = "";
            // Example: three rings give nine points followed by "|3,3,3".
            for (int i = 0; i < v.Length; i++)
            {
                if (str.Length == 0)
                {
                    str += String.Format(CultureInfo.InvariantCulture, "{0},{1};{2},{3};{4},{5}",
                        v[i].center.x, v[i].center.y, v[i].center.x + v[i].start_radius, v[i].center.y, v[i].center.x + v[i].end_radius, v[i].center.y);
                }
                else
                {
                    str += String.Format(CultureInfo.InvariantCulture, ";{0},{1};{2},{3};{4},{5}",
                        v[i].center.x, v[i].center.y, v[i].center.x + v[i].start_radius, v[i].center.y, v[i].center.x + v[i].end_radius, v[i].center.y);
                }
                if (str2.Length == 0)
                {
                    // Each ring contributes three points, so its count is 3.
                    str2 += String.Format("{0}", 3);
                }
                else
                {
                    str2 += String.Format(",{0}", 3);
                }
            }
            if (str2.Length > 0)
            {
                return str + "|" + str2;
            }
            return str;
        }

        /// <summary>
        /// 將文字內容轉換成原始資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2DataType(String str, ref object v)
        {
            // Only the runtime type of v is used to pick the parser; v must already be an instance
            // of the target type, and unlisted types leave v unchanged.
            Type t = v.GetType();
            // Each branch parses into a local of the exact type and then assigns it to v. The
            // caller gets a new value in place of the old one; the old object is not changed.
            if (t == typeof(INT))
            {
                INT tempv;
                String2INT(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(INTs))
            {
                INTs tempv;
                String2INTs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(FLOAT))
            {
                FLOAT tempv;
                String2FLOAT(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(FLOATs))
            {
                FLOATs tempv;
                String2FLOATs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(DOUBLE))
            {
                DOUBLE tempv;
                String2DOUBLE(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(DOUBLEs))
            {
                DOUBLEs tempv;
                String2DOUBLEs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(BOOL))
            {
                BOOL tempv;
                String2BOOL(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(BOOLs))
            {
                BOOLs tempv;
                String2BOOLs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(STRING))
            {
                STRING tempv;
                String2STRING(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(STRINGs))
            {
                STRINGs tempv;
                String2STRINGs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(PointLF))
            {
                // Geometric targets use the point parsers below, which read coordinates in the
                // invariant culture whatever the current culture is.
                PointLF tempv;
                String2PointLF(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(PointLF[]))
            {
                PointLF[] tempv;
                String2PointLFs(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Line))
            {
                Line tempv;
                String2Line(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Line[]))
            {
                // For arrays, the element count comes from the text, so the length of the array
                // passed in does not matter, only its type.
                Line[] tempv;
                String2Lines(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Path))
            {
                Path tempv;
                String2Path(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Path[]))
            {
                Path[] tempv;
                String2Paths(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Poly))
            {
                Poly tempv;
                String2Poly(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Poly[]))
            {
                Poly[] tempv;
                String2Polys(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Rect))
            {
                Rect tempv;
                String2Rect(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Rect[]))
            {
                Rect[] tempv;
                String2Rects(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Circle))
            {
                Circle tempv;
                String2Circle(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Circle[]))
            {
                Circle[] tempv;
                String2Circles(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Ring))
            {
                Ring tempv;
                String2Ring(str, out tempv);
                v = tempv;
            }
            else if (t == typeof(Ring[]))
            {
                Ring[] tempv;
                String2Rings(str, out tempv);
                v = tempv;
            }
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2INT(String str, out INT v)
        {
            v = new INT();
            // Text that fails to parse leaves 0 instead of throwing.
            Int32.TryParse(str, out v.v);
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2INTs(String str, out INTs v)
        {
            v = new INTs();
            List<Int32> numbers = new List<Int32>();
            // Empty text gives an empty array, but "1,,3" keeps a 0 for the blank entry.
            if (str.Length > 0)
            {
                String[] strs = str.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    Int32 number = 0;
                    // Uses the current culture and the default integer style. Whitespace around an
                    // entry is allowed, so "1, 2" reads as 1 and 2. "1.5" does not parse and
                    // becomes 0.
                    Int32.TryParse(strs[i], out number);
                    numbers.Add(number);
                }
            }
            v.v = numbers.ToArray();
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2FLOAT(String str, out FLOAT v)
        {
            v = new FLOAT();
            v.v = 0;
            // Parses in the current culture, the same one FLOAT2String wrote with. Text written
            // under another culture may read back as a different number.
            float.TryParse(str, out v.v);
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2FLOATs(String str, out FLOATs v)
        {
            v = new FLOATs();
            List<float> numbers = new List<float>();
            // Empty text gives an empty array, not an array holding one zero.
            if (str.Length > 0)
            {
                String[] strs = str.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    float number = 0;
                    float.TryParse(strs[i], out number);
                    numbers.Add(number);
                }
            }
            v.v = numbers.ToArray();
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2DOUBLE(String str, out DOUBLE v)
        {
            v = new DOUBLE();
            v.v = 0;
            // TryParse writes 0 when it fails, so unreadable text gives 0.0 rather than an
            // exception.
            double.TryParse(str, out v.v);
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2DOUBLEs(String str, out DOUBLEs v)
        {
            v = new DOUBLEs();
            List<double> numbers = new List<double>();
            if (str.Length > 0)
            {
                String[] strs = str.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    double number = 0;
                    // Each piece is parsed on its own; a piece that cannot be read adds 0 and
                    // keeps the positions of the later values.
                    double.TryParse(strs[i], out number);
                    numbers.Add(number);
                }
            }
            v.v = numbers.ToArray();
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2BOOL(String str, out BOOL v)
        {
            v = new BOOL();
            // Only "True" or "False" in any case parse; anything else gives false.
            bool.TryParse(str, out v.v);
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2BOOLs(String str, out BOOLs v)
        {
            v = new BOOLs();
            List<bool> bools = new List<bool>();
            if (str.Length > 0)
            {
                String[] strs = str.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    bool bool1 = false;
                    // Each piece must read as "true" or "false", ignoring case. Values such as "1"
                    // or "yes" become false, but they still take their place in the array.
                    bool.TryParse(strs[i], out bool1);
                    bools.Add(bool1);
                }
            }
            v.v = bools.ToArray();
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2STRING(String str, out STRING v)
        {
            v = new STRING();
            // Stores the text exactly as given, including null; STRING2String turns a null back
            // into empty text.
            v.v = str;
        }

        /// <summary>
        /// 轉換成指定資料型態
        /// </summary>
        /// <param name="str"></param>
        /// <param name="v"></param>
        public static void String2STRINGs(String str, out STRINGs v)
        {
            v = new STRINGs();
            List<string> bstrs = new List<string>();
            if (str.Length > 0)
            {
                // Splitting on commas means a string containing commas comes back as more elements
                // than were written.
                String[] strs = str.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    bstrs.Add(strs[i]);
                }
            }
            v.v = bstrs.ToArray();
        }

        public static void String2PointLF(String str, out PointLF v)
        {
            List<PointF> ps;
            List<int> vnum;
            // Only the first parsed point is used, so shape text such as "3,4;9,9|2" also reads as
            // (3,4).
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new PointLF();
            // Without a point the result stays at the origin.
            if (ps.Count > 0)
            {
                // Coordinates pass through float on the way in, so a double such as 0.1 comes back
                // as about 0.10000000149.
                v.x = (double)ps[0].X;
                v.y = (double)ps[0].Y;
            }
        }

        public static void String2PointLFs(String str, out PointLF[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // The size follows the parsed points, not any "|" counts, so text written for any
            // shape array also reads as a plain list of points.
            v = new PointLF[ps.Count];
            for (int i = 0; i< ps.Count;i++)
            {
                v[i].x = (double)ps[i].X;
                v[i].y = (double)ps[i].Y;
            }
        }

        public static void String2Line(String str, out Line v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Line();
            // Fewer than two points leave the line at the default of zero.
            if (ps.Count > 1)
            {
                v.start.x = (double)ps[0].X;
                v.start.y = (double)ps[0].Y;
                v.end.x = (double)ps[1].X;
                v.end.y = (double)ps[1].Y;
            }
        }

        public static void String2Lines(String str, out Line[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // The number of lines comes from the counts after "|", not from the points; every line
            // takes points 2i and 2i+1.
            v = new Line[vnum.Count];
            for (int i = 0; i < vnum.Count; i++)
            {
                // Only the number of count entries is used, not their values: "0,0;5,5|7" gives
                // one line from (0,0) to (5,5). More count entries than point pairs run past the
                // list and throw ArgumentOutOfRangeException.
                v[i].start.x = (double)ps[i*2].X;
                v[i].start.y = (double)ps[i*2].Y;
                v[i].end.x = (double)ps[i*2+1].X;
                v[i].end.y = (double)ps[i*2+1].Y;
            }
        }

        public static void String2Path(String str, out Path v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Path();
            // Any "|" count section is ignored; all points form one path.
            v.verts = new PointLF[ps.Count];
            // Example: "1,1;2,2;3,3|2,1" gives one path with three vertices, whatever the counts
            // say.
            for (int i=0;i<ps.Count;i++)
            {
                v.verts[i].x = (double)ps[i].X;
                v.verts[i].y = (double)ps[i].Y;
            }
        }

        public static void String2Paths(String str, out Path[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);            
            // Points are consumed in order, vnum[j] per path; counts adding up to more than the
            // point list throw.
            v = new Path[vnum.Count];
            // index runs across all paths. With counts 3,2, path 0 takes points 0 to 2 and path 1
            // takes points 3 and 4.
            int index=0;
            for(int j=0;j<vnum.Count;j++)
            {
                // A count of 0 gives an empty vertex array. A negative count, which TryParse can
                // produce from "-1", throws when the array is created.
                v[j].verts = new PointLF[vnum[j]];
                for (int i = 0; i < vnum[j]; i++)
                {
                    v[j].verts[i].x = (double)ps[index].X;
                    v[j].verts[i].y = (double)ps[index].Y;
                    index++;
                }
            }
        }

        public static void String2Poly(String str, out Poly v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Poly();
            // As in String2Path, every parsed point goes into one polygon and the counts are
            // ignored.
            v.verts = new PointLF[ps.Count];
            for (int i = 0; i < ps.Count; i++)
            {
                v.verts[i].x = (double)ps[i].X;
                v.verts[i].y = (double)ps[i].Y;
            }
        }

        public static void String2Polys(String str, out Poly[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // Uses the same consumption as String2Paths: counts 4,3 read seven points into
            // polygons of 4 and 3 vertices.
            v = new Poly[vnum.Count];
            int index = 0;
            for (int j = 0; j < vnum.Count; j++)
            {
                v[j].verts = new PointLF[vnum[j]];
                for (int i = 0; i < vnum[j]; i++)
                {
                    v[j].verts[i].x = (double)ps[index].X;
                    v[j].verts[i].y = (double)ps[index].Y;
                    index++;
                }
            }
        }

        public static void String2Rect(String str, out Rect v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Rect();
            if (ps.Count > 1)
            {
                // The corners pass through float before they are widened to double, so large or
                // finely fractional coordinates may not come back exactly.
                v.x = (double)ps[0].X;
                v.y = (double)ps[0].Y;
                // Inclusive corners give width as difference plus one; 10 to 14 is width 5.
                v.width = ps[1].X - ps[0].X + 1;
                v.height = ps[1].Y - ps[0].Y + 1;
            }
        }

        public static void String2Rects(String str, out Rect[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // Count follows the "|" section, taking two points for each rectangle.
            v = new Rect[vnum.Count];
            for (int i = 0; i < vnum.Count; i++)
            {
                v[i].x = ps[i*2].X;
                v[i].y = ps[i*2].Y;
                // Example: "10,20;14,29|2" gives x 10, y 20, width 5 and height 10.
                v[i].width = ps[i*2+1].X - ps[i*2].X + 1;
                v[i].height = ps[i*2+1].Y - ps[i*2].Y + 1;
            }
        }

        public static void String2Circle(String str, out Circle v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Circle();
            if (ps.Count > 1)
            {
                // The first point is the center. The rim point that Circle2String writes at
                // center.x + radius therefore gives back the radius exactly as written, apart from
                // float rounding.
                v.center.x = ps[0].X;
                v.center.y = ps[0].Y;
                float dx = ps[1].X - ps[0].X;
                float dy = ps[1].Y - ps[0].Y;
                // Radius is the distance to the second point, so it need not lie on the same row;
                // from (0,0) to (3,4) the radius is 5.
                v.radius = (float)Math.Sqrt(dx * dx + dy * dy);
            }
        }

        public static void String2Circles(String str, out Circle[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // One circle per count entry. The values of the entries are not used; circle i reads
            // points 2i and 2i+1.
            v = new Circle[vnum.Count];
            for (int i = 0; i < vnum.Count; i++)
            {
                v[i].center.x = ps[i*2].X;
                v[i].center.y = ps[i*2].Y;
                float dx = ps[i*2+1].X - ps[i*2].X;
                float dy = ps[i*2+1].Y - ps[i*2].Y;
                v[i].radius = (float)Math.Sqrt(dx * dx + dy * dy);
            }
        }

        public static void String2Ring(String str, out Ring v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            v = new Ring();
            // Needs three points; otherwise the ring stays all zero.
            if (ps.Count > 2)
            {
                v.center.x = ps[0].X;
                v.center.y = ps[0].Y;
                float dx = ps[1].X - ps[0].X;
                float dy = ps[1].Y - ps[0].Y;
                // Both radii are distances from the center, taken from the second and third points
                // in that order: "0,0;2,0;5,0" gives start 2 and end 5.
                v.start_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                dx = ps[2].X - ps[0].X;
                dy = ps[2].Y - ps[0].Y;
                v.end_radius = (float)Math.Sqrt(dx * dx + dy * dy);
            }
        }

        public static void String2Rings(String str, out Ring[] v)
        {
            List<PointF> ps;
            List<int> vnum;
            parsePointsAndVertNum(str, out ps, out vnum);
            // Each ring uses three consecutive points, starting at index 3i.
            v = new Ring[vnum.Count];
            for (int i = 0; i < vnum.Count; i++)
            {
                // With two count entries, ring 1 reads points 3 to 5. An entry whose value is not
                // 3 still takes exactly three points.
                v[i].center.x = ps[i*3].X;
                v[i].center.y = ps[i*3].Y;
                float dx = ps[i*3+1].X - ps[i*3].X;
                float dy = ps[i*3+1].Y - ps[i*3].Y;
                v[i].start_radius = (float)Math.Sqrt(dx * dx + dy * dy);
                dx = ps[i * 3 + 2].X - ps[i * 3].X;
                dy = ps[i * 3 + 2].Y - ps[i * 3].Y;
                v[i].end_radius = (float)Math.Sqrt(dx * dx + dy * dy);
            }
        }

        /// <summary>
        /// Returns the points and the counts separately, and each caller decides how to combine
        /// them. Path and polygon parsers use the count values; the other array parsers use only
        /// how many counts there are.
        /// </summary>
        private static void parsePointsAndVertNum(string str, out List<PointF> ps, out List<int> vnum)
        {
            ps = new List<PointF>();
            vnum = new List<int>();
            // Empty text gives empty lists; null text throws.
            if (str.Length > 0)
            {
                // Only the first two "|" pieces are read, so anything after a second "|" is
                // ignored.
                string[] str2s = str.Split('|');
                if (str2s.Length > 0)
                {
                    // Points are separated by semicolons, with x and y split by a comma.
                    string[] pstr = str2s[0].Split(';');
                    foreach (var ps1 in pstr)
                    {
                        string[] pss1 = ps1.Split(',');
                        // Pieces without exactly two coordinates are skipped, which shifts the
                        // indexes of later points.
                        if (pss1.Length == 2)
                        {
                            float x = 0;
                            float y = 0;
                            // An unparsable coordinate becomes 0 but the point is still kept.
                            float.TryParse(pss1[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x);
                            // Uses the invariant culture with the Float and AllowThousands styles.
                            // A comma never reaches here because it splits x from y. An exponent
                            // is accepted, so "1e3,2" gives (1000, 2).
                            float.TryParse(pss1[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y);
                            // PointF holds floats, so every shape parser narrows its coordinates
                            // to float precision at this step.
                            PointF p = new PointF(x, y);
                            ps.Add(p);
                        }
                    }
                }
                if (str2s.Length > 1)
                {
                    // Counts after "|" may be absent, in which case array parsers that rely on
                    // them return empty arrays.
                    string[] bnumstr = str2s[1].Split(',');      
                    for (int i = 0; i < bnumstr.Length; i++)
                    {
                        int num = 0;
                        // Counts parse in the current culture and become 0 if they cannot be read.
                        // Parsers that use only the number of entries still build two items from
                        // "2,x".
                        Int32.TryParse(bnumstr[i], out num);
                        vnum.Add(num);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Center and radius. In text it is written as two points, and the radius is read back as the
    /// distance between them, so a negative radius returns as positive.
    /// </summary>
    public struct Circle
    {
        /// <summary>
        /// Double precision, while the radius is a float; String2Circle fills both from float
        /// values.
        /// </summary>
        public PointLF center;
        /// <summary>
        /// Float precision while the center is stored as double.
        /// </summary>
        public float radius;
    }

    /// <summary>
    /// Two endpoints with double coordinates. They are written and read in start-then-end order.
    /// </summary>
    public struct Line
    {
        public PointLF start;
        public PointLF end;
    }

    /// <summary>
    /// An ordered list of vertices. A default Path holds a null verts array, which Path2String and
    /// Paths2String would dereference.
    /// </summary>
    public struct Path
    {
        public PointLF[] verts;
    }

    /// <summary>
    /// The double-precision point shared by every shape here. The text parsers fill it from float
    /// values.
    /// </summary>
    public struct PointLF
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// Same storage as Path. Only the declared type tells the two apart when converting to and from
    /// text.
    /// </summary>
    public struct Poly
    {
        public PointLF[] verts;
    }
    /// <summary>
    /// Origin plus size, all in doubles. The formatters turn the size into an inclusive right and
    /// bottom corner, and the parsers turn it back.
    /// </summary>
    public struct Rect
    {
        public double x;
        public double y;
        public double width;
        /// <summary>
        /// In text the rectangle is written as inclusive corners, not as width and height.
        /// </summary>
        public double height;

    }

    /// <summary>
    /// A center with two radii. Text keeps start_radius as the second point and end_radius as the
    /// third.
    /// </summary>
    public struct Ring
    {
        public PointLF center;
        /// <summary>
        /// The code does not require start_radius to be smaller than end_radius. Both are read back
        /// as distances from the center, so their order is kept but a negative radius returns as
        /// positive.
        /// </summary>
        public float start_radius;
        public float end_radius;
    }
}
