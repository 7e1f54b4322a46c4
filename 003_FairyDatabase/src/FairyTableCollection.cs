#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace Fairy.Database
{
    /// <summary>
    /// 表示一个数据表的集合
    /// </summary>
    public class FairyTableCollection : List<FairyTable>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FairyTableCollection()
            : base() { }
    }
}
