/*
 * Plain data holders for inspection results, where one check item carries an NG flag, a text value
 * and a list of detail rows with limits, compensation and standard values. The DisplayName
 * attributes supply the captions shown by grids or property views that bind to these classes.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SysaLix.GeneralDieCuttingInspectionSystem.UserControls
{
    public class NgCheckData
    {
        [DisplayName("编号")]
        public string Id { get; set; }
        [DisplayName("检测项")]
        public string Name { get; set; }
        [DisplayName("NG结果")]
        public bool IsNg { get; set; }
        [DisplayName("检测值")]
        public string Value { get; set; }
        /// <summary>
        /// Has no DisplayName, so bound views show the property name. It stays null until assigned.
        /// </summary>
        public List<NgCheckDataDetail> Detail { get; set; }
    }

    public class NgCheckDataDetail
    {
        [DisplayName("检测项")]
        public object Name { get; set; }
        [DisplayName("检测值")]
        public object Value { get; set; }
        [DisplayName("上限")]
        public object HighLimit { get; set; }
        [DisplayName("下限")]
        public object LowerLimit { get; set; }
        [DisplayName("补偿值")]
        public object CompensationValue { get; set; }
        [DisplayName("标准值")]
        public object StandValue { get; set; }
    }


}
