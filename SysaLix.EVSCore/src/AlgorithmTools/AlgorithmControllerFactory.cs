/*
 * Gathers every IAlgorithmController registered in the plugin container, keys them by Id and
 * initialises them. It then routes tool and preprocessor lookups to the controller that holds the
 * code. Init must run before the lookups. It throws ArgumentException, naming each clash, when two
 * controllers claim the same code. The info properties merge the controllers' lists again on every
 * read.
 */
using SysaLix.EVSCore.Common;
using SysaLix.EVSCore.Preprocessor;
using SysaLix.PluginCore;
using SysaLix.PluginCore.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SysaLix.EVSCore.AlgorithmTools
{

    /// <summary>
    /// 检测工具控制器工厂
    /// </summary>
    public class AlgorithmControllerFactory : IAlgorithmControllerFactory, IInitiable
    {
        /// <summary>
        /// 算法控制器字典
        /// </summary>
        private Dictionary<string, IAlgorithmController> _controllers = new Dictionary<string, IAlgorithmController>();

        /// <summary>
        /// 所有的控制器
        /// </summary>
        /// <returns></returns>
        public IAlgorithmController[] Controllers()
        {
            return this._controllers.Values.ToArray();
        }

        /// <summary>
        /// 根据标识获取控制器
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IAlgorithmController GetController(string id)
        {
            // A null id returns null instead of throwing from the dictionary.
            if (id != null && _controllers.ContainsKey(id))
            {
                return _controllers[id];
            }

            return null;
        }

        /// <summary>
        /// 获取算法
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IAlgorithmTool GetAlgorithm(string code)
        {
            // Uses the first controller that claims the code; Init ensures at most one does. An
            // unknown code gives null.
            IAlgorithmController controller = _controllers.Values.FirstOrDefault(x => x.ContainsAlgorithm(code));
            if (controller == null)
            {
                return null;
            }

            return controller.GetAlgorithmTool(code);
        }

        public IPreprocessor GetPreprocessor(string code)
        {
            // For AlgorithmController, ContainsAlgorithm also covers preprocessor codes, because
            // it keeps both kinds in one dictionary.
            IAlgorithmController controller = _controllers.Values.FirstOrDefault(x => x.ContainsAlgorithm(code));
            if (controller == null)
            {
                return null;
            }

            return controller.GetPreprocessor(code);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public bool Init()
        {
            bool result = true;

            // 查找并添加算法控制器
            IAlgorithmController[] controllers = SysaLix.PluginCore.Container.Default.ResolveAll<IAlgorithmController>();
            foreach (var controller in controllers)
            {
                // Controllers whose Id is already present are skipped, so the first one resolved
                // for each Id is kept.
                if (!_controllers.ContainsKey(controller.Id))
                {
                    _controllers.Add(controller.Id, controller);
                }
            }

            // 控制器初始化
            Dictionary<string, List<string>> controllerAlgorithmMap = new Dictionary<string, List<string>>();
            foreach (var item in _controllers)
            {
                // &= still calls Init on every controller after one returns false. A single false
                // makes the result false, while all controllers still initialise.
                result &= item.Value.Init();

                // 一对多，一个编码判断是否对应多个控制器
                foreach (string code in item.Value.Codes)
                {
                    if (!controllerAlgorithmMap.ContainsKey(code))
                    {
                        List<string> list = new List<string>();
                        controllerAlgorithmMap.Add(code, list);
                        list.Add(item.Key);
                    }
                    else
                    {
                        controllerAlgorithmMap[code].Add(item.Key);
                    }
                }
            }

            // 检查编码对应算法是否唯一（通常不会出现这种情况）
            StringBuilder sb = new StringBuilder();
            // Example: if controllers A and B both list code X, the message contains "A, B have
            // the same code: X, ".
            foreach (var item in controllerAlgorithmMap)
            {
                if (item.Value.Count <= 1)
                {
                    continue;
                }

                string s = string.Join(", ", item.Value);
                sb.Append(s + " have the same code: " + item.Key + ", ");
            }
            if (sb.Length > 0)
            {
                // Thrown only after every controller has run Init, so those controllers stay
                // initialised even though this call throws.
                throw new ArgumentException(sb.ToString());
            }

            return result;
        }

        /// <summary>
        /// 控制器反初始化
        /// </summary>
        public void Uninit()
        {
            foreach (var item in _controllers)
            {
                item.Value.Uninit();
            }
        }

        /// <summary>
        /// 所有检测工具信息
        /// </summary>
        public AlgorithmToolInfo[] AlgorithmToolInfos => this._controllers.Values.SelectMany(x => x.AlgorithmToolInfos).ToArray();

        public PreprocessorInfo[] PreprocessorInfos => this._controllers.Values.SelectMany(x => x.PreprocessorInfos).ToArray();

        public AlgorithmToolInfo[] GetAlgorithmToolInfosByCategory(string categoryCode)
        {
            AlgorithmToolInfo[] tools = AlgorithmToolInfos.Where(d => d.CategoryCode == categoryCode).ToArray();
            // Sorts by ascending Sequence. Array.Sort is not stable, so tools with equal Sequence
            // have no fixed order.
            Array.Sort(tools, (x, y) => x.Sequence - y.Sequence);
            return tools;
        }
    }
}
