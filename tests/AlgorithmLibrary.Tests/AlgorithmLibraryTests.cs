/*
 * Exercises the algorithm library through its public entry points, not by calling algorithm
 * classes directly. FunctionQuery is read as a catalogue of class, method and parameter names.
 * Executor.Instance.ExecuteMethod runs a method by class and method name on an object array of
 * wrapper values, and reports through a ReturnMessage's Success, Message and Code. The group test
 * builds ArithmItems, fills their parameter descriptions with Set, serializes the ArithmGroup to
 * script text and executes that text on the pool it names. Lua steps reach the host through a
 * LUAEnvironment chosen by name, and the tests replace its command processor.
 */
using System.Linq;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Executor;
using Xunit;

namespace SysaLix.Tests
{
    /// <summary>
    /// The algorithm library (001), its group runtime (003) and the Lua caller (019), through their
    /// own entry points: the catalogue, a call by name, a group script with Lua steps, value text
    /// and the refused encrypted export.
    /// </summary>
    public class AlgorithmLibraryTests
    {
        [Fact]
        public void CatalogueListsTheAlgorithmClassesTheirMethodsAndParameters()
        {
            string[] classes = FunctionQuery.getClasses();
            Assert.Contains("Script", classes);
            Assert.Contains("Filter", classes);
            Assert.Contains("Measure", classes);
            // Reflection writes nested type names with a '+', so this keeps nested types, and the
            // names DirectionEnum and LUA, out of the catalogue.
            Assert.DoesNotContain(classes, c => c.Contains("+") || c == "DirectionEnum" || c == "LUA");
            Assert.Contains("getPixVal", FunctionQuery.getMothods("Gray8Process"));
            var ps = FunctionQuery.GetParams("Gray8Process", "getPixVal");
            Assert.Equal(new[] { "gray8", "Position", "PixVal" }, ps.Select(p => p.Name));
            // The trailing '&' is how reflection writes a by-reference parameter; it goes with
            // IsOut on the third parameter.
            Assert.Equal(new[] { "Picture", "PointLF", "INT&" }, ps.Select(p => p.Type));
            Assert.True(ps[2].IsOut);
        }

