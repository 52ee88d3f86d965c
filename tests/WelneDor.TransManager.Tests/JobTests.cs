/*
 * Runs each job of UftTransManagerContext.CmdManger against one in-memory UFT back-end loaded from
 * UftData.xml in the test output folder. The static constructor first points
 * HsufContext.ApiHandler at UftBackEnd.Call, then takes the command manager and sets its system
 * number. All tests share that one back-end, so start, stop, clean-db and clear-date calls change
 * rows for every later test. The tests therefore work on different gateways or fields, and a new
 * test that changes a row another test reads would make results depend on run order.
 */
using System;
using System.IO;
using System.Linq;
using HSUF.Framework;
using HSUF.Wpf.Core.Sdk;
using UftServer;
using WelneDor.Domain.Common;
using WelneDor.TransManager.Model;
using WelneDor.TransManager.Sdk.Command;
using WelneDor.TransManager.Sdk.Model;
using WelneDor.TransManager.Sdk.Request;
using Xunit;

namespace WelneDor.TransManager.Tests
{
    /// <summary>
    /// 视图模型的各项作业，经 UftTransManagerContext.CmdManger 到 UFT 后台替身
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Shared by every test in the class and set once in the static constructor.
        /// </summary>
        private static readonly CommandManager Cmd;

        static JobTests()
        {
            // UftBackEnd's constructor calls Single on the system rows, so the data file must hold
            // exactly one system row.
            HsufContext.ApiHandler = new ApiHandler(new UftBackEnd(Path.Combine(AppContext.BaseDirectory, "UftData.xml")).Call);
            Cmd = UftTransManagerContext.CmdManger;
            // The back-end compares the system number it receives with the system_no in the data
            // file and throws for any other value.
            Cmd.system_no = 1;
        }

        [Fact]
        public void ParameterTable_ReadsAllTransIntoTree()
        {
            // The back-end answers 790002 with every trans row, whatever the request fields are.
            var ret = Cmd.Command_790002.ExecuteSync(new Request_790002());

            Assert.False(ret.IsError, ret.ErrorMessage);
            // With the data file's rows, exchange 1 holds sh_bp1 and sh_bp2 and exchange 2 holds
            // sz_bp1, each under a single platform.
            var tree = UftUtility.ListGroupbyUftTree(ret.Result, "operator_no", "en_exchange_type", "transplat_type", "trans_name", true);
            // The two Single calls require one root and one operator.
            var exchanges = Assert.Single(Assert.Single(tree).Children).Children;
            Assert.Equal(new[] { "1", "2" }, exchanges.Select(o => o.Value));
            Assert.Equal(new[] { "sh_bp1", "sh_bp2" }, Assert.Single(exchanges[0].Children).Children.Select(o => o.Value));
            Assert.Equal(new[] { "sz_bp1" }, Assert.Single(exchanges[1].Children).Children.Select(o => o.Value));
        }

        [Fact]
        public void ParameterTable_TickingRootTicksEveryTrans()
        {
            var root = Assert.Single(UftUtility.ListGroupbyUftTree(Cmd.Command_790002.ExecuteSync(new Request_790002()).Result, "operator_no", "en_exchange_type", "transplat_type", "trans_name", true));
            // Three SelectMany steps go from operators to exchanges, to platforms, to trans
            // leaves, so the list holds only the leaf nodes.
            var trans = root.Children.SelectMany(o => o.Children).SelectMany(o => o.Children).SelectMany(o => o.Children).ToList();

            root.IsChecked = true;
            // Ticking the root must reach every leaf, and the leaves must come out in tree order.
            Assert.Equal(new[] { "sh_bp1", "sh_bp2", "sz_bp1" }, trans.Where(o => o.IsChecked && o.Field == "trans_name").Select(o => o.Value));

            root.IsChecked = false;
            // Unticking the root must clear every leaf again.
            Assert.DoesNotContain(trans, o => o.IsChecked);
        }

        [Fact]
        public void Monitor_RunningGatewayBecomesMonitorRow()
        {
            Trans_Monitor monitor = null;

            // The asserts after this call rely on the callback having run before ExecuteSync
            // returns.
            Cmd.Command_790009.ExecuteSync(new Request_790009() { TransName = "sh_bp1", ospf_name = "sh_bp1#0" }, wrCheck =>
            {
                Assert.False(wrCheck.IsError, wrCheck.ErrorMessage);
                monitor = UftUtility.SdkModel2ViewModel<Info_790009, Trans_Monitor>(wrCheck.Result);
            });

            // Status 3 is what the back-end stores when a gateway is started. These values come
            // from the sh_bp1#0 gateway row, which no other test changes.
            Assert.Equal((3, "sh_bp1", "12345", '1', '1'), (monitor.Status, monitor.TransName, monitor.EnSeatNo, monitor.Report, monitor.RealBack));
            Assert.Equal((120, 0, 120, 80, 0, 80, 2), (monitor.ReceivedWT, monitor.QueuedWT, monitor.WroteWT, monitor.ReadedCJ, monitor.QueuedCJ, monitor.SentCJ, monitor.ErrorNumWT));
        }

