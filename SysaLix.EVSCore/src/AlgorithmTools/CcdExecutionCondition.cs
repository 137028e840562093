/*
 * Holds an execution type plus a list of per-CCD conditions, where each item pairs a zero-based
 * CCD index with whether to run when that CCD is OK.
 */
using System;
using System.Collections.Generic;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public class CcdExecutionCondition
    {
        public ExecutionType Type { get; set; }
        public List<CcdDependentItem> Conditions { get; set; } = new List<CcdDependentItem>();
    }
    public class CcdDependentItem
    {
        /// <summary>
        /// One-based form of CcdIndex for display, so the unset default of -1 shows as 0.
        /// </summary>
        public int ReadableCcdIndex => CcdIndex + 1;
        public int CcdIndex { get; set; } = -1;
        public bool ExecuteIfOk { get; set; } = true;
    }
}