        [Fact]
        public void AlgorithmRunsByNameThroughTheExecutor()
        {
            string got = null;
            LUAEnvironment env = LUAEnvironment.getInstance("byname");
            // record is not a Lua builtin, so it reaches this processor with its name and its
            // arguments joined by commas: 6 * 7 arrives as 42. The string returned becomes the
            // call's value in the script.
            env.setCommandProcessor((id, cmd, par) => { got = cmd + "(" + par + ")"; return "ok"; });
            // The first argument names the same environment as getInstance above, so the script
            // reaches the processor just set.
            object[] args = { new STRING("byname"), new STRING("if record(6 * 7, 'a') ~= 'ok' then error('no answer') end"), new BOOL(false) };
            ReturnMessage rm = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Script", "LUAScript", args);
            Assert.True(rm.Success, rm.Message);
            Assert.Equal("record(42,a)", got);

            object[] bad = { new STRING("byname"), new STRING("error('boom')"), new BOOL(false) };
            ReturnMessage failed = SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Script", "LUAScript", bad);
            // A Lua error gives Success false and carries the error text in Message.
            Assert.False(failed.Success);
            Assert.Contains("boom", failed.Message);

            // An answer beyond ASCII reaches the script whole.
            env.setCommandProcessor((id, cmd, par) => "héllo 中文");
            object[] wide = { new STRING("byname"), new STRING("if answer() ~= 'héllo 中文' then error('cut') end"), new BOOL(false) };
            Assert.True(SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Script", "LUAScript", wide).Success);

            // An unknown method name is answered with Code -1.
            Assert.Equal(-1, SysaLix.AlgorithmLib.Executor.Executor.Instance.ExecuteMethod("Script", "noSuchMethod", new object[0]).Code);
        }

        [Fact]
        public void GroupScriptRunsItsStepsAndLuaStepsOnThePool()
        {
            const string pool = "group-lua";
            // The Lua steps name the run pool directly, which is why the serialized script's pool
            // is rewritten below.
            ArithmGroup designed = ArithmGroup.getInstance(pool + "-design");
            // Step 0: the pixel at (3, 2) of pool picture 1 into pool INT 2.
            ArithmItem pix = new ArithmItem("Gray8Process", "getPixVal", designed);
            // With FromDataPool true the value is a pool ID (a long); with false it is a literal,
            // such as the position text "3,2".
            Set(pix, 0, true, 1L);
            Set(pix, 1, false, "3,2");
            Set(pix, 2, true, 2L);
            // Step 1 (Lua): INT 3 = 2 * INT 2, then jump over step 2.
            ArithmItem lua1 = Lua(designed, pool, "local v = tonumber(getINT(2)) setINT(3, v * 2, 'twice', '') skip(2)");
            // Step 2: copies the picture into pool 4; skipped.
            ArithmItem copy = new ArithmItem("Gray8Process", "clone", designed);
            Set(copy, 0, true, 1L);
            Set(copy, 1, true, 4L);
            ArithmItem lua2 = Lua(designed, pool, "setINT(5, tonumber(getINT(3)) + 1, 'next', '')");
            foreach (var item in new[] { pix, lua1, copy, lua2 })
                designed.addArithm(item);
            Assert.True(designed.toString(out string script));
            // Points the script at the pool the Lua steps read and write, so their getINT and
            // setINT see the other steps' values.
            script = script.Replace("<DataPoolID>" + pool + "-design</DataPoolID>", "<DataPoolID>" + pool + "</DataPoolID>");

            Assert.True(ArithmGroup.getDataPool(script, out var dp));
            Picture pic = new Picture();
            // x * 10 + y puts 3 * 10 + 2 = 32 at (3, 2); the Lua steps then give 32 * 2 = 64 and
            // 64 + 1 = 65.
            pic.setBitmap(Images.Gray(8, 6, (x, y) => x * 10 + y));
            dp.setPicture(1, pic);

            Assert.True(ArithmGroup.execute(script), ArithmGroup.LastError);
            Assert.True(dp.getINT(2, out INT px, out _, out _));
            Assert.Equal(32, px.v);
            Assert.True(dp.getINT(3, out INT twice, out string name, out _));
            Assert.Equal(64, twice.v);
            Assert.Equal("twice", name);
            // skip(2) in step 1 passed over the clone, so pool picture 4 was never made.
            Assert.False(dp.PictureExisted(4));
            Assert.True(dp.getINT(5, out INT next, out _, out _));
            Assert.Equal(65, next.v);

            // The pool's next ID is past every ID set, also one set at the counter itself.
            long id = dp.genID();
            dp.setINT(id + 1, new INT(1));
            Assert.NotEqual(id + 1, dp.genID());
        }

        [Fact]
        public void ValuesRoundTripThroughConvertorText()
        {
            object[] values =
            {
                new INT(-7), new INTs(new[] { 1, 2, 3 }), new FLOAT(1.5f), new FLOATs(new[] { 0.25f, -2f }),
                new DOUBLE(3.125), new DOUBLEs(new[] { 1e3, -0.5 }), new BOOL(true), new BOOLs(new[] { true, false }),
                new STRING("abc"), new STRINGs(new[] { "a", "b" }),
                P(1.5, 2), new PointLF[] { P(1, 2), P(3, 4) },
                new Line { start = P(0, 0), end = P(5, 6) }, new Rect { x = 1, y = 2, width = 10, height = 20 },
                new Circle { center = P(3, 4), radius = 5 }, new Path { verts = new[] { P(0, 0), P(1, 1), P(2, 0) } },
            };
            // Each value goes to text, then into a fresh empty instance of its type, then back to
            // text; equal texts count as a round trip.
            foreach (object v in values)
            {
                string text = Convertor.DataType2String(v);
                // An empty value of the same type, which the text fills.
                object back = v.GetType().IsArray ? System.Array.CreateInstance(v.GetType().GetElementType(), 0) : System.Activator.CreateInstance(v.GetType());
                // back is passed by ref because a zero-length array cannot hold the elements and
                // has to be replaced.
                Convertor.String2DataType(text, ref back);
                Assert.False(ReferenceEquals(v, back));
                Assert.Equal(text, Convertor.DataType2String(back));
            }
        }

        static PointLF P(double x, double y)
        {
            return new PointLF { x = x, y = y };
        }

        static ArithmItem Lua(ArithmGroup group, string pool, string code)
        {
            // All three are literals: the pool name, the Lua code and the flag as the text
            // "False".
            ArithmItem item = new ArithmItem("Script", "LUAScript", group);
            Set(item, 0, false, pool);
            Set(item, 1, false, code);
            Set(item, 2, false, "False");
            return item;
        }

        static void Set(ArithmItem item, int index, bool fromPool, object value)
        {
            // The index follows the method's parameter order in the catalogue, such as getPixVal's
            // gray8, Position, PixVal.
            var p = item.ParamsDescribe.ParamDescribes[index];
            p.FromDataPool = fromPool;
            p.Value = value;
        }
    }
}
