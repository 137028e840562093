/*
 * Lists the tools that a math tool's Script refers to. It scans the script for references made of
 * a T followed by exactly three digits.
 */
using SysaLix.EVSCore.Preprocessor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public abstract class AbstractMathematicalOperationToolAlgorithmTool : AbstractAlgorithmTool, IMathematicalOperationTool
    {
        public string Script { get; set; }

        public virtual List<string> GetDependAlgorithmToolIDs()
        {
            List<string> dependentIdList = new List<string>();
            string pattern = @"T\d{3}";
            
            MatchCollection matchCollection = Regex.Matches(this.Script, pattern);
            foreach (Match item in matchCollection)
            {
                // Drops the leading T, so a match "T012" yields "012". Self-references and repeats
                // are skipped, and the list keeps first-seen order.
                string id = item.Value.Substring(1);
                if (id == this.Id || dependentIdList.Contains(id))
                {
                    continue;
                }

                dependentIdList.Add(id);
            }

            return dependentIdList;
        }
    }
}
