/*
 * Compares two algorithm-tool objects and collects readable differences, keyed by property code,
 * in three groups. The groups are basic fields, input property values, and the limit and
 * compensation fields of each output property. Values are compared as strings through ToString,
 * with null treated as empty. GetChangeRecord returns null when both references point to the same
 * object or nothing differs, so a non-null record holds at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSCore.AlgorithmTools
{
    public static class AlgorithmToolChangeRecordHelper
    {

        public static AlgorithmToolChangeRecord GetChangeRecord(IAlgorithmTool algorithmToolBeforeChanged, IAlgorithmTool algorithmToolAfterChanged)
        {
            // Checks reference equality only. Two distinct objects with identical values still go
            // through the full comparison and then yield null.
            if (algorithmToolBeforeChanged == algorithmToolAfterChanged)
            {
                return null;
            }

            AlgorithmToolChangeRecord algorithmToolChangeRecord = new AlgorithmToolChangeRecord();

            Dictionary<string, string> changeRecordMapBasicInfo = new Dictionary<string, string>();

            // Property names on the tool mapped to Chinese display labels. GetPropertyChangeRecord
            // looks each name up by reflection on the before object's runtime type and skips names
            // that type lacks.
            changeRecordMapBasicInfo["Name"] = "名称";
            changeRecordMapBasicInfo["DetectionReferenceImageCode"] = "基准图像";
            changeRecordMapBasicInfo["PositionCorrectionAlgorithmToolId"] = "补正算法";
            changeRecordMapBasicInfo["SourceImageAlgorithmToolId"] = "图像来源";
            changeRecordMapBasicInfo["MaskImageAlgorithmToolId"] = "遮罩算法";

            foreach (var item in changeRecordMapBasicInfo)
            {
                PropertyChangeRecord propertyChangeRecord = GetPropertyChangeRecord(algorithmToolBeforeChanged, algorithmToolAfterChanged, item.Key, item.Value);
                if (propertyChangeRecord != null)
                {
                    // Basic entries carry no prefix, so the key is the property name itself, for
                    // example "Name".
                    algorithmToolChangeRecord.BasicInfos.Add(propertyChangeRecord.Code, propertyChangeRecord);
                }
            }

            // Only keys of the before object are visited, and the after object is indexed with
            // each of them; keys present only in the after object are ignored.
            foreach (var item in algorithmToolBeforeChanged.InputProperties)
            {
                string code = item.Key;
                string valueBeforeChangedString = item.Value.Value?.ToString() ?? string.Empty;
                string valueAfterChangedString = algorithmToolAfterChanged.InputProperties[code].Value?.ToString() ?? string.Empty;
                if (valueBeforeChangedString == valueAfterChangedString)
                {
                    continue;
                }

                // Code and name are prefixed with the group when one is set. For example, group
                // "Edge" and code "Threshold" give "Edge.Threshold".
                string propertyCode = (string.IsNullOrWhiteSpace(item.Value.Property.Group) ? item.Value.Property.Code : item.Value.Property.Group + "." + item.Value.Property.Code);
                string propertyName = ( string.IsNullOrWhiteSpace(item.Value.Property.Group)? item.Value.Property.Name : item.Value.Property.Group + "." +  item.Value.Property.Name);

                PropertyChangeRecord changeRecord = new PropertyChangeRecord
                {
                    Code = propertyCode,
                    Name = propertyName,
                    ValueBeforeChange = valueBeforeChangedString,
                    ValueAfterChange = valueAfterChangedString
                };
                // Dictionary.Add throws if two input properties produce the same group-qualified
                // code.
                algorithmToolChangeRecord.InputProperties.Add(changeRecord.Code, changeRecord);
            }

            Dictionary<string, string> changeRecordMapOutputProperty = new Dictionary<string, string>();
            // Fields checked on each output property. Each record is prefixed with that output's
            // code and name, so a changed HighLimit on output "Width" gets code "Width.HighLimit".
            changeRecordMapOutputProperty["HighLimit"] = "上限";
            changeRecordMapOutputProperty["LowerLimit"] = "下限";
            changeRecordMapOutputProperty["CompensationValue"] = "补偿值";
            foreach (var item in algorithmToolBeforeChanged.OutputProperties)
            {
                SysaLix.EVSCore.Common.Property.OutputPropertyValue outputPropertyOfBeforeChanged = item.Value;
                // The after object's output is looked up by the before object's key, so outputs
                // present only after the change are not compared.
                SysaLix.EVSCore.Common.Property.OutputPropertyValue outputPropertyOfAfterChanged = algorithmToolAfterChanged.OutputProperties[item.Key];

                foreach (var d in changeRecordMapOutputProperty)
                {
                    PropertyChangeRecord propertyChangeRecord = GetPropertyChangeRecord(outputPropertyOfBeforeChanged, outputPropertyOfAfterChanged, d.Key, d.Value, outputPropertyOfBeforeChanged.Property.Code, outputPropertyOfBeforeChanged.Property.Name);
                    if (propertyChangeRecord != null)
                    {
                        algorithmToolChangeRecord.OutputProperties.Add(propertyChangeRecord.Code, propertyChangeRecord);
                    }
                }
                
            }

            bool hasChangeRecord = (algorithmToolChangeRecord.BasicInfos.Count
                + algorithmToolChangeRecord.InputProperties.Count
                + algorithmToolChangeRecord.OutputProperties.Count) > 0; 
            if (!hasChangeRecord)
            {
                return null;
            }

            return algorithmToolChangeRecord;
        }

        /// <summary>
        /// Returns null when name or either object is null, when the before object's type has no
        /// such public property, or when both string values match. The same PropertyInfo is then
        /// read from the after object, so reflection throws if that object is not of a compatible
        /// type.
        /// </summary>
        public static PropertyChangeRecord GetPropertyChangeRecord(object objBeforeChanged, object objAfterChanged, string code, string name, string prefixCode = "", string prefixName = "")
        {
            if (name == null ||objBeforeChanged == null || objAfterChanged == null)
            {
                return null;
            }
            Type type = objBeforeChanged.GetType();
            System.Reflection.PropertyInfo propertyInfo = type.GetProperty(code);
            if (propertyInfo == null)
            {
                return null;
            }

            string propertyValueBeforeChanged = propertyInfo.GetValue(objBeforeChanged)?.ToString()??string.Empty;
            string propertyValueAfterChanged = propertyInfo.GetValue(objAfterChanged)?.ToString() ?? string.Empty;

            if (propertyValueBeforeChanged == propertyValueAfterChanged)
            {
                return null;
            }

            // A blank prefix leaves code and name unchanged; otherwise prefix and value are joined
            // with a dot.
            string propertyCode = string.IsNullOrWhiteSpace(prefixCode) ? code : prefixCode+"."+ code;
            string propertyName = string.IsNullOrWhiteSpace(prefixName) ? name : prefixName + "." + name;

            PropertyChangeRecord propertyChangeRecord = new PropertyChangeRecord();
            propertyChangeRecord.Code = propertyCode;
            propertyChangeRecord.Name = propertyName;
            propertyChangeRecord.ValueBeforeChange = propertyValueBeforeChanged;
            propertyChangeRecord.ValueAfterChange = propertyValueAfterChanged;
            return propertyChangeRecord;
        }

    }

    /// <summary>
    /// Result of a comparison. Each dictionary maps a qualified property code to its change, and
    /// all three start empty rather than null.
    /// </summary>
    public class AlgorithmToolChangeRecord
    {
        public Dictionary<string, PropertyChangeRecord> BasicInfos { get; set; } = new Dictionary<string, PropertyChangeRecord>();
        /// <summary>
        /// 属性code 属性变更记录
        /// </summary>
        public Dictionary<string, PropertyChangeRecord> InputProperties { get; set; } = new Dictionary<string, PropertyChangeRecord>();

        public Dictionary<string, PropertyChangeRecord> OutputProperties { get; set; } = new Dictionary<string, PropertyChangeRecord>();
    }

    /// <summary>
    /// One changed value, with both sides already rendered as strings; null values appear as empty.
    /// </summary>
    public class PropertyChangeRecord
    {
        /// <summary>
        /// 属性唯一编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 属性UI显示名称
        /// </summary>
        public string Name { get; set; }
        public string ValueBeforeChange { get; set; }
        public string ValueAfterChange { get; set; }
    }
}
