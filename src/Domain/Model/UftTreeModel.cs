/*
 * Bindable tree node whose values are stored through ViewModelBase's GetValue and SetValue, keyed
 * by property expressions. The constructor gives each new node an empty Children collection, so
 * the checkbox cascade can iterate it right away. Setting IsChecked pushes the same value down
 * recursively to all descendants, but the setter never changes the parent.
 */
using System.Collections.ObjectModel;
using HSUCF.WPF.Core;

namespace WelneDor.Domain.Model
{
    /// <summary>
    /// 树节点：分组字段、字段值、子节点和勾选状态
    /// </summary>
    public class UftTreeModel : ViewModelBase
    {
        public UftTreeModel()
        {
            Children = new ObservableCollection<UftTreeModel>();
        }

        /// <summary>
        /// 节点代表的属性名
        /// </summary>
        public string Field
        {
            get { return GetValue(() => Field); }
            set { SetValue(() => Field, value); }
        }

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value
        {
            get { return GetValue(() => Value); }
            set { SetValue(() => Value, value); }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<UftTreeModel> Children
        {
            get { return GetValue(() => Children); }
            set { SetValue(() => Children, value); }
        }

        /// <summary>
        /// 是否勾选，勾选或取消时子节点随之勾选或取消
        /// </summary>
        public bool IsChecked
        {
            get { return GetValue(() => IsChecked); }
            set
            {
                SetValue(() => IsChecked, value);
                // The cascade runs after SetValue even when the value is unchanged, so setting
                // true on a root rechecks its whole subtree.
                foreach (var child in Children)
                {
                    child.IsChecked = value;
                }
            }
        }
    }
}
