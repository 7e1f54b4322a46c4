using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// UITypeEditor derived class to build XmlFileUrl values,
    /// that is, relative path and file names that end in .xml
    /// </summary>
    public static class LgbXmlFileEditor
    {
        /// <summary>
        /// A static method to display the file picker dialog with the appropriate file filter
        /// and initial setting.
        /// </summary>
        /// <param name="component">An component found in the page</param>
        /// <param name="owner">A control to be used as the parent of the pciker dialog</param>
        /// <param name="initialUrl">the initial URL to display</param>
        /// <returns></returns>
        public static string BuildUrl(IComponent component, Control owner, string initialUrl)
        {
            // Filter entries come in pairs of display text and pattern. XML files come first, so
            // that filter is the one shown first.
            return System.Web.UI.Design.UrlBuilder.BuildUrl(component, owner, initialUrl, "Select XML File", "XML Files (*.xml)|*.xml|All Files (*.*)|*.*|");
        }
    }

}
