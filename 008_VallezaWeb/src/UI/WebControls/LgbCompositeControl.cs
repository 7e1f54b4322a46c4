/*
 * Base class for controls built from child controls. Children are created lazily through
 * EnsureChildControls, and subclasses add theirs by overriding LgbCreateChildControls, which runs
 * after the base CreateChildControls. Reading Controls, data binding, design-time rendering and
 * the designer's recreate request all go through EnsureChildControls, so the children exist before
 * they are read, bound or drawn.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;

namespace Valleza.Web.UI.WebControls
{
    /// <summary>
    /// <para>通过组合现有控件创建自定义控件扩展。</para>
    /// <para>
    /// 组合控件是现有控件的容器。通过继承 CompositeControl，自定义控件可以隐藏容器的实现，
    /// 同样也向用户隐藏各容器控件。
    /// </para>
    /// <para>ICompositeControlDesignerAccessor 方法操作，在开发控件时必须告诉设计器该类实现了该接口。</para>
    /// </summary>
    [Designer(typeof(CompositeControlDesigner))]
    public abstract class LgbCompositeControl : LgbWebControl, INamingContainer, ICompositeControlDesignerAccessor
    {
        /// <summary>
        /// 控件默认为Span元素构造
        /// </summary>
        public LgbCompositeControl() { }

        /// <summary>
        /// 允许子类重写创建Html元素。
        /// </summary>
        public LgbCompositeControl(HtmlTextWriterTag tag) : base(tag) { }

        /// <summary>
        /// 允许子类重写创建Html元素。
        /// </summary>
        public LgbCompositeControl(string tag) : base(tag) { }

        /// <summary>
        /// 绑定指定数据源上的控件
        /// </summary>
        public override void DataBind()
        {
            // The order matters: the DataBinding event fires first, then the children are built so
            // that DataBindChildren has controls to bind.
            OnDataBinding(System.EventArgs.Empty);
            EnsureChildControls();
            DataBindChildren();
        }

        /// <summary>
        /// 使得子控件类将随下一次调用 EnsureChildControls 创建。
        /// </summary>
        protected virtual void RecreateChildControls()
        {
            // Clearing the flag makes EnsureChildControls run CreateChildControls, and with it
            // LgbCreateChildControls, again.
            ChildControlsCreated = false;
            EnsureChildControls();
        }

        #region 重写方法

        /// <summary>
        /// 将一个 HtmlTextWriter 对象传递到继承该方法的类发送到的指定输出流
        /// </summary>
        /// <param name="writer">一个 HtmlTextWriter，表示要写入的输出流</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // In the designer the children are built before rendering so that they appear on the
            // design surface.
            if (DesignMode) EnsureChildControls();
            base.Render(writer);
        }

        /// <summary>
        /// 获取一个表示当前组件的子组件的 ControlCollection 对象。
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                // Any read of Controls builds the children first, including reads by the framework
                // itself.
                EnsureChildControls();
                return base.Controls;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 添加子控件的方法实现不同
        /// </summary>
        protected virtual void LgbCreateChildControls()
        {
        }

        /// <summary>
        /// 添加子控件的方法实现不同
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Subclass children are added after whatever the base creates.
            LgbCreateChildControls();
        }
        #endregion

        #region ICompositeControlDesignerAccessor 成员

        void ICompositeControlDesignerAccessor.RecreateChildControls()
        {
            // Forwards the designer's recreate request to the virtual method.
            RecreateChildControls();
        }
        #endregion
    }
}
