/*
 * Holds one column's schema as plain strings: its name, owning table, nullability, data type,
 * constraint type and maximum length. The table name comes from the constructor, and
 * SchemaProvider.GetColumns sets the other fields from each query row. Nothing is parsed or
 * checked, so the length stays text and is empty when the row's value is DBNull.
 */
#region Using Directives


using Valleza.CodeDOM;

#endregion Using Directives

namespace Fairy.Database
{
	/// <summary>封装数据库表的列信息</summary>
	public class FairyColumn
	{
		#region Fileds

		private string columnName;
		private string tableName;
		private string is_Nullable;
		private string data_Type;
		/// <summary>
		/// FairyTable compares this case-insensitively with PRIMARY KEY to set HasPrimaryKey; the
		/// Oracle query always returns it empty.
		/// </summary>
		private string constraint_Type;
		private string character_Maximum_Length;

		#endregion Fileds

		#region Constructor

		/// <summary>构造 Fairy.Database.FairyColumn 类的一个新实例</summary>
		public FairyColumn( string tableName )
		{
			this.tableName = tableName;
		}

		#endregion Constructor

		#region Properties

		/// <summary>获取或设置列名</summary>
		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value; }
		}

		/// <summary>获取或设置表名</summary>
		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>获取或设置列是否允许为空</summary>
		public string Is_Nullable
		{
			get { return is_Nullable; }
			set { is_Nullable = value; }
		}

		/// <summary> 获取或设置列的类型</summary>
		public string Data_Type
		{
			get { return data_Type; }
			set { data_Type = value; }
		}

		/// <summary>获取或设置列的约束名</summary>
		public string Constraint_Type
		{
			get { return constraint_Type; }
			set { constraint_Type = value; }
		}

		/// <summary>获取或设置列的长度</summary>
		public string Character_Maximum_Length
		{
			get { return character_Maximum_Length; }
			set { character_Maximum_Length = value; }
		}

		#endregion Properties
	}
}
