/*
 * Carries the description of one database column (its table, name, length, type name, nullability,
 * constraint name and caption text). The code generators read it to emit properties, data-access
 * methods and form cells. It is marked serializable.
 */
using System;

namespace Valleza.CodeDOM
{
	/// <summary>
	/// CodeFieldPropertyInfo 的摘要说明。
	/// </summary>
	[Serializable]
	public class CodeFieldPropertyInfo
	{
		/// <summary>
		/// 所在表名称。
		/// </summary>
		public string TableName
		{
			get{return m_TableName;}
			set{m_TableName = value;}
		}

		/// <summary>
		/// 列名。
		/// </summary>
		public string ColumnName
		{
			get{return m_ColumnName;}
			set{m_ColumnName= value;}
		}

		/// <summary>
		/// 长度。
		/// </summary>
		public int Length
		{
			get{return m_Length;}
			set{m_Length = value;}
		}

		/// <summary>
		/// 数据库类型。
		/// </summary>
		public string TypeName
		{
			get{return m_TypeName;}
			set{m_TypeName = value;}
		}

		/// <summary>
		/// 是否为空。
		/// </summary>
		public bool IsNullable
		{
			get{return m_IsNullable;}
			set{m_IsNullable = value;}
		}

		/// <summary>
		/// 约束名称。
		/// </summary>
		public string ConstraintName
		{
			get{return m_ConstraintName;}
			set{m_ConstraintName = value;}
		}

        /// <summary>
        /// 描述。
        /// </summary>
        public string Properties
        {
            get { return m_Properties; }
            set { m_Properties = value; }
        }

		/// <summary>
		/// Strings start empty rather than null, so the generators can read Length or compare them
		/// without a null check. A field counts as unconstrained while ConstraintName stays empty.
		/// </summary>
		private string m_TableName		= String.Empty;
		private string m_ColumnName		= String.Empty;
		private int		m_Length		= 0;
		private string m_TypeName		= String.Empty;
		/// <summary>
		/// Nullable defaults to true until a caller sets it otherwise.
		/// </summary>
		private bool	m_IsNullable	= true;
		private string m_ConstraintName = String.Empty;
        private string m_Properties = String.Empty;

		public CodeFieldPropertyInfo()
		{
			
		}
	}
}
