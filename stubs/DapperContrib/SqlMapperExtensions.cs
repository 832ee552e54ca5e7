// Stand-in for Dapper.Contrib (not served): only the [Table] attribute and GetAll<T>, on top of Dapper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName) { Name = tableName; }
        public string Name { get; set; }
    }

    public static class SqlMapperExtensions
    {
        // Like Dapper.Contrib: the [Table] name, else the type name plus "s".
        public static IEnumerable<T> GetAll<T>(this IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            var table = typeof(T).GetCustomAttribute<TableAttribute>()?.Name ?? typeof(T).Name + "s";
            return connection.Query<T>("select * from " + table, null, transaction, true, commandTimeout).ToList();
        }
    }
}
