/*
 * Static helpers let the user edit one value of a library data type in a modal dialog, and write
 * the result back through the ref parameter. Each helper opens a form prefilled with the current
 * value. On OK, the matching Convertor method parses the form's result into v and the helper
 * returns true; on cancel v is untouched and it returns false. Numbers, strings and booleans
 * round-trip through ToString text. Geometry shapes travel as text through FormGeometry with an
 * optional data pool, and pictures travel as bitmaps.
 */
using System.Windows.Forms;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Helper.ParamForm;
using SysaLix.AlgorithmLib.DataPool;

namespace SysaLix.AlgorithmLib.Helper
{
    public class DataTypeEditor
    {
        /// <summary>
        /// Prefills the form with the raw field v.v. The chosen value is turned into text and
        /// parsed back, so String2INT assigns a new INT to v rather than changing the old one. The
        /// returned true depends only on the dialog result, not on what the conversion returns.
        /// </summary>
        public static bool editINT(ref INT v)
        {
            FormValue f = new FormValue(v.v, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2INT(f.Value.ToString(),out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Array counterpart of editINT: FormValueArray receives the whole v.v array, and its
        /// result text goes through String2INTs, which assigns a fresh INTs to v.
        /// </summary>
        public static bool editINTs(ref INTs v)
        {
            FormValueArray f = new FormValueArray(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2INTs(f.Value.ToString(),out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Same flow as editINT; only the parser differs, so the form's text is read as a FLOAT by
        /// String2FLOAT.
        /// </summary>
        public static bool editFLOAT(ref FLOAT v)
        {
            FormValue f = new FormValue(v.v, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2FLOAT(f.Value.ToString(), out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Float arrays follow the editINTs pattern, with String2FLOATs parsing the edited text.
        /// </summary>
        public static bool editFLOATs(ref FLOATs v)
        {
            FormValueArray f = new FormValueArray(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2FLOATs(f.Value.ToString() ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Double values use the same FormValue round trip, parsed by String2DOUBLE.
        /// </summary>
        public static bool editDOUBLE(ref DOUBLE v)
        {
            FormValue f = new FormValue(v.v, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2DOUBLE(f.Value.ToString(), out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Double arrays reuse FormValueArray, and String2DOUBLEs rebuilds v from its text.
        /// </summary>
        public static bool editDOUBLEs(ref DOUBLEs v)
        {
            FormValueArray f = new FormValueArray(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2DOUBLEs(f.Value.ToString() ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Booleans use FormBool instead of FormValue, but the result still makes a text round trip
        /// through String2BOOL.
        /// </summary>
        public static bool editBOOL(ref BOOL v)
        {
            FormBool f = new FormBool(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2BOOL(f.Value.ToString() ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Boolean arrays go through FormBoolArray, and the edited text is parsed by String2BOOLs.
        /// </summary>
        public static bool editBOOLs(ref BOOLs v)
        {
            FormBoolArray f = new FormBoolArray(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2BOOLs(f.Value.ToString() ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Strings pass through FormValue like numbers, and String2STRING parses the text from
        /// f.Value.ToString().
        /// </summary>
        public static bool editSTRING(ref STRING v)
        {
            FormValue f = new FormValue(v.v, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2STRING(f.Value.ToString(), out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// String arrays use FormValueArray, and the edited text becomes a new STRINGs through
        /// String2STRINGs.
        /// </summary>
        public static bool editSTRINGs(ref STRINGs v)
        {
            FormValueArray f = new FormValueArray(v.v,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2STRINGs(f.Value.ToString() ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Geometry editors give FormGeometry the value already rendered as text by
        /// Convertor.DataType2String, plus an integer code and the optional data pool. The pool
        /// stays null when the caller leaves it out. Unlike the scalar editors, f.Value is handed
        /// to the parser directly without ToString.
        /// </summary>
        public static bool editPointLF(ref PointLF v, DataPool.DataPool DataPool =null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 0,true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2PointLF(f.Value, out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Each shape's array editor passes its single-shape code plus ten. The pairs are 0 and 10
        /// here, then 1/11 for Line, 2/12 for Path, 3/13 for Poly, 4/14 for Rect, 5/15 for Circle
        /// and 6/16 for Ring. A new shape pair should follow the same pattern.
        /// </summary>
        public static bool editPointLFs(ref PointLF[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 10, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2PointLFs(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Single line: the code is 1, and String2Line replaces v with the parsed result.
        /// </summary>
        public static bool editLine(ref Line v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 1, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Line(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Line arrays use code 11, and String2Lines assigns a new array to v.
        /// </summary>
        public static bool editLines(ref Line[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 11, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Lines(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Paths use code 2, and the text returned by the form is parsed by String2Path.
        /// </summary>
        public static bool editPath(ref Path v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 2, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Path(f.Value ,out v);
                return true;
            }
            else return false;
        }

        public static bool editPaths(ref Path[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 12, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Paths(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Polygons use code 3, and the result text becomes v through String2Poly.
        /// </summary>
        public static bool editPoly(ref Poly v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 3, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Poly(f.Value ,out v);
                return true;
            }
            else return false;
        }

        public static bool editPolys(ref Poly[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 13, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Polys(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Rectangles use code 4, and String2Rect rebuilds v from the edited text.
        /// </summary>
        public static bool editRect(ref Rect v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 4, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rect(f.Value ,out v);
                return true;
            }
            else return false;
        }

        public static bool editRects(ref Rect[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 14, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rects(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Circles use code 5, and String2Circle parses the edited text into v.
        /// </summary>
        public static bool editCircle(ref Circle v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 5, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Circle(f.Value ,out v);
                return true;
            }
            else return false;
        }

        public static bool editCircles(ref Circle[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 15, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Circles(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Rings use code 6, and their array form below uses 16.
        /// </summary>
        public static bool editRing(ref Ring v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 6, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Ring(f.Value ,out v);
                return true;
            }
            else return false;
        }

        public static bool editRings(ref Ring[] v, DataPool.DataPool DataPool = null)
        {
            FormGeometry f = new FormGeometry(Convertor.DataType2String(v), 16, true, DataPool);
            if (f.ShowDialog() == DialogResult.OK)
            {
                Convertor.String2Rings(f.Value ,out v);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Wraps the single bitmap in a one-element array for FormPicture. On OK only the first
        /// returned bitmap is stored with setBitmap, so the existing Picture object is changed in
        /// place and the ref itself is not reassigned.
        /// </summary>
        public static bool editPicture(ref Picture v)
        {
            FormPicture f = new FormPicture(true, new System.Drawing.Bitmap[] { v.getBitmap() },true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Bitmap[] b = f.Value;
                // If the form returns an empty array, v keeps its old bitmap, yet the method still
                // returns true.
                if (b.Length > 0)
                {
                    v.setBitmap(b[0]);
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Collects each picture's bitmap for the form. On OK the old array is dropped and v
        /// becomes a new array of fresh Picture objects sized to the returned bitmaps. For example,
        /// three pictures in and two bitmaps back leave v.Length at 2.
        /// </summary>
        public static bool editPictures(ref Picture[] v)
        {
            System.Drawing.Bitmap[] b = new System.Drawing.Bitmap[v.Length];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = v[i].getBitmap();
            }
            FormPicture f = new FormPicture(false, b,true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                b = f.Value;
                v = new Picture[b.Length];
                for (int i = 0; i < v.Length; i++)
                {
                    v[i] = new Picture();
                    v[i].setBitmap(b[i]);
                }
                return true;
            }
            else return false;
        }
    }
}
