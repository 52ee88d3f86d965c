/*
 * Turns the UFT systems registered in HsufContext into UftSystemNode items, one per dictionary
 * entry, taking the key as the system number and the value as the name. An empty registry is
 * treated as a login configuration error and raises HsException instead of returning an empty
 * collection.
 */
using System.Collections.ObjectModel;
using HSUF.Framework;
using WelneDor.Domain.Model;

namespace WelneDor.Domain.Common
{
    public class UftFunc
    {
        /// <summary>
        /// 获取宿主服务的所有UFT系统节点
        /// </summary>
        public static ObservableCollection<UftSystemNode> GetAllUftSysNode()
        {
            var nodes = new ObservableCollection<UftSystemNode>();
            foreach (var system in HsufContext.UftSystems)
            {
                nodes.Add(new UftSystemNode() { SystemNo = system.Key, SystemName = system.Value });
            }
            if (nodes.Count == 0)
            {
                throw new HsException("未获取到UFT系统节点，请检查登录的UFT系统配置！");
            }
            return nodes;
        }
    }
}
