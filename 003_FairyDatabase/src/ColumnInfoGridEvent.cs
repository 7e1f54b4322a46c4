#region Using Directives

using System;
using System.Windows.Forms;

#endregion Using Directives

namespace Fairy.Database
{
    public partial class ColumnInfoGrid
    {
        #region CollapsedEvent

        /// <summary>收缩子表控件时触发的事件</summary>
        public event EventHandler Collapsed;

        #endregion CollapsedEvent
    }
}
