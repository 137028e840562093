/*
 * Opens a window showing one entry of a data pool, picked by a type-name string and an id. The
 * single static method tests the type string against a chain of prefixes. It reads the matching
 * value through the pool's typed getter and passes it to a form: value forms for numbers and
 * strings, bool forms for booleans, a geometry form that takes converted text plus a shape code,
 * and picture forms for images. Almost every form is opened modally, so the call returns only
 * after the user closes it. The plain picture viewer is the exception and stays open after Show
 * returns.
 */
using SysaLix.AlgorithmLib.DataPool;
using SysaLix.AlgorithmLib.DataType;
using System.Collections.Generic;
using System.Drawing;

namespace SysaLix.AlgorithmLib.Helper.ParamForm
{
    /// <summary>
    /// 显示数据
    /// </summary>
    internal class ViewData
    {
        /// <summary>
        /// 显示数据
        /// </summary>
        public static void Show(string data_type, long data_id, DataPool.DataPool data_pool)
        {
            // These two locals are the out targets for the name strings that each pool getter
            // below returns. All branches share them.
            string algorithm_name = "";
            string param_name = "";

            #region 变量值
            // Branches are tested top to bottom and the first matching prefix wins. A type string
            // that matches none of them falls through, and Show returns without opening anything.
            // A null data_type throws at this first StartsWith call.
            if (data_type.StartsWith("INT"))
            {
                // "INTs" also starts with "INT", so the outer test catches both. This inner test
                // then splits the array from the scalar, and every value type below repeats the
                // same pattern.
                if (data_type.StartsWith("INTs"))
                {
                    INTs ns = new INTs();
                    // Fills ns from the pool by id. Its v field is what the array form displays.
                    data_pool.getINTs(data_id, out ns, out algorithm_name, out param_name);
                    FormValueArray frm_values_array = new FormValueArray(ns.v, false);
                    // ShowDialog is modal, so Show does not return until this window is closed.
                    frm_values_array.ShowDialog();
                }
                else
                {
                    INT n = new INT();
                    data_pool.getINT(data_id, out n, out algorithm_name, out param_name);
                    // The scalar case reads one value and shows it in the single-value form,
                    // passing the same false flag as the array form.
                    FormValue frm_value = new FormValue(n.v, false);
                    frm_value.ShowDialog();
                }
            }
            else if (data_type.StartsWith("FLOAT"))
            {
                // As with INT, "FLOATs" is caught by the outer "FLOAT" test and is only separated
                // here.
                if (data_type.StartsWith("FLOATs"))
                {
                    FLOATs ns = new FLOATs();
                    data_pool.getFLOATs(data_id, out ns, out algorithm_name, out param_name);
                    FormValueArray frm_values_array = new FormValueArray(ns.v, false);
                    frm_values_array.ShowDialog();
                }
                else
                {
                    FLOAT n = new FLOAT();
                    data_pool.getFLOAT(data_id, out n, out algorithm_name, out param_name);
                    FormValue frm_value = new FormValue(n.v, false);
                    frm_value.ShowDialog();
                }
            }
            else if (data_type.StartsWith("DOUBLE"))
            {
                // Same split for doubles: the bracketless plural suffix "s" marks the array type.
                if (data_type.StartsWith("DOUBLEs"))
                {
                    DOUBLEs ns = new DOUBLEs();
                    data_pool.getDOUBLEs(data_id, out ns, out algorithm_name, out param_name);
                    FormValueArray frm_values_array = new FormValueArray(ns.v, false);
                    frm_values_array.ShowDialog();
                }
                else
                {
                    DOUBLE n = new DOUBLE();
                    data_pool.getDOUBLE(data_id, out n, out algorithm_name, out param_name);
                    FormValue frm_value = new FormValue(n.v, false);
                    frm_value.ShowDialog();
                }
            }
            else if (data_type.StartsWith("BOOL"))
            {
                if (data_type.StartsWith("BOOLs"))
                {
                    BOOLs ns = new BOOLs();
                    data_pool.getBOOLs(data_id, out ns, out algorithm_name, out param_name);
                    // Booleans go to FormBoolArray and FormBool instead of the generic value forms
                    // used for the other four primitive types.
                    FormBoolArray frm_values_array = new FormBoolArray(ns.v, false);
                    frm_values_array.ShowDialog();
                }
                else
                {
                    BOOL n = new BOOL();
                    data_pool.getBOOL(data_id, out n, out algorithm_name, out param_name);
                    FormBool frm_value = new FormBool(n.v, false);
                    frm_value.ShowDialog();
                }
            }
            else if (data_type.StartsWith("STRING"))
            {
                // Strings reuse FormValueArray and FormValue, like the numeric types.
                if (data_type.StartsWith("STRINGs"))
                {
                    STRINGs ns = new STRINGs();
                    data_pool.getSTRINGs(data_id, out ns, out algorithm_name, out param_name);
                    FormValueArray frm_values_array = new FormValueArray(ns.v, false);
                    frm_values_array.ShowDialog();
                }
                else
                {
                    STRING n = new STRING();
                    data_pool.getSTRING(data_id, out n, out algorithm_name, out param_name);
                    FormValue frm_value = new FormValue(n.v, false);
                    frm_value.ShowDialog();
                }
            }
            #endregion

            #region 几何图形
            else if (data_type.StartsWith("PointLF"))
            {
                // data_graph_type is the shape code given to FormGeometry: 0 point, 1 line, 2
                // path, 3 poly, 4 rect, 5 circle, 6 ring, and 10 is added for the array form. For
                // example, "Circle[]" gives 5 + 10 = 15, and a lone "Line" stays 1.
                int data_graph_type = 0;
                string data_type_str = "";
                // Geometry arrays are marked by "[]" rather than a trailing "s". The plain
                // "PointLF" prefix also matches the array name, so the bracketed test has to come
                // inside it.
                if (data_type.StartsWith("PointLF[]"))
                {
                    data_graph_type += 10;
                    PointLF[] data_graph = null;
                    data_pool.getPointLFs(data_id, out data_graph, out algorithm_name, out param_name);
                    // FormGeometry receives the shape as text produced by
                    // Convertor.DataType2String, not as the object itself.
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    PointLF data_graph = default;
                    data_pool.getPointLF(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                // The pool is passed along with the text and the code, and false is the same flag
                // given to the value forms.
                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Line"))
            {
                // Lines take code 1, or 11 as an array.
                int data_graph_type = 1;
                string data_type_str = "";
                if (data_type.StartsWith("Line[]"))
                {
                    data_graph_type += 10;
                    Line[] data_graph = null;
                    data_pool.getLines(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Line data_graph = default;
                    data_pool.getLine(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Path"))
            {
                // Paths take code 2, or 12 as an array. "Path" shares no prefix with "Picture" or
                // "PointLF", so the order of these tests does not matter for it.
                int data_graph_type = 2;
                string data_type_str = "";
                if (data_type.StartsWith("Path[]"))
                {
                    data_graph_type += 10;
                    Path[] data_graph = null;
                    data_pool.getPaths(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Path data_graph = default;
                    data_pool.getPath(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Poly"))
            {
                // "PointLF" is tested before this branch and also begins with "Po", but it does
                // not begin with "Poly". Neither prefix can capture the other's types.
                int data_graph_type = 3;
                string data_type_str = "";
                if (data_type.StartsWith("Poly[]"))
                {
                    data_graph_type += 10;
                    Poly[] data_graph = null;
                    data_pool.getPolys(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Poly data_graph = default;
                    data_pool.getPoly(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Rect"))
            {
                // Rectangles take code 4, or 14 as an array.
                int data_graph_type = 4;
                string data_type_str = "";
                if (data_type.StartsWith("Rect[]"))
                {
                    data_graph_type += 10;
                    Rect[] data_graph = null;
                    data_pool.getRects(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Rect data_graph = default;
                    data_pool.getRect(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Circle"))
            {
                // Circles take code 5, or 15 as an array.
                int data_graph_type = 5;
                string data_type_str = "";
                if (data_type.StartsWith("Circle[]"))
                {
                    data_graph_type += 10;
                    Circle[] data_graph = null;
                    data_pool.getCircles(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Circle data_graph = default;
                    data_pool.getCircle(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            else if (data_type.StartsWith("Ring"))
            {
                // Rings take code 6, or 16 as an array. This is the last geometry branch before
                // pictures.
                int data_graph_type = 6;
                string data_type_str = "";
                if (data_type.StartsWith("Ring[]"))
                {
                    data_graph_type += 10;
                    Ring[] data_graph = null;
                    data_pool.getRings(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }
                else
                {
                    Ring data_graph = default;
                    data_pool.getRing(data_id, out data_graph, out algorithm_name, out param_name);
                    data_type_str = Convertor.DataType2String(data_graph);
                }

                FormGeometry frm_graph_array = new FormGeometry(data_type_str, data_graph_type, false, data_pool);
                frm_graph_array.ShowDialog();
            }
            #endregion

            #region 图片
            else if (data_type.StartsWith("Picture"))
            {
                // Pictures first open FormShowOrEdit modally. Its Edit flag is read after that
                // form closes and chooses between the two paths below.
                FormShowOrEdit frm_show_or_edit = new FormShowOrEdit();
                frm_show_or_edit.ShowDialog();
                if (frm_show_or_edit.Edit)
                {
                    bool is_one_picture = true;
                    // Starts as an empty array, so FormPicture receives zero bitmaps rather than
                    // null when the single picture is empty.
                    Bitmap[] bitmaps = new Bitmap[] { };
                    if (data_type.StartsWith("Picture[]"))
                    {
                        is_one_picture = false;
                        Picture[] pictures = null;
                        data_pool.getPictures(data_id, out pictures, out algorithm_name, out param_name);
                        List<Bitmap> bs = new List<Bitmap>();
                        // Entries whose IsNull is true are skipped. The bitmap list can therefore
                        // be shorter than the pool array, and its indexes no longer match the
                        // pool's. An array of only empty pictures yields zero bitmaps.
                        for (int i = 0; i < pictures.Length; i++)
                        {
                            if (!pictures[i].IsNull())
                            {
                                pictures[i].unlockBits();
                                bs.Add(pictures[i].getBitmap());
                            }
                        }
                        // Converted once after the loop, because the final count is only known
                        // after the empty entries are filtered out.
                        bitmaps = bs.ToArray();
                    }
                    else
                    {
                        Picture picture = null;
                        data_pool.getPicture(data_id, out picture, out algorithm_name, out param_name);
                        // An empty single picture leaves bitmaps as the empty array from above
                        // instead of a one-element array holding null.
                        if (!picture.IsNull())
                        {
                            bitmaps = new Bitmap[1];
                            picture.unlockBits();
                            bitmaps[0] = picture.getBitmap();
                        }
                    }

                    // is_one_picture tells the form whether the source was a single picture or an
                    // array, even though bitmaps is passed as an array in both cases.
                    FormPicture frm_pic = new FormPicture(is_one_picture, bitmaps, false);
                    frm_pic.ShowDialog();
                }
                else
                {
                    // In this path nothing is read from the pool here. FormShowPicture gets only
                    // the id and the pool, not bitmaps.
                    bool is_one_picture = true;
                    if (data_type.StartsWith("Picture[]"))
                    {
                        is_one_picture = false;
                    }
                    FormShowPicture frm_show_pic = new FormShowPicture(is_one_picture, data_id, data_pool);
                    // Show rather than ShowDialog: the viewer is modeless, so this method returns
                    // while it is still open.
                    frm_show_pic.Show();
                }
            }
            #endregion
        }
    }
}
