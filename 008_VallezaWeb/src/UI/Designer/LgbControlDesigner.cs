using System.Web.UI.Design;

namespace Valleza.Web.UI.Designer
{
    /// <summary>
    /// Valleza Web 控件设计器基类
    /// </summary>
    public class LgbControlDesigner : ControlDesigner
    {
    }
}
