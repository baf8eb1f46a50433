namespace MOB.Common.DB.Tables
{
    /// <summary>
    /// 数据库中表通用接口
    /// 
    /// 为每个表添加数字编号 + 自动生成
    /// 确保在插入表中数据以后，可以获取到表中刚插入数据的ID
    /// 
    /// 在SQLite sqlite-net 函数中：
    /// 如果有[ManyToOne]的属性，在插入数据的时候会自动添加ReferenceCascading，这个时候数据写入必须要有id
    /// 所以数据表必须要有IDbTable接口的实现，数据入库中返回ID是必要条件
    /// </summary>
    public interface IDbTable
    {
        /// <summary>
        /// 自动生成：自动生成： 1，2，3，。。。。。
        /// </summary>
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        int? Id { get; set; }
    }
}
