/*
 * Runs or edits a Lua script in the environment named by LUAID and reports through the returned
 * message whether a skip was requested.
 */
using SysaLix.AlgorithmLib.DataType;
using SysaLix.AlgorithmLib.Executor;
using SysaLix.AlgorithmLib.Library;

namespace SysaLix.AlgorithmLib.Library
{
    public class Script
    {
        public ReturnMessage LUAScript(STRING LUAID, ref STRING Script, BOOL Edit)
        {
            LUAEnvironment env = LUAEnvironment.getInstance(LUAID.v);
            // Cleared before each run so that only a skip set during this run is reported.
            env.Skip = false;

            if (Edit.v)
            {
                // The edited text is written back through ref to the caller's Script.
                if (!env.LUAInstance.editScript(ref Script.v))
                    return new ReturnMessage("取消编辑", -1);
            }
            else
            {
                if (!env.LUAInstance.executeScript(Script.v))
                    return new ReturnMessage(env.LUAInstance.LastError, -1);
            }

            ReturnMessage rm = new ReturnMessage();
            if (env.Skip)
            {
                // For example, SkipNum 3 gives the message "SKIP:3".
                rm.Message = "SKIP:" + env.SkipNum.ToString();
            }
            return rm;
        }
    }
}
