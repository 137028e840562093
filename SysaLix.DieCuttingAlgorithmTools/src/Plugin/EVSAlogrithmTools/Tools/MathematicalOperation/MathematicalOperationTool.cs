/*
 * Evaluates an arithmetic script whose operands name outputs of the tools this one depends on.
 * DoRun puts each referenced tool's finished value in place of its reference. If any reference has
 * no value, it stops with an error naming the first such reference. Otherwise DataTable computes
 * the resulting text and the number goes to the single Result output.
 */
using SysaLix.EVSCore.AlgorithmTools;
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Common.Property;
using SysaLix.PluginCore.Json;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SysaLix.Plugin.EVSAlogrithmTools.Tools.MathematicalOperation
{
    /// <summary>
    /// 数学运算：脚本中的运算数 T工具号.输出代码.Value 取同一工件上所依赖工具（已运行）的结果，按四则运算得出结果
    /// </summary>
    [JsonSerializeFlag("0f6ad867-b78f-4d41-9385-49e9d59b30d2")]
    [AlgorithmTool("MathematicalOperation", "MathematicalOperationTool", "数学运算", "以其他算法工具的输出做四则运算", 999, true)]
    public class MathematicalOperationTool : AbstractMathematicalOperationToolAlgorithmTool
    {
        static readonly OutputProperty[] OutputList =
        {
            new OutputProperty { Code = "Result", Name = "结果", Description = "运算的结果", ValueType = PropertyValueType.Double, IsJudgeCondition = true },
        };

        public override InputProperty[] GetInputProperties() => new InputProperty[0];
        public override OutputProperty[] GetOutputProperties() => OutputList;

        protected override OperationResult DoRun(bool editMode = false)
        {
            string missing = null;
            // A reference is T, exactly three digits, a dot, an output code and .Value. For
            // example, T005.Width.Value reads output Width of the finished dependency whose Id is
            // 005.
            var expression = Regex.Replace(Script ?? "", @"T(\d{3})\.(\w+)\.Value", m =>
            {
                OutputPropertyValue output = null;
                AlgorithmToolsToDependOn.FirstOrDefault(x => x.Id == m.Groups[1].Value && x.IsFinished)?.OutputProperties.TryGetValue(m.Groups[2].Value, out output);
                if (output?.Value == null)
                {
                    // Only the first missing reference is kept for the message; the 0 only lets
                    // the replacement finish.
                    missing = missing ?? m.Value;
                    return "0";
                }
                // Values are written round-trip in the invariant culture and bracketed, so
                // 3-T001.X.Value with X = -2 becomes 3-(-2) rather than 3--2, and a decimal comma
                // never appears.
                return $"({Convert.ToDouble(output.Value).ToString("R", CultureInfo.InvariantCulture)})";
            });
            if (missing != null) return new OperationResult(false, $"{missing} 没有结果");
            // DataTable evaluates + - * / and brackets of the numbers put in.
            OutputProperties["Result"].Value = Convert.ToDouble(new DataTable().Compute(expression, null));
            return new OperationResult(true);
        }
    }
}
