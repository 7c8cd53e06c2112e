/*
 * Loads the alias CSV into the SharedManager's alias list and writes it back. The constructor sets
 * the file path only when the manager has none yet, using the application folder, and LoadFile and
 * SaveFile both use that path. Top-level lines go straight into the manager. Lines that name a
 * parent are held until every line is read and are then attached to that parent's SubDeviceList.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TurboRoamingAnalyzer.Data;

#endregion

namespace TurboRoamingAnalyzer.Tasks.DeviceTask
{
    /// <summary>
    /// The alias file of devices and APs, one "MAC,IP,Alias[,Color[,EnablePing[,Parent MAC]]]" a
    /// line; a line with a parent MAC is a device behind that one. Lines starting with '#' are
    /// comments.
    /// </summary>
    internal class DeviceAPAliasList
    {
        private const string ALIAS_FILE_NAME = "DeviceAPAlias.csv";
        private const string ALIAS_FILE_HEADER = "# MAC,IP,Alias,Color,EnablePing,Parent MAC";
        private SharedManager _manager;

        public DeviceAPAliasList()
        {
            _manager = SharedManager.Instance;
            if (_manager.MappingFilePath == null)
                _manager.MappingFilePath = Path.Combine(Application.StartupPath, ALIAS_FILE_NAME);
        }

        /// <summary>
        /// Fills the manager's alias list; a missing file leaves it empty.
        /// </summary>
        public void LoadFile()
        {
            if (!File.Exists(_manager.MappingFilePath))
                return;

            // Children are set aside so that a parent listed later in the file can still get them.
            List<Tuple<string, DeviceAlias>> subDevices = new List<Tuple<string, DeviceAlias>>();
            foreach (string line in File.ReadAllLines(_manager.MappingFilePath))
            {
                if (line.Trim() == string.Empty || line.StartsWith("#"))
                    continue;
                string[] fields = line.Split(',').Select(x => x.Trim()).ToArray();
                DeviceAlias alias = new DeviceAlias();
                if (!alias.ParseCsv(fields))
                    continue;
                // A colour or ping flag that does not parse leaves the default, -1 or true.
                if (fields.Length > 3 && int.TryParse(fields[3], out int color))
                    alias.Color = color;
                if (fields.Length > 4 && bool.TryParse(fields[4], out bool enablePing))
                    alias.EnablePing = enablePing;
                if (fields.Length > 5 && fields[5] != string.Empty)
                    subDevices.Add(Tuple.Create(fields[5], alias));
                else
                    _manager.SetDeviceAlias(alias);
            }
            foreach (Tuple<string, DeviceAlias> sub in subDevices)
            {
                // Upper-casing lets a lower-case parent MAC still match; a child whose parent
                // matches no loaded alias is dropped.
                DeviceAlias parent = _manager.GetDeviceAlias(sub.Item1.ToUpper());
                // Children are keyed by IP, so two children with the same IP under one parent keep
                // only the last one read.
                if (parent != null)
                    parent.SubDeviceList[sub.Item2.IP] = sub.Item2;
            }
        }

        /// <summary>
        /// Writes the list back with the colours chosen in the chart.
        /// </summary>
        public void SaveFile()
        {
            List<string> lines = new List<string>() { ALIAS_FILE_HEADER };
            foreach (DeviceAlias alias in _manager.DeviceAliasList.Values)
            {
                // Top-level rows have five fields and no parent column, so LoadFile reads them
                // back as top-level.
                lines.Add(string.Join(",", alias.MAC, alias.IP, alias.Alias, alias.Color, alias.EnablePing));
                foreach (DeviceAlias sub in alias.SubDeviceList.Values)
                {
                    // Each child row names its parent's MAC; only one level is written, since the
                    // children's own SubDeviceList is not walked.
                    lines.Add(string.Join(",", sub.MAC, sub.IP, sub.Alias, sub.Color, sub.EnablePing, alias.MAC));
                }
            }
            File.WriteAllLines(_manager.MappingFilePath, lines);
        }
    }
}
