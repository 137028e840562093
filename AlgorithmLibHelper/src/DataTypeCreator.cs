/*
 * Shows a modal editor dialog for one data type and converts what the user accepts into a typed
 * value or array. Each method follows the same pattern: it pre-assigns the out value, opens the
 * matching form, and returns false on any result other than OK. On OK, Convertor turns the form's
 * value into the typed result. Scalar and simple-array forms hand over their value as a string via
 * ToString, while geometry forms pass f.Value straight through. Picture methods wrap the returned
 * bitmaps directly. The optional DataPool argument is only forwarded to FormGeometry.
 */
using SysaLix.AlgorithmLib.DataType;
using System.Windows.Forms;
using SysaLix.AlgorithmLib.Helper.ParamForm;
using SysaLix.AlgorithmLib.DataPool;
using System.IO;
using Path = SysaLix.AlgorithmLib.DataType.Path;
using System.Drawing;

namespace SysaLix.AlgorithmLib.Helper
{
    /// <summary>
    /// 新建 算法组合 中的函数参数
    /// </summary>
    public class DataTypeCreator
    {
        //INT INTs
        public static bool newINT(out INT v)
        {
            // v is set before the dialog because an out parameter must be assigned on every path,
            // so a cancelled dialog leaves the caller with this default INT alongside false.
            v = new INT();
            // The dialog starts at 0, and its Value is read back as text, so the number
            // round-trips through a string before String2INT parses it.
            FormValue f = new FormValue(0, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // True is returned as soon as OK is chosen; nothing here inspects what the
                // conversion did, so v is whatever String2INT leaves in it.
                Convertor.String2INT(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }
        public static bool newINTs(out INTs v)
        {
            // On cancel the caller gets an empty INTs instead of the last edited array.
            v = new INTs();
            // Seeding with an empty int array makes the array editor open with no elements.
            FormValueArray f = new FormValueArray(new int[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2INTs(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }

        //FLOAT FLOATs
        public static bool newFLOAT(out FLOAT v)
        {
            v = new FLOAT();
            // FLOAT reuses the same scalar dialog seeded with the integer 0, and only String2FLOAT
            // decides that the text is read as a float.
            FormValue f = new FormValue(0, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2FLOAT(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }
        public static bool newFLOATs(out FLOATs v)
        {
            v = new FLOATs();
            // Unlike the INTs case, the seed array is float-typed, even though the result still
            // passes through ToString and String2FLOATs.
            FormValueArray f = new FormValueArray(new float[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2FLOATs(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }

        //DOUBLE DOUBLEs
        public static bool newDOUBLE(out DOUBLE v)
        {
            v = new DOUBLE();
            FormValue f = new FormValue(0, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2DOUBLE(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }
        public static bool newDOUBLEs(out DOUBLEs v)
        {
            v = new DOUBLEs();
            // The double-typed empty seed follows the INTs and FLOATs pattern with no initial
            // elements.
            FormValueArray f = new FormValueArray(new double[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2DOUBLEs(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }

        //BOOL BOOLs
        public static bool newBOOL(out BOOL v)
        {
            v = new BOOL();
            // The boolean dialog starts unchecked (false), and its value is converted via its
            // string form like the numeric types.
            FormBool f = new FormBool(false, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2BOOL(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }
        public static bool newBOOLs(out BOOLs v)
        {
            v = new BOOLs();
            // The array editor for booleans opens empty; an accepted empty list still returns
            // true.
            FormBoolArray f = new FormBoolArray(new bool[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2BOOLs(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }

        //STRING STRINGs
        public static bool newSTRING(out STRING v)
        {
            v = new STRING();
            // The text dialog starts with an empty string, so accepting without typing yields
            // whatever String2STRING makes of "".
            FormValue f = new FormValue("", true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2STRING(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }
        public static bool newSTRINGs(out STRINGs v)
        {
            v = new STRINGs();
            // Empty string array seed means the list editor opens with no entries.
            FormValueArray f = new FormValueArray(new string[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2STRINGs(f.Value.ToString(), out v);
                return true;
            }
            return false;
        }

        //PointLF
        //Line
        //Path
        //Poly
        //Rect
        //Circle
        //Ring
        public static bool newPointLF(out PointLF v, DataPool.DataPool DataPool = null)
        {
            v = new PointLF();
            // Geometry kinds are selected by an integer code, here 0 for a single point, and the
            // optional DataPool (null by default) is forwarded unchanged to the form.
            FormGeometry f = new FormGeometry("", 0, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                // f.Value is passed to the converter as is, without the ToString step used by the
                // scalar methods.
                Convertor.String2PointLF(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newPointLFs(out PointLF[] v, DataPool.DataPool DataPool = null)
        {
            // Cancelling yields a zero-length array, not null, so callers can read Length without
            // a null check.
            v = new PointLF[0];
            FormGeometry f = new FormGeometry("", 10, true, DataPool);//10是PointLF[]
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2PointLFs(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newLine(out Line v, DataPool.DataPool DataPool = null)
        {
            v = new Line();
            // Code 1 selects the single-line editor.
            FormGeometry f = new FormGeometry("", 1, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Line(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newLines(out Line[] v, DataPool.DataPool DataPool = null)
        {
            v = new Line[0];
            FormGeometry f = new FormGeometry("", 11, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Lines(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newPath(out Path v, DataPool.DataPool DataPool = null)
        {
            v = new Path();
            // Code 2 selects the single-path editor; Path here is the library type aliased at the
            // top, not System.IO.Path.
            FormGeometry f = new FormGeometry("", 2, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Path(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newPaths(out Path[] v, DataPool.DataPool DataPool = null)
        {
            v = new Path[0];
            FormGeometry f = new FormGeometry("", 12, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Paths(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newPoly(out Poly v, DataPool.DataPool DataPool = null)
        {
            v = new Poly();
            // Code 3 selects the single-polygon editor.
            FormGeometry f = new FormGeometry("", 3, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Poly(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newPolys(out Poly[] v, DataPool.DataPool DataPool = null)
        {
            v = new Poly[0];
            FormGeometry f = new FormGeometry("", 13, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Polys(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newRect(out Rect v, DataPool.DataPool DataPool = null)
        {
            v = new Rect();
            // Code 4 selects the single-rectangle editor.
            FormGeometry f = new FormGeometry("", 4, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rect(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newRects(out Rect[] v, DataPool.DataPool DataPool = null)
        {
            v = new Rect[0];
            FormGeometry f = new FormGeometry("", 14, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rects(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newCircle(out Circle v, DataPool.DataPool DataPool = null)
        {
            v = new Circle();
            // Code 5 selects the single-circle editor.
            FormGeometry f = new FormGeometry("", 5, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Circle(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newCircles(out Circle[] v, DataPool.DataPool DataPool = null)
        {
            v = new Circle[0];
            FormGeometry f = new FormGeometry("", 15, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Circles(f.Value, out v);
                return true;
            }
            return false;
        }

        public static bool newRing(out Ring v, DataPool.DataPool DataPool = null)
        {
            v = new Ring();
            // Code 6 selects the single-ring editor.
            FormGeometry f = new FormGeometry("", 6, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Ring(f.Value, out v);
                return true;
            }
            return false;
        }
        public static bool newRings(out Ring[] v, DataPool.DataPool DataPool = null)
        {
            v = new Ring[0];
            FormGeometry f = new FormGeometry("", 16, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rings(f.Value, out v);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 导入 图像
        /// </summary>
        public static bool newPicture(out Picture v)
        {
            v = new Picture();
            // newPicture passes true as the first argument where newPictures passes false, and
            // both start the dialog with an empty bitmap list.
            FormPicture f = new FormPicture(true, new Bitmap[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Bitmap[] bmpAry = f.Value;
                // Accepting with no images still returns true with an empty Picture; if several
                // are returned only the first is used.
                if (bmpAry.Length != 0)
                {
                    v.setBitmap(bmpAry[0]);
                }
                return true;
            }

            return false;
        }
        public static bool newPictures(out Picture[] v)
        {
            v = new Picture[0];
            FormPicture f = new FormPicture(false, new Bitmap[0], true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Bitmap[] bmpAry = f.Value;
                // One Picture is created per returned bitmap in the same order, so accepting with
                // none gives a zero-length array and true.
                v = new Picture[bmpAry.Length];
                for (int i = 0; i < v.Length; ++i )
                {
                    v[i] = new Picture();
                    v[i].setBitmap(bmpAry[i]);
                }
                return true;
            }
            return false;
        }
    }
}
