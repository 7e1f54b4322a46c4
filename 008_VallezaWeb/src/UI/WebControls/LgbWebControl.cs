using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valleza.Web.Properties;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// Base class for controls with start day and command initialization.
    /// </summary>
    public abstract class LgbWebControl : WebControl
    {
        /// <summary>
        /// Protected state maintained across posts.
        /// </summary>
        private LicenseDice licenseDiceResult;

        /// <summary>
        /// Read from this assembly's version and inserted into the demo warning text.
        /// </summary>
        private string versionString = typeof(LgbWebControl).Assembly.GetName().Version.ToString();

        /// <summary>
        /// Default parameterless constructor
        /// </summary>
        public LgbWebControl() : base()
        {
        }

        /// <summary>
        /// Constructor that takes an HtmlTextWriterTag parameter.
        /// </summary>
        /// <param name="tag">Tag to render on.</param>
        public LgbWebControl(HtmlTextWriterTag tag) : base(tag)
        {
        }

        /// <summary>
        /// Constructor that takes a string parameter.
        /// </summary>
        /// <param name="tag">Tag to render</param>
        public LgbWebControl(string tag) : base(tag)
        {
        }

        /// <summary>
        /// Test if control is licensed, displaying warning if not.
        /// </summary>
        /// <returns>True if licensed.</returns>
        private bool DisplayDemoWarning()
        {
            // At design time the warning is never shown and no license state is cached.
            if (DesignMode)
            {
                return false;
            }
            // The license is checked once per control instance and the result reused, so
            // OnPreRender and RenderContents agree.
            if (licenseDiceResult == LicenseDice.NotThrown)
            {
                this.licenseDiceResult = this.IsLicensed() ? LicenseDice.Licensed : LicenseDice.NotLicensed;
                // True means unlicensed, that is, the warning is to be shown.
                return licenseDiceResult == LicenseDice.NotLicensed;
            }
            else
            {
                return licenseDiceResult == LicenseDice.NotLicensed;
            }
        }

        /// <summary>
        /// Is the control licensed?
        /// </summary>
        /// <returns>True if licensed</returns>
        public virtual bool IsLicensed()
        {
            // The runtime type is checked, so each derived control needs its own license.
            return LicenseManager.IsLicensed(this.GetType());
        }

        /// <summary>
        /// Does client support JavaScript.
        /// </summary>
        /// <returns>True if supported</returns>
        protected virtual bool ClientSupportsJavaScript()
        {
            // Only light up Javascript if page can support it.
            bool result = false;
            // In design mode, or with no page or request, JavaScript is treated as unsupported.
            if ((!DesignMode) && (null != Page) && (null != Page.Request))
            {
                HttpBrowserCapabilities browserCaps = Page.Request.Browser;
                // Requires ECMAScript 1.2 or later and an MSDOM major version of at least 4.
                result = (0 <= browserCaps.EcmaScriptVersion.CompareTo(new Version(1, 2))) &&
                    (!(browserCaps.MSDomVersion.Major < 4));
            }
            return result;
        }

        /// <summary>
        /// Write the demo warning string to the writer.
        /// </summary>
        /// <param name="writer">Writer (typically from RenderContents)</param>
        protected void RenderDemoWarning(HtmlTextWriter writer)
        {
            // Resources.WarningString takes the assembly version as its first format argument.
            writer.Write(string.Format(Resources.WarningString, versionString));
        }

        /// <summary>
        /// Pre-rendering call to override for derived classes. OnPreRender is called if
        /// license check succeeds.  Derived classes should override this method instead
        /// of OnPreRender.
        /// </summary>
        protected virtual void LgbPreRender()
        {
        }

        /// <summary>
        /// Event override for OnPreRender. Calls the demo warning check and then
        /// the new OnPreRnder method. Derived classes should normally override this
        /// method in place of OnPreRender.
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnPreRender(EventArgs e)
        {
            // base.OnPreRender always runs, so PreRender handlers fire even when unlicensed. Only
            // LgbPreRender is skipped.
            base.OnPreRender(e);
            if (!DisplayDemoWarning())
            {
                LgbPreRender();
            }
        }

        /// <summary>
        /// Contents rendering call to override for derived classes. RenderContents is called only if
        /// license check succeeds or license checks fail and a warning is displayed. Derived classes
        /// should override this method instead of RenderContents.
        /// </summary>
        /// <param name="writer"></param>
        protected virtual void LgbRenderContents(HtmlTextWriter writer)
        {
            // By default this renders WebControl's normal contents.
            base.RenderContents(writer);
        }

        /// <summary>
        /// Render the control. Either generate the standard output or display the license
        /// warning. Calls LgbRenderContents for new control functionality.
        /// </summary>
        /// <param name="writer"></param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // An unlicensed control renders only the warning and never its own contents.
            if (this.DisplayDemoWarning())
            {
                this.RenderDemoWarning(writer);
                return;
            }
            LgbRenderContents(writer);
        }

        /// <summary>
        /// Private internal enumeration to track state of license checking on each post.
        /// </summary>
        private enum LicenseDice
        {
            /// <summary>
            /// NotThrown is zero so that a new instance starts out unchecked.
            /// </summary>
            NotThrown = 0,
            Licensed = 1,
            NotLicensed = 2
        }
    }
}
