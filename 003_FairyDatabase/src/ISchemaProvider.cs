#region Using Directives

using System;

using Valleza;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>
	/// 数据库架构访问接口：表列表、表的栏位、进度和取消
	/// </summary>
	internal interface ISchemaProvider
	{
		/// <summary>执行进度改变事件</summary>
		event EventHandler<LgbProgressTickEventArgs> Tick;

		/// <summary>当表列表检索完成时触发</summary>
		event EventHandler GetTablesComplete;

		/// <summary>当表列检索完成时触发</summary>
		event EventHandler<GetColumnsEventArgs> GetColumnsComplete;

		/// <summary>获取是否正在工作</summary>
		bool IsBusy { get; }

		/// <summary>获取是否已经被取消</summary>
		bool Cancelled { get; }

		/// <summary>获取或设置表名</summary>
		string TableName { get; set; }

		/// <summary>查询所有数据库对象</summary>
		FairyTableCollection GetTables();

		/// <summary>获取表的所有栏位信息</summary>
		FairyColumnCollection GetColumns();

		/// <summary>取消当前请求</summary>
		void Cancel();
	}
}