        [Fact]
        public void Monitor_FailedGatewayReadsOnlyItsDescription()
        {
            var ret = Cmd.Command_790009.ExecuteSync(new Request_790009() { TransName = "sz_bp1", ospf_name = "sz_bp1#0" });

            // The sz_bp1#0 row does carry TransName, because the clean-db test matches it against
            // sz_bp1. A null TransName therefore shows that, for a failed status, only the status
            // and its description are read.
            Assert.Equal(-1, ret.Result.Status);
            Assert.StartsWith("报盘初始化失败", ret.Result.StatusDescribe);
            Assert.Null(ret.Result.TransName);
        }

        [Fact]
        public void CleanDb_CleansEveryStepThenSetsClearDate()
        {
            var initDate = Cmd.Command_850000.ExecuteSync(new Request_850000()).Result.init_date;
            // sql_count is position+1 while that is below sql_steps, otherwise -1. Getting 1 here
            // means position 0 and sql_steps of at least 2.
            var trans = Assert.Single(Cmd.Command_850154.ExecuteSync(new Request_850154() { TransName = "sz_bp1" }).Result);
            Assert.Equal((20261211, 20261210, 1), (initDate, trans.clear_date, trans.sql_count));
            // The same request is reused for both clean steps.
            var request_790008 = new Request_790008() { TransName = trans.trans_name, TblWt = trans.tbl_wt, InitDate = initDate, ospf_name = "sz_bp1#0" };

            // The route's gateway serves sz_bp1, so the back-end zeroes its counters and answers
            // error 0.
            Assert.Equal(0, Cmd.Command_790008.ExecuteSync(request_790008).Result.error_no);
            var step = Assert.Single(Cmd.Command_850154.ExecuteSync(new Request_850154() { TransName = "sz_bp1", PositionInt = trans.sql_count }).Result);
            // Asking from position 1 gives -1, so 2 is not below sql_steps. Together with the
            // first answer this makes sz_bp1 exactly two steps.
            Assert.Equal(-1, step.sql_count);
            // The back-end does not track steps, so the second call gives the same answer as the
            // first.
            Assert.Equal(0, Cmd.Command_790008.ExecuteSync(request_790008).Result.error_no);
            // 5 is the only action the back-end accepts for 790001. It writes clear_date into the
            // trans row.
            var ret_790001 = Cmd.Command_790001.ExecuteSync(new Request_790001() { ActionIn = 5, TransName = "sz_bp1", ClearDate = initDate });

            Assert.False(ret_790001.IsError, ret_790001.ErrorMessage);
            Assert.Equal(initDate, Cmd.Command_850154.ExecuteSync(new Request_850154() { TransName = "sz_bp1" }).Result[0].clear_date);
        }

        [Fact]
        public void CleanDb_OtherTransOnRouteFails()
        {
            // The sz_bp1#0 gateway serves sz_bp1, so asking it to clean sh_bp2 fails without
            // touching any counter.
            var ret = Cmd.Command_790008.ExecuteSync(new Request_790008() { TransName = "sh_bp2", ospf_name = "sz_bp1#0" });

            Assert.Equal((-1, "报盘清库失败"), (ret.Result.error_no, ret.Result.error_info));
        }

        [Fact]
        public void TransServer_StartsThenStops()
        {
            // The back-end names the heartbeat as the gateway's TransName, an underscore, then the
            // route: sh_bp2 + _ + sh_bp2#0.
            var programName = "sh_bp2_sh_bp2#0";
            // No heartbeat may exist before the start; only this test starts this gateway.
            Assert.Empty(Cmd.Command_850040.ExecuteSync(new Request_850040() { ProgramName = programName }).Result);

            // The back-end looks only at the route and the function number here; the other fields
            // do not change its answer.
            var started = Cmd.Command_790006.ExecuteSync(new Request_790006() { TransName = "sh_bp2", BranchNo = 8888, TransplatType = '1', InitDate = 20261211, Status = '0', ospf_name = "sh_bp2#0" });

            Assert.Equal(0, started.Result.error_no);
            Assert.Equal(3, Cmd.Command_790009.ExecuteSync(new Request_790009() { TransName = "sh_bp2", ospf_name = "sh_bp2#0" }).Result.Status);
            Assert.Equal(programName, Assert.Single(Cmd.Command_850040.ExecuteSync(new Request_850040() { ProgramName = programName }).Result).program_name);

            var stopped = Cmd.Command_790007.ExecuteSync(new Request_790007() { TransName = "sh_bp2", ospf_name = "sh_bp2#0" });

            // The stop answer is read as a list of rows, unlike the start answer above.
            Assert.Equal(0, Assert.Single(stopped.Result).error_no);
            Assert.Equal(4, Cmd.Command_790009.ExecuteSync(new Request_790009() { TransName = "sh_bp2", ospf_name = "sh_bp2#0" }).Result.Status);
        }
    }
}
