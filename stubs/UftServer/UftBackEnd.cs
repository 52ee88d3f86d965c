// 替身：UFT交易后台（不可得）。内存表从数据文件载入，按功能号、系统号、ESB路由和请求字段作答；
// 经ESB路由的调用由路由找到报盘机，代报盘机作答
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace UftServer
{
    /// <summary>
    /// UFT后台
    /// </summary>
    public class UftBackEnd
    {
        //报盘机计数器，清库时归零
        private static readonly string[] Counters = { "ReceivedWT", "QueuedWT", "WroteWT", "ReadedCJ", "QueuedCJ", "SentCJ", "ErrorNumWT" };

        private readonly Dictionary<string, object> system;
        private readonly List<Dictionary<string, object>> transes;
        private readonly List<Dictionary<string, object>> gateways;
        private readonly List<Dictionary<string, object>> heartbeats;

        /// <summary>
        /// 从数据文件载入内存表
        /// </summary>
        public UftBackEnd(string dataFile)
        {
            XElement root = XElement.Load(dataFile);
            system = Rows(root, "system").Single();
            transes = Rows(root, "trans");
            gateways = Rows(root, "gateway");
            heartbeats = Rows(root, "heartbeat");
        }

        /// <summary>
        /// 处理一次调用，返回应答行；出错时抛出带错误信息的异常
        /// </summary>
        public IList<IDictionary<string, object>> Call(int functionNo, int systemNo, string ospfName, IDictionary<string, object> fields)
        {
            lock (system)
            {
                if (systemNo.ToString() != (string)system["system_no"])
                {
                    throw new InvalidOperationException("系统号" + systemNo + "不存在");
                }
                if (ospfName != "")
                {
                    return CallGateway(functionNo, ospfName, fields);
                }
                var transName = Str(fields, "trans_name");
                var trans = transes.Where(o => Equals(o["trans_name"], transName));
                switch (functionNo)
                {
                    case 790002:
                        //统一报盘参数表
                        return Answer(transes);
                    case 850000:
                        return Answer(new[] { system });
                    case 850154:
                        //报盘配置，sql_count为下一步清库序号，最后一步之后为-1
                        var position = Int(fields, "position_int");
                        return Answer(trans.Select(o => new Dictionary<string, object>(o)
                        {
                            { "sql_count", position + 1 < Convert.ToInt32(o["sql_steps"]) ? position + 1 : -1 }
                        }));
                    case 790001:
                        if (Int(fields, "action_in") != 5)
                        {
                            throw new InvalidOperationException("不支持的操作类型" + Int(fields, "action_in"));
                        }
                        if (!trans.Any())
                        {
                            throw new InvalidOperationException("报盘" + transName + "不存在");
                        }
                        //修改清库日期
                        trans.Single()["clear_date"] = Int(fields, "clear_date").ToString();
                        return Answer(new Dictionary<string, object>[0]);
                    case 850040:
                        return Answer(heartbeats.Where(o => Equals(o["program_name"], Str(fields, "program_name"))));
                    default:
                        throw new InvalidOperationException("功能号" + functionNo + "不存在");
                }
            }
        }

        //经ESB路由转给报盘机
        private IList<IDictionary<string, object>> CallGateway(int functionNo, string ospfName, IDictionary<string, object> fields)
        {
            var gateway = gateways.FirstOrDefault(o => Equals(o["ospf_name"], ospfName));
            if (gateway == null)
            {
                throw new InvalidOperationException("转发错误：路由" + ospfName + "上没有报盘机");
            }
            switch (functionNo)
            {
                case 790006:
                    //启动报盘服务，登记心跳
                    SetStatus(gateway, 3, "报盘运行正常");
                    var programName = gateway["TransName"] + "_" + ospfName;
                    if (!heartbeats.Any(o => Equals(o["program_name"], programName)))
                    {
                        heartbeats.Add(new Dictionary<string, object>() { { "program_name", programName }, { "trans_name", gateway["TransName"] } });
                    }
                    return Result(0, "报盘服务已启动");
                case 790007:
                    SetStatus(gateway, 4, "报盘服务已停止");
                    return Result(0, "报盘服务已停止");
                case 790008:
                    //清库：报盘机的委托、成交计数归零
                    if (!Equals(gateway["TransName"], Str(fields, "trans_name")))
                    {
                        return Result(-1, "报盘清库失败");
                    }
                    foreach (var counter in Counters)
                    {
                        gateway[counter] = "0";
                    }
                    return Result(0, "报盘清库成功");
                case 790009:
                    return Answer(new[] { gateway });
                default:
                    throw new InvalidOperationException("转发错误：报盘机不支持功能号" + functionNo);
            }
        }

        private static void SetStatus(Dictionary<string, object> gateway, int status, string describe)
        {
            gateway["Status"] = status.ToString();
            gateway["StatusDescribe"] = describe;
        }

        private static IList<IDictionary<string, object>> Result(int errorNo, string errorInfo)
        {
            return Answer(new[] { new Dictionary<string, object>() { { "error_no", errorNo }, { "error_info", errorInfo } } });
        }

        //应答行是表中行的副本
        private static IList<IDictionary<string, object>> Answer(IEnumerable<Dictionary<string, object>> rows)
        {
            return rows.Select(o => (IDictionary<string, object>)new Dictionary<string, object>(o)).ToList();
        }

        private static List<Dictionary<string, object>> Rows(XElement root, string table)
        {
            return root.Elements(table).Select(o => o.Attributes().ToDictionary(a => a.Name.LocalName, a => (object)a.Value)).ToList();
        }

        private static string Str(IDictionary<string, object> fields, string name)
        {
            object value;
            return fields.TryGetValue(name, out value) ? Convert.ToString(value) : "";
        }

        private static int Int(IDictionary<string, object> fields, string name)
        {
            var value = Str(fields, name);
            return value == "" ? 0 : Convert.ToInt32(value);
        }
    }
}
