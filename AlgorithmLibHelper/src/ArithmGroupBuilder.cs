/*
 * Opens a modal editor for an arithmetic group and turns the edited group back into script text.
 * The group comes from parsing a caller-supplied script, or from a lookup by name when the script
 * is null or empty. Callers share one builder through Instance, and a second method returns a
 * named group's data pool.
 */
using System.Windows.Forms;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataPool;
using SysaLix.AlgorithmLib.Helper.Forms;

namespace SysaLix.AlgorithmLib.Helper
{
    public class ArithmGroupBuilder
    {
        private static ArithmGroupBuilder s_This=new ArithmGroupBuilder();
        public static ArithmGroupBuilder Instance
        {
            get { return s_This; }
        }

        public DataPool.DataPool getArithmGroupDataPool(string GroupArithmName)
        {
            return ArithmGroup.ArithmGroup.getInstance(GroupArithmName).DataAccess;
        }


        /// <summary>
        /// Returns true only when the dialog closes with OK and the group then serializes. On
        /// cancel Script becomes empty. A non-empty Script takes precedence, so GroupArithmName is
        /// then ignored.
        /// </summary>
        public bool show(string GroupArithmName, ref string Script)
        {
            ArithmGroup.ArithmGroup AG = null;
            if (Script!=null && Script.Length>0)
            {
                string Err;
                if (!ArithmGroup.ArithmGroup.fromString(Script, out  AG, out Err, true))
                {
                    MessageBox.Show(Err);
                    return false;
                }
            }
            else
            {
                AG = ArithmGroup.ArithmGroup.getInstance(GroupArithmName); 
            }
            GroupArithmForm f = new GroupArithmForm(AG);
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (AG.toString(out Script))
                    return true;
                else
                {
                    MessageBox.Show(ArithmGroup.ArithmGroup.LastError);
                    return false;
                }
            }
            else
            {
                Script = "";
                return false;
            }
        }
    }
}
