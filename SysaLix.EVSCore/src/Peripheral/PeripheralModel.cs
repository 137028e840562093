using SysaLix.PluginCore.Json;
using System;

namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设型号
    /// </summary>
    [JsonSerializeFlag("07f35b94-c04c-4b67-9b7d-60e0a3cf97f3")]
    public class PeripheralModel : IPeripheralModel
    {
        /// <summary>
        /// Joins brand and model number in Id; the brand is everything before the first one.
        /// </summary>
        private const string Separator = " - ";

        public PeripheralModel()
        {
        }

        /// <summary>
        /// Rebuilds a model from its Id, as listed by a factory's SupportedBrandModels. An Id
        /// without the separator is a brand alone; null or "" gives an empty model.
        /// </summary>
        public PeripheralModel(string id)
        {
            id = id ?? string.Empty;
            int index = id.IndexOf(Separator, StringComparison.Ordinal);
            Brand = index < 0 ? id : id.Substring(0, index);
            ModelNumber = index < 0 ? string.Empty : id.Substring(index + Separator.Length);
        }

        public PeripheralModel(string brand, string modelNumber)
        {
            Brand = brand;
            ModelNumber = modelNumber;
        }

        public string Brand { get; set; }

        public string ModelNumber { get; set; }

        /// <summary>
        /// "Brand - ModelNumber", or the brand alone when there is no model number.
        /// </summary>
        public string Id => string.IsNullOrEmpty(ModelNumber) ? Brand ?? string.Empty : (Brand ?? string.Empty) + Separator + ModelNumber;

        public override string ToString()
        {
            return Id;
        }
    }
}
