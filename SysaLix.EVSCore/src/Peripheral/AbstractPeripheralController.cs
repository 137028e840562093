using SysaLix.Log;
using System;
using System.Collections.Generic;

namespace SysaLix.EVSCore.Peripheral
{
    /// <summary>
    /// 外设控制器基类：Config 保存设置，Init/Uninit 只在状态改变时调用 DoInit/DoUninit
    /// </summary>
    public abstract class AbstractPeripheralController : IPeripheralController
    {
        public abstract IPeripheralModel Model { get; }

        public bool Initialized { get; protected set; }

        /// <summary>
        /// The object passed to Config; subclasses may put a default here in their constructor.
        /// </summary>
        public object SettingObject { get; protected set; }

        public object Setting
        {
            get { return SettingObject; }
            set { Config(value); }
        }

        public virtual void Config(object setting)
        {
            SettingObject = setting;
        }

        /// <summary>
        /// Does nothing when already initialized. An exception from DoInit is logged and counts
        /// as a failed init.
        /// </summary>
        public bool Init()
        {
            if (Initialized)
            {
                return true;
            }

            try
            {
                Initialized = DoInit();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"{Model?.Id} Init Error: {ex.Message}", ex);
                Initialized = false;
            }

            return Initialized;
        }

        public void Uninit()
        {
            if (!Initialized)
            {
                return;
            }

            try
            {
                DoUninit();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error($"{Model?.Id} Uninit Error: {ex.Message}", ex);
            }

            Initialized = false;
        }

        /// <summary>
        /// Uninit, then Init, so a Setting changed by Config takes effect.
        /// </summary>
        public virtual bool Connect()
        {
            Uninit();
            return Init();
        }

        public virtual bool DriverInstalled()
        {
            return true;
        }

        public abstract bool DoInit();

        public abstract bool DoUninit();
    }

    /// <summary>
    /// 创建并缓存外设的控制器，外设按 Id 保存在 Peripherals 中
    /// </summary>
    public abstract class AbstractPeripheralController<T> : AbstractPeripheralController, IPeripheralController<T> where T : class
    {
        protected Dictionary<string, T> Peripherals { get; } = new Dictionary<string, T>();

        protected abstract T CreatePeripheral(string id);

        /// <summary>
        /// Returns the peripheral kept under the id, or creates and keeps one. A created
        /// peripheral is kept under its own Id (an empty id may give a default one), so an
        /// existing peripheral with that Id wins.
        /// </summary>
        public virtual T GetPeripheral(string id)
        {
            lock (Peripherals)
            {
                if (id != null && Peripherals.TryGetValue(id, out T peripheral))
                {
                    return peripheral;
                }

                peripheral = CreatePeripheral(id);
                if (peripheral == null)
                {
                    return null;
                }

                string key = (peripheral as CPeripheral)?.Id ?? id ?? string.Empty;
                if (Peripherals.TryGetValue(key, out T existing))
                {
                    return existing;
                }

                Peripherals.Add(key, peripheral);
                return peripheral;
            }
        }
    }
}
