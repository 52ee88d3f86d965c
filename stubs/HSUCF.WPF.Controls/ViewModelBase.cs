// 替身：恒生客户端框架 HSUCF.WPF.Core.ViewModelBase（厂商框架不可得），只含本插件调用的成员
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace HSUCF.WPF.Core
{
    /// <summary>
    /// 视图模型基类：按属性名保存属性值，赋值时通知界面
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 取属性值，未赋值时为默认值
        /// </summary>
        protected T GetValue<T>(Expression<Func<T>> property)
        {
            object value;
            lock (values)
            {
                if (values.TryGetValue(GetName(property), out value))
                {
                    return (T)value;
                }
            }
            return default(T);
        }

        /// <summary>
        /// 设属性值并通知界面
        /// </summary>
        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            var name = GetName(property);
            lock (values)
            {
                values[name] = value;
            }
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private static string GetName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
