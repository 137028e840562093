using SysaLix.Log;
using SysaLix.PluginCore;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设控制器工厂：Init 时收集容器中注册的控制器，按型号 Id 查找
    /// </summary>
    /// <typeparam name="TC">控制器接口</typeparam>
    /// <typeparam name="TP">外设接口</typeparam>
    public class PeripheralControllerFactory<TC, TP> : IInitiable where TC : class, IPeripheralController
    {
        /// <summary>
        /// 型号 Id -> 控制器
        /// </summary>
        private readonly Dictionary<string, TC> _controllers = new Dictionary<string, TC>();

        /// <summary>
        /// Collects the registered controllers whose driver is installed. Of two controllers with
        /// the same model Id the first one resolved is kept.
        /// </summary>
        public bool Init()
        {
            foreach (TC controller in Container.ResolveAll<TC>())
            {
                string id = controller.Model?.Id;
                if (id == null || _controllers.ContainsKey(id))
                {
                    continue;
                }

                if (!controller.DriverInstalled())
                {
                    LoggerHelper.Info($"{id} driver not installed");
                    continue;
                }

                _controllers.Add(id, controller);
            }

            return true;
        }

        public void Uninit()
        {
            foreach (TC controller in _controllers.Values)
            {
                controller.Uninit();
            }
        }

        /// <summary>
        /// A null or unknown id gives null.
        /// </summary>
        public TC GetController(string id)
        {
            return id != null && _controllers.TryGetValue(id, out TC controller) ? controller : null;
        }

        /// <summary>
        /// The peripheral with the id from the controller of the model, or null when there is no
        /// such controller.
        /// </summary>
        public TP GetPeripheral(IPeripheralModel model, string id)
        {
            if (GetController(model?.Id) is IPeripheralController<TP> controller)
            {
                return controller.GetPeripheral(id);
            }

            return default;
        }

        /// <summary>
        /// 支持的品牌
        /// </summary>
        public string[] SupportedBrands => _controllers.Values.Select(x => x.Model.Brand).Distinct().ToArray();

        /// <summary>
        /// 支持的品牌型号（型号 Id）
        /// </summary>
        public string[] SupportedBrandModels => _controllers.Keys.ToArray();

        /// <summary>
        /// 品牌支持的型号
        /// </summary>
        public string[] GetSupportedModels(string brand)
        {
            return _controllers.Values.Where(x => x.Model.Brand == brand).Select(x => x.Model.ModelNumber).ToArray();
        }
    }
}
