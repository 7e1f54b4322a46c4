/*
 * Covers the URL path rules and the two design-time editors. Each editor's EditValue is given a
 * PropertyBrowser that acts as the context, the service provider and the editor service, so the
 * dialog is never really shown: ShowDialog runs the test's callback on it and answers OK.
 */
namespace Valleza.Tests
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Valleza.Web;
    using Valleza.Web.UI.Designer;
    using Valleza.Web.UI.WebControls;
    using Valleza.Web.Util;
    using Xunit;

    public class WebTests
    {
        /// <summary>
        /// The property browser's part: hands the editor a service whose dialog is closed with OK.
        /// </summary>
        private sealed class PropertyBrowser : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
        {
            /// <summary>
            /// Must be set before the editor opens its dialog. It runs before OK is returned, so it
            /// can check the dialog's fields or change them.
            /// </summary>
            public Action<Form> OnShow;
            public object Instance { get; set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            /// <summary>
            /// Only the editor service is provided; any other service request gets null.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public DialogResult ShowDialog(Form dialog) { OnShow(dialog); return DialogResult.OK; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
        }

        [Fact]
        public void UrlPathRules()
        {
            Assert.True(LgbUrlPath.IsAbsolutePhysicalPath("//server/share"));
            // A UNC path starting with "//" counts as absolute, but a lone backslash does not.
            Assert.False(LgbUrlPath.IsAbsolutePhysicalPath("\\"));
            Assert.True(LgbUrlPath.IsRelativePhysicalPath("../x"));
            Assert.False(LgbUrlPath.IsRelativePhysicalPath("x/y"));
            Assert.True(LgbUrlPath.IsAppRelativePath("~" + System.IO.Path.AltDirectorySeparatorChar + "a.aspx"));
            // An application-relative path needs something after "~", as in "~/a.aspx"; "~" on its
            // own is rejected.
            Assert.False(LgbUrlPath.IsAppRelativePath("~"));
            Assert.True(LgbUrlPath.IsRooted("/a"));
            Assert.False(LgbUrlPath.IsRooted("a"));
        }

        [Fact]
        public void TextBoxEditorGivesBackTheFormsValidator()
        {
            LgbTextBox textBox = new LgbTextBox();
            textBox.Validator = new LgbValidator { ValidateType = LgbTextboxValidateType.Int, MaxLength = 5, MinValue = -5, IsNullable = false, NullMessage = "required" };
            PropertyBrowser browser = new PropertyBrowser { Instance = textBox, OnShow = form => Assert.IsType<LgbTextBoxEditorForm>(form) };
            // The validator that comes back from the OK'd dialog keeps every setting of the one
            // that was passed in.
            LgbValidator result = (LgbValidator)new LgbTextBoxEditor().EditValue(browser, browser, textBox.Validator);
            Assert.Equal(LgbTextboxValidateType.Int, result.ValidateType);
            Assert.Equal(5, result.MaxLength);
            Assert.Equal("required", result.NullMessage);
            Assert.Equal(-5, result.MinValue);
            // Behind the licence check the box's children hold a custom validator, which raises
            // ServerValidate.
            textBox.GetType().GetMethod("LgbCreateChildControls", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(textBox, null);
            // The lambda is declared as null first so that its own body can call it recursively.
            Func<System.Web.UI.Control, bool> holdsCustomValidator = null;
            holdsCustomValidator = control => control is System.Web.UI.WebControls.CustomValidator || control.Controls.Cast<System.Web.UI.Control>().Any(holdsCustomValidator);
            Assert.True(holdsCustomValidator(textBox));
        }

        [Fact]
        public void MenusEditorWritesTheFormsFileAndXPathBack()
        {
            LgbMenus menus = new LgbMenus();
            menus.DataFile.MenusXmlFile = "~/old.xml";
            PropertyBrowser browser = new PropertyBrowser
            {
                Instance = menus,
                OnShow = form =>
                {
                    LgbMenusEditorForm editor = (LgbMenusEditorForm)form;
                    // The dialog opens showing the DataFile's current file; the callback then
                    // changes the file and the XPath.
                    Assert.Equal("~/old.xml", editor.MenusXmlFile);
                    editor.MenusXmlFile = "~/menus.xml";
                    editor.XPathExpression = "/Menus";
                }
            };
            object result = new LgbMenusEditor().EditValue(browser, browser, menus.DataFile);
            // The editor returns the same DataFile object, changed in place. Its ToString joins
            // the file and the XPath with a comma.
            Assert.Same(menus.DataFile, result);
            Assert.Equal("~/menus.xml,/Menus", menus.DataFile.ToString());
        }
    }
}
