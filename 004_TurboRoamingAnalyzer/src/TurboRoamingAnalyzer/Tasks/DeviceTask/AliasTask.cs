#region

using System.Collections.Generic;
using System.Linq;
using TurboRoamingAnalyzer.Data;
using TurboRoamingAnalyzer.View;
using TurboRoamingAnalyzer.View.WinForm.WinChart;

#endregion

namespace TurboRoamingAnalyzer.Tasks.DeviceTask
{
    /// <summary>
    /// Looks devices up in the alias list by MAC or IP.
    /// </summary>
    internal class AliasTask
    {
        private SharedManager _manager;
        private DeviceAPAliasList _deviceAPAliasList = null;

        /// <summary>
        /// Reads the alias file into the manager's alias list.
        /// </summary>
        public AliasTask()
        {
            _manager = SharedManager.Instance;
            _deviceAPAliasList = new DeviceAPAliasList();
            _deviceAPAliasList.LoadFile();
        }

        public DeviceAPAliasList DeviceAPAliasList
        {
            get { return _deviceAPAliasList; }
        }

        /// <summary>
        /// identify is a MAC in any case, or an IP; null when no alias has it.
        /// </summary>
        public DeviceAlias GetDeviceAlias(string identify)
        {
            if (identify == null)
                return null;
            DeviceAlias alias = _manager.GetDeviceAlias(identify.ToUpper());
            if (alias == null)
                alias = _manager.DeviceAliasList.Values.FirstOrDefault(x => x.IP == identify);
            return alias;
        }

        /// <summary>
        /// The devices and the devices behind them, for the ping tool.
        /// </summary>
        public SortableBindingList<DeviceAlias> GetSortablePingList()
        {
            List<DeviceAlias> list = new List<DeviceAlias>();
            foreach (DeviceAlias alias in _manager.DeviceAliasList.Values)
            {
                list.Add(alias);
                list.AddRange(alias.SubDeviceList.Values);
            }
            return new SortableBindingList<DeviceAlias>(list);
        }
    }
}
