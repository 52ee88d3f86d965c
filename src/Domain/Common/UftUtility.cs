/*
 * Reflection helpers that reshape row objects for views. ListGroupbyUftTree nests rows into
 * UftTreeModel groups by three property names and then a leaf property. SdkModel2ViewModel copies
 * matching properties between two types. GroupbyUftTree recurses one field per level, so leaves
 * sit four levels down, or five with the optional root.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelneDor.Domain.Model;

namespace WelneDor.Domain.Common
{
    public class UftUtility
    {
        /// <summary>
        /// 按字段逐级分组生成树，最后一个字段每行一个叶子节点
        /// </summary>
        /// <param name="list">数据行</param>
        /// <param name="hasRoot">是否在第一级之上加一个根节点</param>
        public static ObservableCollection<UftTreeModel> ListGroupbyUftTree<T>(List<T> list, string field1, string field2, string field3, string leafField, bool hasRoot)
        {
            var nodes = GroupbyUftTree(list, new[] { field1, field2, field3, leafField }, 0);
            if (!hasRoot)
            {
                return nodes;
            }
            var root = new UftTreeModel() { Field = "root", Value = "root", Children = nodes };
            return new ObservableCollection<UftTreeModel>() { root };
        }

        //按第level个字段分组
        private static ObservableCollection<UftTreeModel> GroupbyUftTree<T>(IEnumerable<T> rows, string[] fields, int level)
        {
            // Each field name must be a public property of T, because GetProperty returns null
            // otherwise and the GetValue call below then throws.
            var property = typeof(T).GetProperty(fields[level]);
            var nodes = new ObservableCollection<UftTreeModel>();
            // The last level does no grouping: each row becomes one leaf, so duplicate leaf values
            // stay as separate nodes.
            if (level == fields.Length - 1)
            {
                foreach (T row in rows)
                {
                    nodes.Add(new UftTreeModel() { Field = fields[level], Value = Convert.ToString(property.GetValue(row, null)) });
                }
                return nodes;
            }
            // Values are compared as strings, and GroupBy keeps first-appearance order. For
            // example, rows A/x, B/y, A/z give group A with x and z, then group B with y.
            foreach (var group in rows.GroupBy(o => Convert.ToString(property.GetValue(o, null))))
            {
                nodes.Add(new UftTreeModel() { Field = fields[level], Value = group.Key, Children = GroupbyUftTree(group, fields, level + 1) });
            }
            return nodes;
        }

        /// <summary>
        /// 复制同名同类型的属性到新的视图模型
        /// </summary>
        public static TTo SdkModel2ViewModel<TFrom, TTo>(TFrom from) where TTo : new()
        {
            var to = new TTo();
            foreach (var source in typeof(TFrom).GetProperties().Where(o => o.CanRead))
            {
                var target = typeof(TTo).GetProperty(source.Name);
                // A value is copied only when the target has the same name, is writable and has
                // exactly the same type. An int source with a long target is skipped, and that
                // target keeps its default.
                if (target != null && target.CanWrite && target.PropertyType == source.PropertyType)
                {
                    target.SetValue(to, source.GetValue(from, null), null);
                }
            }
            return to;
        }
    }
}
