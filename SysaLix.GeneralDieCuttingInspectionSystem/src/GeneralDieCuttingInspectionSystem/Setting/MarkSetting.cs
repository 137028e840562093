/*
 * Marking parameters: a width in millimetres, threshold, size limits and speed, plus a table of
 * mark items keyed by integer. MarkItem also defines its own ordering, by column and then by
 * horizontal offset.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Project;
using SysaLix.PluginCore.Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Setting
{
    public class MarkSetting
    {
        /// <summary>
        /// SortedDictionary enumerates by the int key in ascending order; MarkItem.CompareTo plays
        /// no part in that order.
        /// </summary>
        public SortedDictionary<int, MarkItem> MarkItems { get; set; } = new SortedDictionary<int, MarkItem>();
        public float WidthMm { get; set; } = 3;
        public int Threshold { get; set; } = 30;
        public int MinSize { get; set; } = 1000;
        public int Speed { get; set; } = 8;
        public int MaxSize { get; set; } = 999999;
    }

    public class MarkItem : IComparable<MarkItem>
    {
        public int Column { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public bool Enable { get; set; }

        /// <summary>
        /// Orders by Column ascending first; within the same column a larger OffsetX sorts first.
        /// Example: two items in column 2 with OffsetX 5 and 3 give -1 for the first, so the item
        /// with 5 comes ahead.
        /// </summary>
        public int CompareTo(MarkItem other)
        {
            var result = Column - other.Column;
            if ((Column - other.Column) != 0)
            {
                return result;
            }

            if (OffsetX < other.OffsetX)
            {
                return 1;
            }
            else if (OffsetX > other.OffsetX)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
