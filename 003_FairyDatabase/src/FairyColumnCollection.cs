#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>
	/// 表示一个数据表中栏位属性的集合
	/// </summary>
	public class FairyColumnCollection : List<FairyColumn>
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public FairyColumnCollection() : base() { }
	}
}
