using System;

namespace Valleza.CodeDOM
{
    /// <summary>
    /// 数据库表公开类型。
    /// </summary>
    [Serializable]
    public enum TypeAttributes : int
    {
        /// <summary>
        /// 公开。
        /// </summary>
        Public = 0,
        /// <summary>
        /// 私有。
        /// </summary>
        Private = 1,
        /// <summary>
        /// 保护。
        /// </summary>
        Protected = 2,
        /// <summary>
        /// 内部。
        /// </summary>
        Internal = 3
    }

    /// <summary>
    /// 声明类型枚举值。
    /// </summary>
    [Serializable]
    public enum DeclareType : int
    {
        /// <summary>
        /// 接口。
        /// </summary>
        Interface = 0,
        /// <summary>
        /// 数据库表枚举类型声明。
        /// </summary>
        Enum = 1,
        /// <summary>
        /// 应用层结构类型声明。
        /// </summary>
        Struct = 2,
        /// <summary>
        /// 应用层类型声明，对应数据库表或视图。
        /// </summary>
        Class = 3
    }

    /// <summary>
    /// 数据库表提供者接口。
    /// </summary>
    public interface ITableProvider
    {
        /// <summary>
        /// 数据库表类型。
        /// </summary>
        DatabaseTableType TableType { get; set; }

        /// <summary>
        /// 数据库表名称。
        /// </summary>
        string TableName { get; set; }

        /// <summary>
        /// 获取数据库表的表头字段信息列表。
        /// </summary>
        /// <returns>数据库表头列信息列表。</returns>
        System.Collections.Generic.List<CodeFieldPropertyInfo> GetFieldInfos();
    }
}
