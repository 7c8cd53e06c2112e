using System;
using System.Collections.Generic;
using PackLibrary.DAL;

namespace TurboRoamingAnalyzer.Data
{
    /// <summary>
    /// One row of a device alias list: MAC, IP and display name.
    /// </summary>
    public class DeviceAlias
    {
        string _mac;
        string _ip;
        string _alias;
        string[] _displayAttribute;

        public DeviceAlias()
        {
        }

        public string GetDisplayAttribute(DISPLAY_FIELD field)
        {
            switch (field)
            {
                case DISPLAY_FIELD.MAC:
                    return this.MAC;
                case DISPLAY_FIELD.IP:
                    return this.IP;
                case DISPLAY_FIELD.ALIAS:
                    return this.Alias;
                default:
                    return String.Empty;
            }
        }

        public enum DISPLAY_FIELD
        {
            MAC,
            IP,
            ALIAS
        }

        /// <summary>
        /// Needs at least three fields (MAC, IP, alias) and returns false for fewer; extra fields
        /// are kept but unused.
        /// </summary>
        public bool ParseCsv(string[] rawData)
        {
            if (rawData.Length < 3)
                return false;

            _displayAttribute = rawData;
            // The MAC is upper-cased so lookups match whatever case the file uses.
            MAC = rawData[0].ToUpper();
            IP = rawData[1];
            Alias = rawData[2];

            return true;
        }

        public String MAC
        {
            get { return this._mac; }
            set { this._mac = value; }
        }

        public String IP
        {
            get { return this._ip; }
            set { this._ip = value; }
        }

        public String Alias
        {
            get { return this._alias; }
            set { this._alias = value; }
        }

        /// <summary>
        /// Preferred chart colour as an ARGB value; -1 leaves the choice to the chart.
        /// </summary>
        public int Color { get; set; } = -1;

        /// <summary>
        /// Devices behind this one (pinged for latency), keyed by their IP.
        /// </summary>
        public Dictionary<string, DeviceAlias> SubDeviceList { get; set; } = new Dictionary<string, DeviceAlias>();

        public bool EnablePing { get; set; } = true;

        /// <summary>
        /// Last ping reply or request text, shown in the ping tool's list.
        /// </summary>
        public string message { get; set; } = string.Empty;

    }  // end of DeviceAlias
}
