/*
 * Position correction choice: an integer type, -1 by default, and an algorithm tool that stays
 * null until assigned.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using System;
using System.Drawing.Design;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public class PositionCorrectionInfo
    {
        public int Type { get; set; } = -1;

        public IAlgorithmTool AlgorithmTool { get; set; }
    }
}
