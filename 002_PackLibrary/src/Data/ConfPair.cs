/*
 * Holds one configuration entry as section, item and value strings, plus a MapProperty that
 * neither output method reads, and renders it as a "?"-joined line or one Entry XML element; both
 * return empty unless section and item are non-empty.
 */
using System;


namespace PackLibrary.Data {
	public class ConfPair {
        private String _section;
        private String _item;
        private String _value;
        private String _mapProperty;


        #region 属性定义

        public String Section {
            get { return _section; }
            set { _section = value; }
        }
        public String Item {
            get { return _item; }
            set { _item = value; }
        }
        public String Value {
            get { return _value; }
            set { _value = value; }
        }
        public String MapProperty {
        	get { return _mapProperty; }
        	set { _mapProperty = value; }
        }
        #endregion

        /// <summary>
        /// 获取当前obj的，obj的字符串值，以节?，选项?，内?的形?
        /// </summary>
        public String createPairString() {
            String pairString = String.Empty;
            
            // Example: "db", "port", "5432" gives "db?port?5432"; a null value gives "db?port?".
            if(!String.IsNullOrEmpty(_section) && !String.IsNullOrEmpty(_item)){
                pairString = _section + "?" + _item + "?" + _value;
            }
            return pairString;
        }

        #region
        /// <summary>
        /// 获取obj的字符串值，以Xml的格式              <Entry Section="1" Item="2" Value="3" />
        /// </summary>
        public String createXmlString() {
            String xmlString = String.Empty;
            // Reset on every call, so the field's initial value never reaches the output.
            _xmlTemplate = "<Entry Section=\"1\" Item=\"2\" Value=\"3\" />";
            if (!String.IsNullOrEmpty(_section) && !String.IsNullOrEmpty(_item)) {
                // Quoted digits become format slots filled in attribute order, e.g. "a", "b", "c"
                // gives Section="a" Item="b" Value="c".
                xmlString = _xmlTemplate.Replace("\"1\"", "\"{0}\"");
                xmlString = xmlString.Replace("\"2\"", "\"{1}\"");
                xmlString = xmlString.Replace("\"3\"", "\"{2}\"");
                xmlString = String.Format(xmlString, _section, _item, _value);
            }
            return xmlString;
        }
        private String _xmlTemplate = String.Empty;
        #endregion
    }
}
