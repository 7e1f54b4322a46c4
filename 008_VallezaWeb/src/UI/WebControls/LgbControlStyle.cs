using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// Style server control derived class. Overrides the Drawing.Font property
    /// so it can be displayed with Common Support for Control Designers.
    /// </summary>
    public class LgbControlStyle : Style
    {
        /// <summary>
        /// Default parameterless constructor.
        /// </summary>
        public LgbControlStyle()
            : base(null)
        {
            // Red is set explicitly because DefaultValue only guides designer serialization and
            // reset. It does not set the value.
            this.ForeColor = Color.Red;
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="stateBag">A StateBag.</param>
        public LgbControlStyle(StateBag stateBag)
            : base(stateBag)
        {
            // The same red default applies when the style is backed by a caller's StateBag.
            this.ForeColor = Color.Red;
        }

        /// <summary>
        /// Change the ForeColor property.
        /// </summary>
        [DefaultValue(typeof(Color), "red")]
        public new Color ForeColor
        {
            // The property is redeclared only so that DefaultValue can say red. It forwards to
            // base.ForeColor.
            set
            {
                base.ForeColor = value;
            }

            get
            {
                return base.ForeColor;
            }
        }
    }
}
