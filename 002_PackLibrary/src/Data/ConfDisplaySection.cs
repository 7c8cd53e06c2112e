/*
 * Defines the configuration section that ConfDisplayManager reads. Its child elements go straight
 * into a collection keyed by mapKey, and each carries a required mapKey and show flag plus
 * optional displayName and validMode attributes. The configuration system calls CreateNewElement
 * for every child it parses and GetElementKey to identify it.
 */
using System;
using System.Configuration;

namespace PackLibrary.Data
{
    /// <summary>
    /// 自定义的检索配置参数数组结构,在config文件中,只有显示数组是按节加载,数据数组是平铺的
    /// </summary>
    public class ConfDisplaySection : ConfigurationSection
    {
        /// <summary>
        /// The empty property name together with IsDefaultCollection makes the collection's
        /// elements direct children of the section tag, with no wrapping collection element.
        /// </summary>
        [ConfigurationProperty("", IsRequired = true, IsDefaultCollection = true)]
        public ConfDisplayInstanceCollection Instance
        {
            get
            {
                return (ConfDisplayInstanceCollection)this[""];
            }
            set
            {
                this[""] = value;
            }
        }
    }


    /// <summary>
    /// 集合类型
    /// </summary>
    public class ConfDisplayInstanceCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ConfDisplayInstanceElemet();
        }

        /// <summary>
        /// MapKey is the identity the collection uses for its elements, matching the IsKey flag on
        /// that attribute.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConfDisplayInstanceElemet)element).MapKey;
        }
    }

    /// <summary>
    /// 集合中的元素
    /// </summary>
    public class ConfDisplayInstanceElemet : ConfigurationElement
    {
        [ConfigurationProperty("mapKey", IsKey = true, IsRequired = true)]
        public string MapKey
        {
            get
            {
                return (String)this["mapKey"];
            }
            set
            {
                this["mapKey"] = value;
            }
        }

        /// <summary>
        /// The value is read as a string. ConfDisplayManager keeps only entries whose value,
        /// upper-cased, is exactly Y.
        /// </summary>
        [ConfigurationProperty("show", IsRequired = true)]
        public string Show
        {
            get
            {
                return (String)this["show"];
            }
            set
            {
                this["show"] = value;
            }
        }

        [ConfigurationProperty("displayName", IsRequired = false)]
        public string Display
        {
            get
            {
                return (String)this["displayName"];
            }
            set
            {
                this["displayName"] = value;
            }
        }

        [ConfigurationProperty("validMode",IsRequired = false)]
        public string ValidMode
        {
            get
            {
                return (String)this["validMode"];
            }
            set
            {
                this["validMode"] = value;
            }
        }
    }
}
