/*
 * Customer profile that copies scanned operator and lot input into MainDetectMgr fields and
 * selects the "RuntimeView4GARNEDOR" view.
 */
using SysaLix.Authority;
using SysaLix.EVSLib;
using System.Linq;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Customization
{
    public class CustomerGARNEDOR : Customer
    {
        public override string Code { get; set; } = "GARNEDOR";

        public override string RuntimeViewName { get; set; } = "RuntimeView4GARNEDOR";

        /// <summary>
        /// Stores the trimmed code in MainDetectMgr.UserCode and as the session user's Name, which
        /// needs a logged-in user, but returns the input untrimmed.
        /// </summary>
        public override string GetUserCodeFromInput(string input)
        {
            MainDetectMgr.UserCode = input.Trim();
            SessionManager.User.Name = MainDetectMgr.UserCode;
            return input;
        }

        /// <summary>
        /// 20240511-103-GB,QE1183371417,48926725
        /// 20231214-2A, PO3306996821, 48926725
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override string GetLotNoFromInput(string input)
        {
            // Input of three characters or fewer, or without both '-' and ',', is returned
            // unchanged. For the first example, parts is "20240511", "103" and
            // "GB,QE1183371417,48926725". So FactoryArea becomes "20240511", WorkOrder becomes
            // "GB", and "48926725" is returned.
            if (input.Length > 3 && input.Contains('-') && input.Contains(','))
            {
                string[] parts = input.Split('-');
                string[] workInfos = parts.Last().Split(',');

                MainDetectMgr.FactoryArea = parts[0];
                MainDetectMgr.WorkOrder = workInfos[0];

                return workInfos[2].Trim();
            }

            return input;
        }
    }
}
