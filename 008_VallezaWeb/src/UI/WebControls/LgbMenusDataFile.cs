/*
 * Holds a menu XML file name and an XPath expression as one expandable property in the designer.
 * NotifyParentProperty on both members marks the owning control as changed when either one is
 * edited. ToString joins the two values into a single display string.
 */
using System;
using System.ComponentModel;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// 菜单配置文件类
    /// </summary>
    [Serializable, DefaultProperty("MenusXmlFile"), TypeConverter(typeof(ExpandableObjectConverter))]
    public class LgbMenusDataFile
    {
        string m_MenusXmlFile = string.Empty;
        /// <summary>
        /// 菜单配置文件名
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), Editor(typeof(System.Web.UI.Design.XmlDataFileEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("菜单配置文件名。")]
        public string MenusXmlFile
        {
            get
            {
                return m_MenusXmlFile;
            }
            set
            {
                m_MenusXmlFile = value;
            }
        }

        string m_XPathExpression = string.Empty;
        /// <summary>
        /// XPath表达式
        /// </summary>
        [DefaultValue(""), NotifyParentProperty(true), Description("菜单配置文件中默认根节点。")]
        public string XPathExpression
        {
            get
            {
                return m_XPathExpression;
            }
            set
            {
                m_XPathExpression = value;
            }
        }

        /// <summary>
        /// 序列化此属性值
        /// </summary>
        /// <returns>a string indicate the value of this property.</returns>
        public override string ToString()
        {
            // When either value is empty, the two are joined with no separator. For example,
            // "menus.xml" with an empty XPath gives "menus.xml", and both empty gives an empty
            // string. Only when both are set does the result carry a comma, as in
            // "menus.xml,/Menus".
            if (string.IsNullOrEmpty(m_MenusXmlFile) || string.IsNullOrEmpty(m_XPathExpression))
                return m_MenusXmlFile + m_XPathExpression;
            return string.Join(",", new string[] { MenusXmlFile, XPathExpression });
        }
    }
}
