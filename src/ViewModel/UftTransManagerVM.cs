/*
 * A WPF view model that reads server, trans and deploy definitions from an XML file, loads the
 * trans parameter list through the shared command manager, and lets the user start, stop, clean
 * and monitor the checked trans entries. The LoadedCommand getter resets all state; Init then
 * validates the config, fetches the parameter list and starts a 10-second DispatcherTimer whose
 * ticks refresh MonitorViewData. Process start and stop run over SSH with Renci.SshNet on the
 * server picked from the deploy entry. Service start, service stop and cleaning go through
 * numbered backend commands. Each action starts one thread per checked trans leaf, sends its log
 * lines back through CurrentPlugin.Dispatcher, appends to a per-operator log file, and re-enables
 * ButtonEnable when a shared countdown reaches zero. isSlave switches every action between the
 * #0/master side and the #1/slave side.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework;
using HSUF.Wpf.Core.Threading;
using WelneDor.Domain.Common;
using WelneDor.Domain.Model;
using WelneDor.TransManager.Model;
using WelneDor.TransManager.Sdk.Model;
using WelneDor.TransManager.Sdk.Request;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using HSUF.Framework.Core.Plugin;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using System.Windows;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace WelneDor.TransManager.ViewModel
{
    /// <summary>
    /// Worker threads read ServersList, DeploysList, isSlave and SystemNode directly. Every change
    /// they make to a bound collection or flag is posted through CurrentPlugin.Dispatcher.Invoke
    /// and so runs on the UI thread.
    /// </summary>
    public class UftTransManagerVM : UfcViewModel
    {
        #region 属性
        //当前监控信息字段
        public List<Info_790002> Untbptransparams;

        /// <summary>
        /// Filled by Init and narrowed to its first entry. SystemNode.SystemNo is copied into the
        /// shared CmdManger.system_no before each sequence of backend calls.
        /// </summary>
        public ObservableCollection<UftSystemNode> SystemNodeList
        {
            get { return GetValue(() => SystemNodeList); }
            set { SetValue(() => SystemNodeList, value); }
        }

        //用户当前选择的TreeData
        public UftSystemNode SystemNode
        {
            get { return GetValue(() => SystemNode); }
            set { SetValue(() => SystemNode, value); }
        }

        //统一报盘参数表treeData
        public ObservableCollection<UftTreeModel> TreeDataTrans
        {
            get { return GetValue(() => TreeDataTrans); }
            set { SetValue(() => TreeDataTrans, value); }
        }

        //选择的TreeData
        public ObservableCollection<UftTreeModel> CheckedTreeData
        {
            // Holds the ticked tree nodes. Every action method walks it but acts only on entries
            // whose Field is "trans_name", so ticked grouping nodes are skipped.
            get { return GetValue(() => CheckedTreeData); }
            set { SetValue(() => CheckedTreeData, value); }
        }

        //报盘服务器列表
        public List<ServerInfo> ServersList;

        //报盘配置集合
        public List<TransInfo> TransList;

        //部署配置集合
        public List<DeployInfo> DeploysList;

        //启动远程命令返回值
        public ObservableCollection<LogInfo> AllTransLog
        {
            // Workers add entries here only inside Dispatcher.Invoke. The boolean passed with each
            // LogInfo is true for texts containing 失败 or 异常 and false otherwise.
            get { return GetValue(() => AllTransLog); }
            set { SetValue(() => AllTransLog, value); }
        }

        /// <summary>
        /// Bound to the slave checkbox. True selects the "#1" suffix, the deploy entry's
        /// slave_server and the "-s 1" process flag; false selects "#0", master_server and "-s 0".
        /// Worker threads read it when they run, so each thread sees the value current at that
        /// moment.
        /// </summary>
        public bool isSlave
        {
            get { return GetValue(() => isSlave); }
            set { SetValue(() => isSlave, value); }
        }

        //监控计时器
        public DispatcherTimer monitor;

        //监控信息界面展示对象
        public ObservableCollection<Trans_Monitor> MonitorViewData
        {
            // Holds one row per trans. GetUntbptransparamInfo seeds it with placeholders, and each
            // monitor callback overwrites the matching row in place.
            get { return GetValue(() => MonitorViewData); }
            set { SetValue(() => MonitorViewData, value); }
        }

        //按钮是否可用
        public bool ButtonEnable
        {
            // Cleared when an action finds at least one checked trans leaf. The last worker's
            // finally block sets it back on the dispatcher once the shared count reaches zero.
            get { return GetValue(() => ButtonEnable); }
             set { SetValue(() => ButtonEnable, value); }
        }

        //监控刷新按钮
        public bool RefreshButtonEnable
        {
            // Cleared by RefreshCommand and set back by the monitor callback that brings
            // DealMonitorInfo's pending count to zero.
            get { return GetValue(() => RefreshButtonEnable); }
            set { SetValue(() => RefreshButtonEnable, value); }
        }

        //报盘配置文件路径
        public string filePath = "Config/UftTransopsConfig.xml";
        #endregion

        #region 命令
        /// <summary>
        /// Reading this property replaces every collection with an empty one and sets both button
        /// flags, then returns a new command bound to Init. State is set up by this getter, not by
        /// Init, and every read repeats the reset.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                SystemNodeList = new ObservableCollection<UftSystemNode>();
                TreeDataTrans = new ObservableCollection<UftTreeModel>();
                CheckedTreeData = new ObservableCollection<UftTreeModel>();
                ServersList = new List<ServerInfo>();
                TransList = new List<TransInfo>();
                DeploysList = new List<DeployInfo>();
                AllTransLog = new ObservableCollection<LogInfo>();
                ButtonEnable = true;
                RefreshButtonEnable = true;
                MonitorViewData = new ObservableCollection<Trans_Monitor>();
                return new RelayCommand(Init);
            }
        }

        /// <summary>
        /// Stops only the timer. The null check is needed because bpMonitor never runs when the
        /// config check in Init fails or the node lookup throws.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new RelayCommand(() => {
                    if (monitor != null) {
                        monitor.Stop();
                    }           
                });
            }
        }

        /// <summary>
        /// Changing the system node reuses Refresh, so the parameter list is reloaded for the newly
        /// selected SystemNode.SystemNo.
        /// </summary>
        public ICommand SystemNodeChangedCommand
        {
            get { return new RelayCommand(Refresh); }
        }

        public ICommand RefreshCommand
        {
            get { return new RelayCommand(() => {
                // The refresh button stays disabled until DealMonitorInfo's countdown shows that
                // every monitor reply of this pass has been applied.
                RefreshButtonEnable = false;
                Refresh(); }); }
        }

        public ICommand StartTransProcessCommand
        {
            get { return new RelayCommand(StartTransProcess); }
        }

        public ICommand StopTransProcessCommand
        {
            get { return new RelayCommand(StopTransProcess); }
        }

        public ICommand CleanDbCommand
        {
            get { return new RelayCommand(CleanDb); }
        }

        public ICommand StartTransServerCommand
        {
            get { return new RelayCommand(StartTransServer); }
        }

        public ICommand StopTransServerCommand
        {
            get { return new RelayCommand(StopTransServer); }
        }

        public ICommand CheckBoxCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // Runs after the binding has already changed isSlave. Only a change to true
                    // asks for confirmation, and Cancel sets it back to false so the master side
                    // stays selected; turning it off needs no confirmation.
                    if (isSlave)
                    {
                        if (HsMessageBox.Show("确定要启用备报盘吗？", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Question, System.Windows.MessageBoxResult.Cancel) == System.Windows.MessageBoxResult.Cancel)
                        {
                            isSlave = false;
                        }
                    }
                });
            }
        }
        #endregion

        #region 页面加载初始化
        /// <summary>
        /// Loads the system nodes and selects the first one, then validates the XML file. The
        /// parameter fetch and the timer start only when validation returns true, because a failed
        /// check has already closed the plugin. An HsException from the node lookup is shown and
        /// ends Init before the config is read.
        /// </summary>
        private void Init()
        {
            try
            {
                SystemNodeList = UftFunc.GetAllUftSysNode();
                SystemNode = SystemNodeList[0];
            }
            catch (HsException ex)
            {
                HsMessageBox.Show(ex.Message);
                return;
            }
            if (CheckUftTransopsConfig()) {
                //获取统一报盘参数表
               GetUntbptransparamInfo(); 
               //启动对所有报盘监控
               bpMonitor();
            }
        }

        /// <summary>
        /// Re-reads the XML without validation, reloads the parameter list and runs one monitor
        /// pass at once instead of waiting for the next tick. The result of GetUftTransopsConfig is
        /// not checked, so a failed reload keeps the previous lists and the remaining steps still
        /// run.
        /// </summary>
        private void Refresh()
        {
            GetUftTransopsConfig();
            //获取统一报盘参数表
            GetUntbptransparamInfo();
            DealMonitorInfo(null, null);
        }

        //启动对报盘监控
        private void bpMonitor()
        {
            //按时间间隔查询
            if (monitor == null)
            {
                // The timer and its Tick handler are created only once, so later calls only
                // restart the timer and never attach DealMonitorInfo twice. A DispatcherTimer
                // created on the UI thread raises Tick there, so each timed pass begins on the UI
                // thread.
                monitor = new DispatcherTimer();
                monitor.Tick += new EventHandler(DealMonitorInfo);
            }
            monitor.Start();
            // Every 10 seconds a new pass starts threads for all parameter rows, whether or not
            // the replies of the previous pass have arrived.
            monitor.Interval = TimeSpan.FromSeconds(10);
        }

        //处理监控信息
        private void DealMonitorInfo(object sender, EventArgs e) {
            // Starts one thread per parameter row; each thread asks command 790009 for the state
            // of that trans on the selected side. The callback turns the reply into a
            // Trans_Monitor and applies it on the dispatcher. Nothing happens while
            // Untbptransparams is null, which holds until GetUntbptransparamInfo has succeeded
            // once.
            Thread t;
            if (Untbptransparams != null) {
                // bpTaskCount is shared by every callback of this pass and is decremented only
                // inside Dispatcher.Invoke, so the decrements run one at a time. Example: with
                // three rows, the third applied reply takes it from 1 to 0 and re-enables the
                // refresh button.
                var bpTaskCount = Untbptransparams.Count();
                    foreach (Info_790002 bp in Untbptransparams) { 
                        t = new Thread(new ThreadStart(() => {
                            var trans_name = bp.trans_name;
                            string ospf_name = "";
                            // For trans T1, ospf_name is "T1#0" on the master side and "T1#1" on
                            // the slave side. isSlave is read when the thread runs, not when the
                            // tick fired.
                            if (isSlave)
                            {
                                ospf_name = trans_name + "#1";
                            }
                            else {
                                ospf_name = trans_name + "#0";
                            }
                            UftTransManagerContext.CmdManger.Command_790009.ExecuteSync(new Request_790009() { TransName = trans_name, ospf_name = ospf_name }, wrCheck =>
                            {
                                Trans_Monitor monitotInfo = null;
                                // Replies are mapped in this order. An error whose message
                                // contains 转发错误 becomes Status -2. Any other error keeps its
                                // message, with CR and LF turned into spaces so it stays on one
                                // line. A null result becomes Status -3. A status other than 3
                                // keeps only StatusDescribe. Only Status 3 copies every field
                                // through UftUtility.SdkModel2ViewModel. All non-3 rows force
                                // Report and RealBack to '0'.
                                if (wrCheck.IsError)
                                {
                                    if (wrCheck.ErrorMessage.Contains("转发错误"))
                                    {
                                        monitotInfo = new Trans_Monitor() { TransName = trans_name, Status = -2, StatusDescribe = "报盘进程未启动", Report = '0', RealBack = '0' };
                                    }
                                    else {
                                        monitotInfo = new Trans_Monitor() { TransName = trans_name, StatusDescribe = wrCheck.ErrorMessage.Replace('\r', ' ').Replace('\n', ' '), Report = '0', RealBack = '0' };
                                    }
                                }
                                else if (wrCheck.Result == null)
                                {
                                    monitotInfo = new Trans_Monitor() { TransName = trans_name, Status = -3, StatusDescribe = "检查报盘状态失败", Report = '0', RealBack = '0' };
                                }
                                else if (wrCheck.Result.Status != 3)
                                {
                                    monitotInfo = new Trans_Monitor() { TransName = trans_name, StatusDescribe = wrCheck.Result.StatusDescribe, Report = '0', RealBack = '0' };
                                }
                                else {
                                    monitotInfo = UftUtility.SdkModel2ViewModel<Info_790009, Trans_Monitor>(wrCheck.Result);
                                }
                                CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                                {
                                    bool isAdd = false;
                                    // A linear search by TransName keeps one row per trans. A
                                    // reply for a name not seeded by GetUntbptransparamInfo is
                                    // appended at the end instead.
                                    for (int i = 0; i < MonitorViewData.Count; i++)
                                    {
                                        if (MonitorViewData[i].TransName == trans_name)
                                        {
                                            MonitorViewData[i] = monitotInfo;
                                            isAdd = true;
                                            break;
                                        }
                                    }
                                    if (!isAdd)
                                    {
                                        MonitorViewData.Add(monitotInfo);
                                    } 
                                    bpTaskCount--;
                                    if (bpTaskCount <= 0) {
                                        RefreshButtonEnable = true;
                                    }
                                }));
                            });                       
                        }));
                        t.Start();
                    }
            }
        }

        //检查配置文件是否存在
        private bool CheckUftTransopsConfig()
        {
            // Validates the XML and loads it into ServersList, TransList and DeploysList,
            // appending to the empty lists made by LoadedCommand. Each rule violation throws a
            // message containing 配置, and the catch prefixes such messages with the file path. A
            // missing element or attribute fails on .Value and is shown with its raw message. Any
            // failure, and a missing file, closes the plugin and returns false.
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    XElement root = XElement.Load(filePath);
                    var serversConfig = root.Element("Servers");
                    // work_dir is read from each BpServer group and copied into every server
                    // inside it, so all servers in one group share the same working directory.
                    IEnumerable<XElement> bpServers =from ele in serversConfig.Elements("BpServer") select ele;
                    foreach (XElement bpServer in bpServers)
                    {
                        var work_dir = bpServer.Attribute("work_dir").Value;
                        if (string.IsNullOrWhiteSpace(work_dir)) {
                            throw new Exception("服务器配置的工作目录work_dir不能为空！");
                        }
                        var servers = from el in bpServer.Elements("server") select el;
                        foreach (XElement server in servers)
                        {
                            var serverInfo = new ServerInfo();
                            serverInfo.work_dir = work_dir;
                            serverInfo.server_name = server.Attribute("name").Value;
                            serverInfo.server_ip = server.Attribute("ip").Value;
                            serverInfo.user = server.Attribute("user").Value;
                            serverInfo.password = server.Attribute("password").Value;
                            if (string.IsNullOrWhiteSpace(serverInfo.server_name)) {
                                throw new Exception("服务器的配置名称name不能为空！");
                            }
                            if (string.IsNullOrWhiteSpace(serverInfo.server_ip))
                            {
                                throw new Exception("服务器配置的ip地址不能为空！");
                            }
                            if (string.IsNullOrWhiteSpace(serverInfo.user))
                            {
                                throw new Exception("服务器配置的用户名user不能为空！");
                            }
                            // The password uses IsNullOrEmpty while the other fields use
                            // IsNullOrWhiteSpace, so a password of only spaces passes but a blank
                            // name, ip or user throws.
                            if (string.IsNullOrEmpty(serverInfo.password))
                            {
                                throw new Exception("服务器配置的密码password不能为空！");
                            }
                            ServersList.Add(serverInfo);
                        }
                    }
                    var transConfig = root.Element("Trans");
                    IEnumerable<XElement> transes = from ele in transConfig.Elements("item") select ele;
                    foreach (XElement trans in transes)
                    {
                        var transInfo = new TransInfo();
                        transInfo.trans_name = trans.Attribute("name").Value;
                        if (string.IsNullOrWhiteSpace(transInfo.trans_name)) {
                            throw new Exception("报盘名配置名称name不能为空！");
                        }
                        // note is optional; when the attribute is absent, transInfo.note keeps its
                        // default.
                        if (trans.Attribute("note") != null)
                        {
                            transInfo.note = trans.Attribute("note").Value;
                        }
                        TransList.Add(transInfo);
                    }

                    var deployConfig = root.Element("Deploy");
                    IEnumerable<XElement> deploys = from ele in deployConfig.Elements("item") select ele;
                    foreach (XElement deploy in deploys)
                    {
                        var deployInfo = new DeployInfo();
                        deployInfo.trans_name = deploy.Attribute("trans_name").Value;
                        deployInfo.master_server = deploy.Attribute("master_server").Value;
                        // The explicit string cast of XAttribute gives null when slave_server is
                        // absent, so a deploy entry may leave out its slave. trans_name and
                        // master_server are read through .Value and must be present.
                        deployInfo.slave_server = (string)deploy.Attribute("slave_server");
                        if (string.IsNullOrWhiteSpace(deployInfo.trans_name))
                        {
                            throw new Exception("部署配置名称name不能为空！");
                        }
                        if (string.IsNullOrWhiteSpace(deployInfo.master_server))
                        {
                            throw new Exception("部署配置主服务器master_server不能为空！");
                        }
                        DeploysList.Add(deployInfo);
                    }
                    // Cross-checks run only after all three sections are loaded. Each deploy entry
                    // must name a known trans and a known master server; the slave server is
                    // checked only when one is given. Example: a deploy for T1 with master A and
                    // no slave passes if TransList has T1 and ServersList has A.
                    foreach (DeployInfo deploy in DeploysList)
                    {
                        if (!TransList.Any(o => o.trans_name == deploy.trans_name)) {
                            throw new Exception("配置信息不完整，报盘配置中缺少"+deploy.trans_name+"的报盘信息配置！");
                        }
                        if (!ServersList.Any(o => o.server_name == deploy.master_server)) {
                            throw new Exception("配置信息不完整，服务器配置中缺少" + deploy.master_server + "的服务器信息配置！");
                        }
                        if (!string.IsNullOrWhiteSpace(deploy.slave_server))
                        {
                            if (!ServersList.Any(o => o.server_name == deploy.slave_server))
                            {
                                throw new Exception("配置信息不完整，服务器配置中缺少" + deploy.slave_server + "的服务器信息配置！");
                            }

                        }
                    }
                    return true;
                }
                else
                {
                    // A missing file is reported and the plugin closed here without throwing, so
                    // the file-path prefix from the catch is not added.
                    HsMessageBox.Show("报盘配置文件UftTransopsConfig.xml不存在！，请在客户端的Config文件夹中放入UftTransopsConfig.xml");
                    CurrentPlugin.Close();
                    return false;
                }
            }
            catch (Exception e)
            {
                if (e.Message.Contains("配置")) {
                    HsMessageBox.Show("报盘配置文件中" + filePath + "中," + e.Message);
                }
                else
                {
                    HsMessageBox.Show(e.Message);
                }
               
                CurrentPlugin.Close();
                return false;
            }
        }

        //获取配置文件
        private bool GetUftTransopsConfig()
        {
            // Used by Refresh. Reads the same element layout as CheckUftTransopsConfig but skips
            // the blank-value and cross-reference checks. A missing file only shows a message; it
            // does not close the plugin.
            try
            {
                if (System.IO.File.Exists(filePath))
                {
                    //先读到新集合再替换，不清空工作线程正在查找的集合
                    var serversList = new List<ServerInfo>();
                    var transList = new List<TransInfo>();
                    var deploysList = new List<DeployInfo>();

                    XElement root = XElement.Load(filePath);
                    var serversConfig = root.Element("Servers");
                    IEnumerable<XElement> bpServers = from ele in serversConfig.Elements("BpServer") select ele;
                    foreach (XElement bpServer in bpServers)
                    {
                        var work_dir = bpServer.Attribute("work_dir").Value;
                        var servers = from el in bpServer.Elements("server") select el;
                        foreach (XElement server in servers)
                        {
                            var serverInfo = new ServerInfo();
                            serverInfo.work_dir = work_dir;
                            serverInfo.server_name = server.Attribute("name").Value;
                            serverInfo.server_ip = server.Attribute("ip").Value;
                            serverInfo.user = server.Attribute("user").Value;
                            serverInfo.password = server.Attribute("password").Value;
                            serversList.Add(serverInfo);
                        }
                    }

                    var transConfig = root.Element("Trans");
                    IEnumerable<XElement> transes = from ele in transConfig.Elements("item") select ele;
                    foreach (XElement trans in transes)
                    {
                        var transInfo = new TransInfo();
                        transInfo.trans_name = trans.Attribute("name").Value;
                        if (trans.Attribute("note") != null)
                        {
                            transInfo.note = trans.Attribute("note").Value;
                        }
                        transList.Add(transInfo);
                    }

                    var deployConfig = root.Element("Deploy");
                    IEnumerable<XElement> deploys = from ele in deployConfig.Elements("item") select ele;
                    foreach (XElement deploy in deploys)
                    {
                        var deployInfo = new DeployInfo();
                        deployInfo.trans_name = deploy.Attribute("trans_name").Value;
                        deployInfo.master_server = deploy.Attribute("master_server").Value;
                        deployInfo.slave_server = (string)deploy.Attribute("slave_server");
                        deploysList.Add(deployInfo);
                    }
                    // The three fields are replaced only after the whole file has parsed, so an
                    // exception partway through leaves the previously loaded lists in use.
                    ServersList = serversList;
                    TransList = transList;
                    DeploysList = deploysList;
                    return true;
                }
                else
                {
                    HsMessageBox.Show("报盘配置文件UftTransopsConfig.xml不存在！，请在客户端的Config文件夹中放入UftTransopsConfig.xml");
                    return false;
                }
            }
            catch (Exception e)
            {
                // A missing element or attribute throws NullReferenceException. The catch
                // recognises it by comparing the exception message with the runtime's Chinese
                // wording; any message that does not match is shown unchanged.
                if (e.Message.Contains("未将对象引用设置到对象的实例。"))
                {
                    HsMessageBox.Show("报盘配置文件UftTransopsConfig.xml文件格式不对，请检查配置文件！");
                }
                else {
                    HsMessageBox.Show(e.Message);
                }
                    
                return false;
            }
        }

        //获取统一报盘参数表
        private void GetUntbptransparamInfo()
        {
            //设置系统编码
            UftTransManagerContext.CmdManger.system_no = SystemNode.SystemNo;
            //发送命令
            IWorkResult<List<Info_790002>> ret = UftTransManagerContext.CmdManger.Command_790002.ExecuteSync(new Request_790002());
            // An error, a null result or an empty list each shows a message and returns before
            // anything is assigned. Untbptransparams, the tree and the monitor rows then keep what
            // the last successful call left.
            if (ret.IsError)
            {
                HsMessageBox.Show("获取错误！" + ret.ErrorMessage);
                return;
            }
            if (ret.Result == null)
            {
                HsMessageBox.Show("获取为空！");
                return;
            }
            if (ret.Result.Count == 0)
            {
                HsMessageBox.Show("统一报盘参数表为空");
                return;
            }
            
            // From here on, every monitor pass in DealMonitorInfo iterates this list, so exactly
            // these trans names are polled.
            Untbptransparams = ret.Result;
            // Groups the rows by operator_no, then en_exchange_type, then transplat_type, then
            // trans_name. The action methods act only on nodes whose Field is "trans_name".
            TreeDataTrans = UftUtility.ListGroupbyUftTree<Info_790002>(Untbptransparams, "operator_no", "en_exchange_type", "transplat_type", "trans_name", true);
            // When the grouping yields a single top node, its Value is replaced with 所有报盘.
            if (TreeDataTrans != null && TreeDataTrans.Count == 1)
            {
                TreeDataTrans[0].Value = "所有报盘";
            }
            // The selection is cleared because TreeDataTrans was just rebuilt. The grid is
            // reseeded with one placeholder row per parameter row, so monitor replies replace rows
            // in place instead of appending.
            CheckedTreeData.Clear();
            MonitorViewData.Clear();
            if (Untbptransparams != null)
            {       
                foreach (Info_790002 bp in Untbptransparams)
                {
                    MonitorViewData.Add(new Trans_Monitor() { TransName = bp.trans_name, StatusDescribe = "未监控到报盘信息", Report = '0', RealBack = '0' });
                }
            }
        }
        #endregion

        #region 启动报盘进程
        //转义shell命令参数
        private static string QuoteShellArg(string value)
        {
            // Wraps the value in single quotes and turns each embedded quote into '\'' (close,
            // escaped quote, reopen), so the shell reads it as one literal word; null becomes ''.
            // Example: a'b becomes 'a'\''b'. Because adjacent pieces join into one word, cat
            // {1}/out/start_{0}#0.out with dir /d and name T1 becomes cat
            // '/d'/out/start_'T1'#0.out, read as /d/out/start_T1#0.out.
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// For each checked trans leaf, a thread finds the deploy entry and the master or slave
        /// server and connects over SSH. It runs hsserver with &lt;name&gt;.xml in the server's
        /// work_dir, naming out/start_&lt;name&gt;#&lt;n&gt;.out on the command line, then reads
        /// that file back with cat and classifies the text. After a clean file, it also checks
        /// hsserver -l for a line with the matching -s flag.
        /// </summary>
        private void StartTransProcess() {
            if (CheckedTreeData.Count <= 0)
            {
                HsMessageBox.Show("请选择要启动进程的报盘！");
                return;
            }
            // count is the number of checked trans leaves. Each thread decrements it on the
            // dispatcher in its finally block, so ButtonEnable returns only after the last thread
            // ends. Example: a ticked group node plus two leaves gives count 2 and two threads.
            var count = CheckedTreeData.Where(o => o.Field.Equals("trans_name")).Count();
            if (count > 0) {
                ButtonEnable = false;
            }
            foreach (UftTreeModel chooseInfo in CheckedTreeData)
            {
                if (chooseInfo.Field.Equals("trans_name"))
                {
                    var trans_name = chooseInfo.Value;
                    var trans_name_node = "";
                    // trans_name_node prefixes every UI and file log line; for T1 on the master
                    // side it is [T1#0].
                    if (isSlave)
                    {
                        trans_name_node = "[" + trans_name + "#1]";
                    }
                    else {
                        trans_name_node = "[" + trans_name + "#0]"; 
                    }
                    Thread t = new Thread(new ThreadStart(() => 
                    {
                        SshClient ssh = null;
                        SshCommand output = null;
                        string fileLogInfo=null;
                        try
                        {
                            // A trans with no deploy entry, or whose chosen server name is not in
                            // ServersList, fails before any connection is made. An example is the
                            // slave side of a deploy without slave_server, where Find matches null
                            // against server names. The catch reports the failure.
                            var deployInfo = DeploysList.Find(o=>o.trans_name == trans_name);
                            if (deployInfo == null)
                            {
                                throw new Exception("报盘配置文件UftTransopsConfig.xml不存在"+trans_name+"报盘的部署配置信息！");
                            }
                            ServerInfo serverInfo = null;
                            if (isSlave)
                            {
                                serverInfo = ServersList.Find(o => o.server_name == deployInfo.slave_server);
                            }
                            else {
                                serverInfo = ServersList.Find(o => o.server_name == deployInfo.master_server);
                            }
                            if (serverInfo == null)
                            {
                                throw new Exception("报盘配置文件UftTransopsConfig.xml不存在" + trans_name + "报盘的服务器配置信息！");
                            }
                            // The "starting" line is posted synchronously, so it reaches
                            // AllTransLog before any SSH work begins.
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                AllTransLog.Add(new LogInfo(trans_name_node + "进程正在启动...", false));
                            }));

                            ssh = new SshClient(serverInfo.server_ip, serverInfo.user, serverInfo.password);
                            ssh.Connect();
                            // The ssh -V output picks the hsserver form. When stdout or stderr
                            // contains OpenSSH_6, the form with -c before the output file is used;
                            // otherwise the form without it. Both forms end with &, which puts
                            // hsserver in the background of the remote shell.
                            var command = @"ssh -V";
                            output = ssh.RunCommand(command);
                            if (output.Result.Contains("OpenSSH_6")||output.Error.Contains("OpenSSH_6"))
                            {
                                if (isSlave)
                                {
                                    command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -f {0}.xml -start mainsvr -t ar -s 1 -status 0 -c r out/start_{0}#1.out &";
                                }
                                else
                                {

                                    command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -f {0}.xml -start mainsvr -t ar -s 0 -status 0 -c r out/start_{0}#0.out &";
                                }
                            }
                            else {
                                if (isSlave)
                                {
                                    command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -f {0}.xml -start mainsvr -t ar -s 1 -status 0 r out/start_{0}#1.out &";
                                }
                                else
                                {

                                    command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -f {0}.xml -start mainsvr -t ar -s 0 -status 0 r out/start_{0}#0.out &";
                                }
                            }
                            // {0} becomes the quoted trans name and {1} the quoted work_dir. For
                            // name T1 and dir /d, the cd line reads cd '/d' and the file argument
                            // reads out/start_'T1'#0.out.
                            command = string.Format(command, QuoteShellArg(deployInfo.trans_name), QuoteShellArg(serverInfo.work_dir));
                            output = ssh.CreateCommand(command,Encoding.GetEncoding("GBK"));
                            // The 10-second CommandTimeout stays on this SshCommand, so it also
                            // covers the cat and the hsserver -l check later run through it. The
                            // catch treats an exception whose message contains "timed out" or 超时
                            // as a timeout.
                            output.CommandTimeout = TimeSpan.FromSeconds(10);
                            output.Execute();
                            if (isSlave)
                            {
                                command = @"cat {1}/out/start_{0}#1.out";
                            }
                            else {
                                command = @"cat {1}/out/start_{0}#0.out";
                            }
                            command = string.Format(command, QuoteShellArg(deployInfo.trans_name), QuoteShellArg(serverInfo.work_dir));
                            // Execute(string) reruns the same SshCommand with new text, so Result
                            // and Error now describe the cat of the output file, not the start
                            // command.
                            output.Execute(command);      
                            if (output != null)
                            {
                                string loginfo = "";
                                // Any stderr from cat, such as a missing output file, counts as a
                                // failure, and the full stderr goes to both logs.
                                if (output.Error != "")
                                {
                                    fileLogInfo = trans_name_node + "报盘进程启动失败！" + output.Error;
                                    loginfo = fileLogInfo;
                                }
                                else {
                                    loginfo = output.Result;
                                    // Otherwise the file is searched for error, ERROR, Error or
                                    // 失败. The file log keeps the full text; the UI line keeps only
                                    // the matching lines joined by '.'. Example: "ok\r\nError:
                                    // x\r\n" splits on '\n' into "ok\r", "Error: x\r" and "". Only
                                    // the second matches, and its '\r' becomes a space.
                                    if (loginfo.Contains("error") || loginfo.Contains("ERROR") || loginfo.Contains("Error") || loginfo.Contains("失败"))
                                    {
                                        fileLogInfo = trans_name_node + "报盘进程启动失败：\n" + loginfo;
                                        var loginfos = loginfo.Split('\n');
                                        var errorMsg = loginfos.Where(o => o.Contains("error") || o.Contains("ERROR") || o.Contains("Error") || o.Contains("失败"));
                                        loginfo = trans_name_node + "报盘进程启动失败:" + String.Join(".", errorMsg).Replace('\r', ' ');
                                    }
                                    else
                                    {
                                        fileLogInfo = trans_name_node + "报盘进程启动成功：\n" + loginfo;
                                        loginfo = trans_name_node + "报盘进程启动成功";
                                        //检查报盘进程是否产生了

                                        output.Execute("source ~/.bash_profile \n " +
                                        "hsserver -l | grep " + QuoteShellArg(deployInfo.trans_name) + ".xml");
                                        // Stderr from the hsserver -l | grep '<name>.xml' pipeline
                                        // means the check itself failed. That text can be replaced
                                        // by the next test when the process line is also missing.
                                        if (output.Error != "")
                                        {
                                            fileLogInfo += "检查报盘进程失败，请确定报盘进程是否存在\n";
                                            loginfo = trans_name_node + "检查报盘进程失败，请确定报盘进程是否存在";
                                        }
                                        // && binds tighter than ||, so this reads: empty result,
                                        // OR (slave side AND no "-s 1"), OR (master side AND no
                                        // "-s 0"). Example: a master start whose grep returns only
                                        // a "-s 1" line is reported as a missing process.
                                        if (output.Result == "" || (isSlave && !output.Result.Contains("-s 1") || !isSlave && !output.Result.Contains("-s 0")))
                                        {
                                            fileLogInfo += "检查报盘进程失败，报盘进程不存在：\n";
                                            loginfo = trans_name_node + "报盘进程启动失败，报盘进程不存在";
                                        }
                                    }      
                                }
                                CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Severity comes from the final text: any line containing 失败
                                    // or 异常 is posted as an error. Every failure message above
                                    // must therefore keep one of those words.
                                    if (loginfo.Contains("失败") || loginfo.Contains("异常"))
                                    {
                                        AllTransLog.Add(new LogInfo(loginfo, true));
                                    }
                                    else {
                                        AllTransLog.Add(new LogInfo(loginfo, false));
                                    }
                                })); 
                            }
                        }
                        catch (Exception e)
                        {
                            // fileLogInfo is set before the branch, so the non-timeout UI line and
                            // the file log share the exception text; the timeout branch posts its
                            // own fixed message instead. The last command's output is added to the
                            // file text only after the UI line has been posted.
                            fileLogInfo = trans_name_node + "报盘进程启动失败！" + e.Message;
                            if (e.Message.Contains("timed out") || e.Message.Contains("超时"))
                            {
                                CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                                {
                                    AllTransLog.Add(new LogInfo(trans_name_node + "报盘进程启动失败！执行启动报盘进程命令超时，请检查报盘进程是否启动成功", true));
                                })); 
                            }
                            else { 
                                CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                                {
                                    AllTransLog.Add(new LogInfo(fileLogInfo, true));
                                })); 
                            }

                            if (output != null)
                            {
                                fileLogInfo +=output.Result;
                            }
                        }
                        finally
                        {
                            // Disconnect runs first. The log write and the countdown then run on
                            // the dispatcher, so the log appends from parallel threads happen one
                            // at a time and ButtonEnable changes on the UI thread.
                            if (ssh != null)
                            {
                                ssh.Disconnect();
                            }
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                WriteLog("启动报盘进程", fileLogInfo);
                                count--;
                                if (count <= 0)
                                {
                                    ButtonEnable = true;
                                }
                            }));
                        }               
                    }));
                    t.Start();
                }
            }
        }


        //停止报盘进程
        private void StopTransProcess()
        {
            // Follows the per-leaf SSH flow of StartTransProcess, but asks for confirmation first.
            // It runs hsserver -stop <name>#mainsvr#<n> -nop, naming out/stop_<name>#<n>.out, with
            // a 5-second timeout. On a timeout, the catch looks the process up with hsserver -l
            // and kills it.
            if (CheckedTreeData.Count <= 0)
            {
                HsMessageBox.Show("请选择要停止进程的报盘！");
                return;
            }
            if (HsMessageBox.Show("确定关闭所选报盘机进程吗？", "询问", MessageBoxButton.OKCancel, MessageBoxImage.Question, System.Windows.MessageBoxResult.Cancel) == System.Windows.MessageBoxResult.Cancel)
            {
                return;
            }
            var count = CheckedTreeData.Where(o => o.Field.Equals("trans_name")).Count();
            if (count > 0)
            {
                ButtonEnable = false;
            }
            foreach (UftTreeModel chooseInfo in CheckedTreeData)
            {
                if (chooseInfo.Field.Equals("trans_name"))
                {
                    Thread t = new Thread(new ThreadStart(() =>
                    {
                        // Unlike StartTransProcess, the name and prefix are computed inside the
                        // thread. chooseInfo is the per-iteration foreach variable, so each thread
                        // still reads its own node.
                        var trans_name = chooseInfo.Value;
                        var trans_name_node = "";
                        if (isSlave)
                        {
                            trans_name_node = "[" + trans_name + "#1]";
                        }
                        else
                        {
                            trans_name_node = "[" + trans_name + "#0]";
                        }
                        SshClient ssh = null;
                        SshCommand output = null;
                        string fileLogInfo = null;
                        try
                        {
                            var deployInfo = DeploysList.Find(o => o.trans_name == trans_name);
                            if (deployInfo == null)
                            {
                                throw new Exception("报盘配置文件UftTransopsConfig.xml不存在" + trans_name + "报盘的部署配置信息！");
                            }
                            ServerInfo serverInfo = null;
                            if (isSlave)
                            {
                                serverInfo = ServersList.Find(o => o.server_name == deployInfo.slave_server);
                            }
                            else
                            {
                                serverInfo = ServersList.Find(o => o.server_name == deployInfo.master_server);
                            }
                            if (serverInfo == null)
                            {
                                throw new Exception("报盘配置文件UftTransopsConfig.xml不存在" + trans_name + "报盘的服务器配置信息！");
                            }
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                AllTransLog.Add(new LogInfo(trans_name_node + "进程正在停止...", false));
                            }));

                            ssh = new SshClient(serverInfo.server_ip, serverInfo.user, serverInfo.password);
                            ssh.Connect();
                            var command = "";
                            if (isSlave)
                            {
                                command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -stop {0}#mainsvr#1 -nop r out/stop_{0}#1.out";
                            }
                            else
                            {
                                command = "source ~/.bash_profile \n cd {1} \n mkdir out 2>/dev/null \n hsserver -stop {0}#mainsvr#0 -nop r out/stop_{0}#0.out";
                            }
                            command = string.Format(command, QuoteShellArg(deployInfo.trans_name), QuoteShellArg(serverInfo.work_dir));
                            output = ssh.CreateCommand(command, Encoding.GetEncoding("GBK"));
                            // Five seconds here against ten for start. Exceeding it sends the
                            // thread into the forced-stop path in the catch, provided the
                            // connection is still up.
                            output.CommandTimeout = TimeSpan.FromSeconds(5);
                            output.Execute();
                            if (isSlave)
                            {
                                command = @"cat {1}/out/stop_{0}#1.out";
                            }
                            else
                            {
                                command = @"cat {1}/out/stop_{0}#0.out";
                            }
                            command = string.Format(command, QuoteShellArg(deployInfo.trans_name), QuoteShellArg(serverInfo.work_dir));
                            output.Execute(command);
                            if (output != null)
                            {
                                string loginfo = "";
                                if (output.Error != "")
                                {
                                    fileLogInfo = trans_name_node + "报盘进程停止失败！" + output.Error;
                                    loginfo = fileLogInfo;
                                }
                                else
                                {
                                    loginfo = output.Result;
                                    if (loginfo.Contains("error") || loginfo.Contains("ERROR") || loginfo.Contains("Error") || loginfo.Contains("失败"))
                                    {
                                        fileLogInfo = trans_name_node + "报盘进程停止失败：\n" + loginfo;
                                        var loginfos = loginfo.Split('\n');
                                        var errorMsg = loginfos.Where(o => o.Contains("error") || o.Contains("ERROR") || o.Contains("Error") || o.Contains("失败"));
                                        loginfo = trans_name_node + "报盘进程停止失败:" + String.Join(".", errorMsg).Replace('\r', ' ');
                                    }
                                    else
                                    {
                                        fileLogInfo = trans_name_node + "报盘进程停止成功：\n" + loginfo;
                                        loginfo = trans_name_node + "报盘进程停止成功";
                                        //检查报盘进程是否还存在
                                        output.Execute(string.Format("source ~/.bash_profile \n hsserver -l | grep {0}.xml", QuoteShellArg(deployInfo.trans_name)));
                                        // The check is the reverse of the start check. Stderr from
                                        // the grep fails it, and a non-empty result with the
                                        // active side's -s flag means the process still runs. An
                                        // empty result keeps the success text, and so does a
                                        // result holding only the other side's flag, such as "-s
                                        // 1" while stopping the master.
                                        if (output.Error != "")
                                        {
                                            fileLogInfo += "检查报盘进程失败，请确定报盘进程是否存在\n";
                                            loginfo = trans_name_node + "停止报盘进程失败：检查报盘进程失败，请确定报盘进程是否存在";
                                        }
                                        else if (output.Result != "")
                                        {
                                            if (isSlave && output.Result.Contains("-s 1") || !isSlave && output.Result.Contains("-s 0"))
                                            {
                                                fileLogInfo += "检查报盘进程失败，报盘进程存在：\n";
                                                loginfo = trans_name_node + "停止报盘进程失败";
                                            }
                                        }
                                    }
                                }
                                CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (loginfo.Contains("失败") || loginfo.Contains("异常"))
                                    {
                                        AllTransLog.Add(new LogInfo(loginfo, true));
                                    }
                                    else
                                    {
                                        AllTransLog.Add(new LogInfo(loginfo, false));
                                    }
                                }));
                            }
                        }
                        catch (Exception e)
                        {
                            // The whole catch runs inside Dispatcher.Invoke, so the recovery SSH
                            // commands run on the UI thread and add to AllTransLog directly.
                            // Disconnect in finally runs only after this Invoke returns, so the
                            // connection is still open here.
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                fileLogInfo = trans_name_node + "报盘进程停止失败！" + e.Message;
                                // The forced stop is tried only when the message signals a timeout
                                // and the connection is live. Other errors, including a failed
                                // connect, just post fileLogInfo as an error.
                                if ((e.Message.Contains("timed out") || e.Message.Contains("超时")) && ssh != null && ssh.IsConnected)
                                {
                                    //停止命令超时，查找报盘进程并强制结束
                                    output = ssh.CreateCommand(string.Format("source ~/.bash_profile \n hsserver -l | grep {0}", QuoteShellArg(trans_name)), Encoding.GetEncoding("GBK"));
                                    // This lookup greps the bare quoted trans name rather than
                                    // <name>.xml, and then keeps the first line with the active
                                    // side's -s flag. It uses a new SshCommand on which this code
                                    // sets no CommandTimeout.
                                    output.Execute();
                                    if (output.Result != "")
                                    {
                                        var processes = output.Result.Split('\n');
                                        string process = "";
                                        if (isSlave)
                                        {
                                            process = processes.Where(o => o.Contains("-s 1")).FirstOrDefault();
                                        }
                                        else
                                        {
                                            process = processes.Where(o => o.Contains("-s 0")).FirstOrDefault();
                                        }
                                        if (!string.IsNullOrWhiteSpace(process))
                                        {
                                            // The line is split on runs of whitespace, and the
                                            // third token is used as the process id for kill -9.
                                            // Example: "a b c d" gives fields a, b, c, d, so
                                            // fields[2] is c. A line with leading whitespace gives
                                            // an empty first token and shifts every index by one.
                                            var fields = Regex.Split(process, "\\s+");
                                            var pid = fields[2];
                                            output = ssh.CreateCommand(string.Format("kill -9 {0}", QuoteShellArg(pid)), Encoding.GetEncoding("GBK"));
                                            output.Execute();
                                            // After the kill, the <name>.xml grep is repeated with
                                            // three outcomes. Stderr fails the check, a line with
                                            // the active -s flag means the process survived, and
                                            // anything else reports a forced stop as a success.
                                            output.Execute(string.Format("source ~/.bash_profile \n hsserver -l | grep {0}.xml", QuoteShellArg(trans_name)));
                                            if (output.Error != "")
                                            {
                                                fileLogInfo += "检查报盘进程失败，请确定报盘进程是否存在\n";
                                                AllTransLog.Add(new LogInfo(trans_name_node + "停止报盘进程失败：检查报盘进程失败，请确定报盘进程是否存在", true));
                                            }
                                            else if (output.Result != "" && (isSlave && output.Result.Contains("-s 1") || !isSlave && output.Result.Contains("-s 0")))
                                            {
                                                fileLogInfo += "检查报盘进程失败，报盘进程存在：\n";
                                                AllTransLog.Add(new LogInfo(trans_name_node + "停止报盘进程失败", true));
                                            }
                                            else
                                            {
                                                fileLogInfo += "报盘进程强制停止成功：\n";
                                                AllTransLog.Add(new LogInfo(trans_name_node + "报盘进程停止成功", false));
                                            }
                                        }
                                        else
                                        {
                                            // No line for the active side means nothing is left to
                                            // stop, which is reported as a successful stop.
                                            fileLogInfo += "报盘进程不存在：\n";
                                            AllTransLog.Add(new LogInfo(trans_name_node + "报盘进程停止成功", false));
                                        }
                                    }
                                    else
                                    {
                                        // An empty lookup falls back to the timeout message, which
                                        // asks the user to check the stop by hand.
                                        AllTransLog.Add(new LogInfo(trans_name_node + "报盘进程停止失败！执行停止报盘进程命令超时，请检查报盘进程是否停止成功", true));
                                    }
                                }
                                else
                                {
                                    AllTransLog.Add(new LogInfo(fileLogInfo, true));
                                }
                                // The output of whichever command ran last is appended to the file
                                // text after the UI line has been posted.
                                if (output != null)
                                {
                                    fileLogInfo += output.Result;
                                }
                            }));
                        }
                        finally
                        {
                            if (ssh != null)
                            {
                                ssh.Disconnect();
                            }
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                WriteLog("停止报盘进程", fileLogInfo);
                                count--;
                                if (count <= 0)
                                {
                                    ButtonEnable = true;
                                }
                            }));
                        }
                    }));
                    t.Start();
                }
            }
        }

        //写操作日志文件
        public void WriteLog(string fileName, string strLog)
        {
            // Appends one entry to Users/<OperatorNo>/bpLogs/<yyyy-MM-dd>/<fileName>.log, relative
            // to the process's current directory, and creates the date folder on first use. An
            // entry is the local timestamp, a colon, the text and a blank line. Every exception is
            // swallowed so a failed write never reaches the caller, and the finally closes the
            // writer before the stream.
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                //获取操作员专属目录
                var dir = "Users/"+HsufContext.CurrOpeartor.OperatorNo+"/bpLogs/" + System.DateTime.Now.ToString("yyyy-MM-dd");

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                var fileLoger = dir + "/" + fileName + ".log";
                //找到文件
                if (File.Exists(fileLoger))
                {

                    // The folder date and the timestamp each read DateTime.Now separately. The
                    // timestamp uses the current culture's default format.
                    fs = new FileStream(fileLoger, FileMode.Append, FileAccess.Write);
                }
                else
                {
                    //进程文件不存在则创建
                    fs = new FileStream(fileLoger, FileMode.Create, FileAccess.Write);
                }
                //写日志
                sw = new StreamWriter(fs);
                //设定好日志格式
                sw.Write(System.DateTime.Now.ToString() + ":");
                sw.WriteLine(strLog);
                sw.WriteLine();
            }
            catch (Exception)
            {
            }
            finally
            {
                //关闭流
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        // 执行清库
        private void CleanDb()
        {
            // For each checked leaf, a thread works through backend commands only. It reads the
            // system init_date (850000) and the trans's first parameter row (850154), then runs
            // 790008 once and again for each further row while sql_count is not -1. Last, it
            // stores init_date as the clear date with 790001 ActionIn 5. Any failed or empty reply
            // throws and ends that trans's sequence, so the clear date is written only after every
            // 790008 call succeeded.
            if (CheckedTreeData.Count <= 0)
            {
                HsMessageBox.Show("请选择要清库的报盘！");
                return;
            }
            var count = CheckedTreeData.Where(o => o.Field.Equals("trans_name")).Count();
            if (count > 0)
            {
                ButtonEnable = false;
            }
            foreach (UftTreeModel chooseInfo in CheckedTreeData)
            {
                if (chooseInfo.Field.Equals("trans_name")) {
                    Thread t = new Thread(new ThreadStart(() =>
                    {

                        var trans_name = chooseInfo.Value;
                        string trans_name_node = "";
                        string ospf_name = "";
                        if (isSlave)
                        {
                            trans_name_node = "[" + trans_name + "#1]";
                            ospf_name = trans_name + "#1";
                        }
                        else {
                            trans_name_node = "[" + trans_name + "#0]";
                            ospf_name = trans_name + "#0";
                        }
                        string fileLogInfo = null;
                        try
                        {
                            //设置系统编码
                            UftTransManagerContext.CmdManger.system_no = SystemNode.SystemNo;
                            //获取UFT系统参数表
                            IWorkResult<Info_850000> ret_850000 = UftTransManagerContext.CmdManger.Command_850000.ExecuteSync(new Request_850000());
                            if (ret_850000.IsError)
                            {
                                throw new Exception("获取UFT系统参数错误！功能号850000，" + ret_850000.ErrorMessage);
                            }
                            if (ret_850000.Result == null)
                            {
                                throw new Exception("获取UFT系统参数为空，功能号850000，");
                            }
                            // An init_date below 1 counts as a failed lookup. The accepted value
                            // becomes InitDate for every 790008 call and ClearDate for the final
                            // 790001.
                            if (ret_850000.Result.init_date < 1)
                            {
                                throw new Exception("获取UFT系统参数失败，功能号850000，");
                            }
                            int uft_init_date = ret_850000.Result.init_date;
                            IWorkResult<List<Info_850154>> ret_850154 = UftTransManagerContext.CmdManger.Command_850154.ExecuteSync(new Request_850154() { TransName = trans_name });
                            if (ret_850154.IsError)
                            {
                                throw new Exception("获取清库日期错误，功能号850154，" + ret_850154.ErrorMessage);
                            }
                            if (ret_850154.Result == null)
                            {
                                throw new Exception("获取清库日期参数为空，功能号850154！");

                            }
                            if (ret_850154.Result.Count == 0)
                            {
                                throw new Exception("获取清库日期参数为空，功能号850154！");

                            }
                            List<Info_850154> trans = ret_850154.Result;
                            // Only the first row is used, and it must belong to the requested
                            // trans; a row for another name stops the sequence.
                            if (trans[0].trans_name != trans_name)
                            {
                                throw new Exception("获取报盘参数失败，功能号850154！");
                            }
                            // sql_count from this first row decides whether more rows follow; -1
                            // means the single 790008 call below is the only one.
                            int sql_count = trans[0].sql_count;
                            // ospf_name is set only here. The loop below refreshes every other
                            // field from each new row but never touches ospf_name, so all calls
                            // keep the side chosen at the start.
                            var request_790008 = new Request_790008()
                            {
                                TblWtqr = trans[0].tbl_wtqr,
                                Cj = trans[0].cj,
                                InitDate = uft_init_date,
                                TblCj = trans[0].tbl_cj,
                                QueueType = trans[0].queue_type,
                                Wt = trans[0].wt,
                                Pwd = trans[0].pwd,
                                ExchangeType = trans[0].exchange_type,
                                TblPub = trans[0].tbl_pub,
                                TblJgflag = trans[0].tbl_jgflag,
                                UserName = trans[0].user_name,
                                TradeDll = trans[0].trade_dll,
                                TransName = trans[0].trans_name,
                                Wtqr = trans[0].wtqr,
                                DataSource = trans[0].data_source,
                                Hq = trans[0].hq,
                                TblWt = trans[0].tbl_wt,
                                TransplatType = trans[0].transplat_type,
                                ClearTime = trans[0].clear_time,
                                ospf_name = ospf_name
                            };
                            var ret_Cmd790008 = UftTransManagerContext.CmdManger.Command_790008.ExecuteSync(request_790008);
                            if (ret_Cmd790008.IsError)
                            {
                                throw new Exception("执行清库功能失败！功能号790008，" + ret_Cmd790008.ErrorMessage);
                            }
                            if (ret_Cmd790008.Result == null)
                            {
                                throw new Exception("执行清库功能失败，功能号790008，");
                            }
                            // A reply counts as failed when error_no is non-zero, or when
                            // error_info equals 报盘清库失败 even though error_no is 0.
                            if (ret_Cmd790008.Result.error_no != 0 || ret_Cmd790008.Result.error_info == "报盘清库失败")
                            {
                                throw new Exception("执行清库功能失败，功能号790008，" + ret_Cmd790008.Result.error_info);
                            }
                            // Each pass asks 850154 for the row at PositionInt = sql_count,
                            // refills the request from that row, runs 790008 again and continues
                            // with the row's own sql_count. Example: the first row has sql_count 2
                            // and the position-2 row returns -1, so 790008 runs twice in total.
                            while (sql_count != -1)
                            {
                                var ret_850154_2 = UftTransManagerContext.CmdManger.Command_850154.ExecuteSync(new Request_850154() { TransName = trans_name, PositionInt = sql_count });
                                if (ret_850154_2.IsError)
                                {
                                    throw new Exception("获取清库日期错误，功能号850154，" + ret_850154_2.ErrorMessage);
                                }
                                if (ret_850154_2.Result == null)
                                {
                                    throw new Exception("获取清库日期参数为空，功能号850154！");

                                }
                                if (ret_850154_2.Result.Count == 0)
                                {
                                    throw new Exception("获取清库日期参数为空，功能号850154！");

                                }
                                List<Info_850154> trans_2 = ret_850154_2.Result;
                                if (trans_2[0].trans_name != trans_name)
                                {
                                    throw new Exception("获取报盘参数失败，功能号850154！");
                                }
                                sql_count = trans_2[0].sql_count;
                                request_790008.TblWtqr = trans_2[0].tbl_wtqr;
                                request_790008.Cj = trans_2[0].cj;
                                request_790008.InitDate = uft_init_date;
                                request_790008.TblCj = trans_2[0].tbl_cj;
                                request_790008.QueueType = trans_2[0].queue_type;
                                request_790008.Wt = trans_2[0].wt;
                                request_790008.Pwd = trans_2[0].pwd;
                                request_790008.ExchangeType = trans_2[0].exchange_type;
                                request_790008.TblPub = trans_2[0].tbl_pub;
                                request_790008.TblJgflag = trans_2[0].tbl_jgflag;
                                request_790008.UserName = trans_2[0].user_name;
                                request_790008.TradeDll = trans_2[0].trade_dll;
                                request_790008.TransName = trans_2[0].trans_name;
                                request_790008.Wtqr = trans_2[0].wtqr;
                                request_790008.DataSource = trans_2[0].data_source;
                                request_790008.Hq = trans_2[0].hq;
                                request_790008.TblWt = trans_2[0].tbl_wt;
                                request_790008.TransplatType = trans_2[0].transplat_type;
                                request_790008.ClearTime = trans_2[0].clear_time;
                                var ret_Cmd790008_2 = UftTransManagerContext.CmdManger.Command_790008.ExecuteSync(request_790008);
                                if (ret_Cmd790008_2.IsError)
                                {
                                    throw new Exception("执行清库功能失败！功能号790008，" + ret_Cmd790008_2.ErrorMessage);
                                }
                                if (ret_Cmd790008_2.Result == null)
                                {
                                    throw new Exception("执行清库功能失败，功能号790008，");
                                }
                                if (ret_Cmd790008_2.Result.error_no != 0 || ret_Cmd790008_2.Result.error_info == "报盘清库失败")
                                {
                                    throw new Exception("执行清库功能失败，功能号790008，" + ret_Cmd790008_2.Result.error_info);
                                }
                            }
                            // ClearDate is the init_date read at the start. A successful clean
                            // therefore leaves the clear date equal to the system init date, which
                            // StartTransServer requires before it starts anything.
                            var ret_Cmd790001 = UftTransManagerContext.CmdManger.Command_790001.ExecuteSync(new Request_790001() { ActionIn = 5, TransName = trans_name, ClearDate = uft_init_date });
                            if (ret_Cmd790001.IsError)
                            {
                                throw new Exception("执行更新清库日期功能失败！功能号790001，" + ret_Cmd790001.ErrorMessage);
                            }
                            if (ret_Cmd790001.Result == null)
                            {
                                throw new Exception("执行更新清库日期功能失败，功能号790001，");
                            }
                            fileLogInfo = trans_name_node + "报盘清库成功，修改清库日期成功！";
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                AllTransLog.Add(new LogInfo(fileLogInfo, false));
                            }));
                        }
                        catch (Exception e)
                        {
                            // CR and LF are flattened to spaces only in the UI line; the file log
                            // written in finally keeps the original text.
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                fileLogInfo = trans_name_node + "报盘清库失败！" + e.Message;
                                AllTransLog.Add(new LogInfo(fileLogInfo.Replace('\r', ' ').Replace('\n', ' '), true));
                            }));
                        }
                        finally
                        {
                            // Runs whether the clean succeeded or not, so every thread writes its
                            // file entry and counts down exactly once.
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                WriteLog("报盘清库", fileLogInfo);
                                count--;
                                if(count<=0){
                                    ButtonEnable = true;
                                }
                            }));
                        }
                    }));
                    t.Start();
                }
            }       
        }

        //启动和停止报盘服务
        private void StartTransServer() {
            // For each checked leaf, a thread requires the system init_date (850000) to equal the
            // trans's clear_date from 850154. It then queries 850040 and sends 790006 with Status
            // '1' when that query returned a program row and '0' otherwise. Last, it polls 790009
            // until the trans reaches Status 3.
            if (CheckedTreeData.Count <= 0)
            {
                HsMessageBox.Show("请选择要启动服务的报盘！");
                return;
            }
            var count = CheckedTreeData.Where(o => o.Field.Equals("trans_name")).Count();
            if (count > 0)
            {
                ButtonEnable = false;
            }
            foreach (UftTreeModel chooseInfo in CheckedTreeData)
            {
                if (chooseInfo.Field.Equals("trans_name"))
                {
                    Thread t = new Thread(new ThreadStart(() =>
                    {
                        var trans_name = chooseInfo.Value;
                        var trans_name_node = "";
                        string ospf_name = "";
                        if (isSlave)
                        {
                            trans_name_node = "[" + trans_name + "#1]";
                            ospf_name = trans_name + "#1";
                        }
                        else
                        {
                            trans_name_node = "[" + trans_name + "#0]";
                            ospf_name = trans_name + "#0";
                        }
                        string fileLogInfo = null;
                        try
                        {
                            //设置系统编码
                            UftTransManagerContext.CmdManger.system_no = SystemNode.SystemNo;
                            //发送命令
                            //获取UFT系统参数表
                            var ret_850000 = UftTransManagerContext.CmdManger.Command_850000.ExecuteSync(new Request_850000());
                            if (ret_850000.IsError)
                            {
                                throw new Exception("获取UFT系统参数错误！功能号850000，" + ret_850000.ErrorMessage);
                            }
                            if (ret_850000.Result == null)
                            {
                                throw new Exception("获取UFT系统参数为空，功能号850000，");
                            }
                            if (ret_850000.Result.init_date < 1)
                            {
                                throw new Exception("获取UFT系统参数失败，功能号850000，");
                            }
                            int uft_init_date = ret_850000.Result.init_date;
                            var ret_850154 = UftTransManagerContext.CmdManger.Command_850154.ExecuteSync(new Request_850154() { TransName = trans_name });
                            if (ret_850154.IsError)
                            {
                                throw new Exception("获取报盘参数错误，功能号850154，" + ret_850154.ErrorMessage);
                            }
                            if (ret_850154.Result == null)
                            {
                                throw new Exception("获取报盘参数为空，功能号850154！");
                            }
                            if (ret_850154.Result.Count == 0)
                            {
                                throw new Exception("获取报盘参数为空，功能号850154！");
                            }
                            var trans = ret_850154.Result;
                            // A trans not cleaned for the current init_date is refused here.
                            // Example: init_date N with clear_date N-1 throws the mismatch
                            // message, and nothing is started.
                            if (uft_init_date != trans[0].clear_date)
                            {
                                throw new Exception("UFT系统初始化日期：" + uft_init_date + "报盘" + trans_name + " 清库日期：" + trans[0].clear_date + " 不一致！！请检查日期后重新启动！");
                            }
                            if (trans[0].trans_name != trans_name)
                            {
                                throw new Exception("获取报盘参数失败，功能号850154！");
                            }
                             // The program name looked up is <trans>_<ospf_name>; for T1 on the
                             // master side it is T1_T1#0. An error reply aborts, but a null or
                             // empty result is accepted and only yields Status '0'.
                             IWorkResult<List<Info_850040>> ret_850040 = UftTransManagerContext.CmdManger.Command_850040.ExecuteSync(new Request_850040() { ProgramName = trans_name+"_"+ospf_name });
                            if (ret_850040.IsError)
                            {
                                throw new Exception("获取统一报盘仲裁状态表错误！功能号850040，" + ret_850040.ErrorMessage);
                            }
                            var ret_Cmd790006 = UftTransManagerContext.CmdManger.Command_790006.ExecuteSync(new Request_790006()
                            {
                                BranchNo = HsufContext.CurrOpeartor.OperatorBranch,
                                TransplatType = trans[0].transplat_type,
                                TransName = trans_name,
                                InitDate = trans[0].clear_date,
                                ospf_name = ospf_name,
                                Status =(ret_850040.Result!=null && ret_850040.Result.Count>0&&ret_850040.Result[0].program_name!=null)?'1':'0'
                            });
                            if (ret_Cmd790006.IsError)
                            {
                                throw new Exception("执行启动报盘服务失败！功能号790006，" + ret_Cmd790006.ErrorMessage);
                            }
                            if (ret_Cmd790006.Result == null)
                            {
                                throw new Exception("执行启动报盘服务失败，功能号790006，");
                            }
                            if (ret_Cmd790006.Result.error_no != 0)
                            {
                                throw new Exception("执行启动报盘服务失败，功能号790006，" + ret_Cmd790006.Result.error_info);
                            }
                            //检查报盘状态
                            var cmd790009Count = 0;
                            IWorkResult<Info_790009> ret_Cmd790009 = null;
                            // Polls at most 10 times and sleeps 2 seconds after each attempt that
                            // is not an error-free Status 3. A trans that never reaches 3 keeps
                            // the thread busy for about 20 seconds plus call time, and the checks
                            // after the loop judge only the last reply.
                            while (cmd790009Count < 10) {
                                cmd790009Count++;
                                ret_Cmd790009 = UftTransManagerContext.CmdManger.Command_790009.ExecuteSync(new Request_790009() { TransName = trans_name,ospf_name= ospf_name });
                                if (!ret_Cmd790009.IsError && ret_Cmd790009.Result != null && ret_Cmd790009.Result.Status==3) {
                                    break;
                                }
                                Thread.Sleep(2000);
                            }
                            if (ret_Cmd790009.IsError)
                            {
                                throw new Exception("检查报盘状态失败！功能号790009，" + ret_Cmd790009.ErrorMessage);
                            }
                            if (ret_Cmd790009.Result == null)
                            {
                                throw new Exception("检查报盘状态失败，功能号790009，");
                            }
                            // Status 3 is also the only status that DealMonitorInfo copies in
                            // full. Any other final status is raised together with its
                            // StatusDescribe.
                            if (ret_Cmd790009.Result.Status!=3) {
                                throw new Exception("报盘启动异常!报盘状态为："+ret_Cmd790009.Result.StatusDescribe+"。请检查报盘启动日志，功能号790009");
                            }
                            fileLogInfo = trans_name_node + "启动报盘服务成功！";
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                AllTransLog.Add(new LogInfo(fileLogInfo, false));
                            }));
                        }
                        catch (Exception e)
                        {
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                fileLogInfo = trans_name_node + "启动报盘服务失败！" + e.Message;
                                AllTransLog.Add(new LogInfo(fileLogInfo.Replace('\r', ' ').Replace('\n', ' '), true));
                            }));
                        }
                        finally
                        {
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                WriteLog("启动报盘服务", fileLogInfo);
                                count--;
                                if (count <= 0)
                                {
                                    ButtonEnable = true;
                                }
                            }));
                        }
                    }));
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then a thread per checked leaf sends 790007 with the trans and
        /// side name. It then polls 790009 up to 10 times, 2 seconds apart, until Status is 4; a
        /// trans that never gets there fails with its last StatusDescribe.
        /// </summary>
        private void StopTransServer()
        {
            if (CheckedTreeData.Count <= 0)
            {
                HsMessageBox.Show("请选择要停止服务的报盘！");
                return;
            }
            if (HsMessageBox.Show("确定关闭所选报盘机吗？", "询问", MessageBoxButton.OKCancel, MessageBoxImage.Question, System.Windows.MessageBoxResult.Cancel) == System.Windows.MessageBoxResult.Cancel)
            {
                return;
            }
            var count = CheckedTreeData.Where(o => o.Field.Equals("trans_name")).Count();
            if (count > 0)
            {
                ButtonEnable = false;
            }
            foreach (UftTreeModel chooseInfo in CheckedTreeData)
            {
                if (chooseInfo.Field.Equals("trans_name"))
                {
                    Thread t = new Thread(new ThreadStart(() =>
                    {
                        var trans_name = chooseInfo.Value;
                        var trans_name_node = "";
                        string ospf_name = "";
                        if (isSlave)
                        {
                            trans_name_node = "[" + trans_name + "#1]";
                            ospf_name = trans_name + "#1";
                        }
                        else
                        {
                            trans_name_node = "[" + trans_name + "#0]";
                            ospf_name = trans_name + "#0";
                        }
                        string fileLogInfo = null;
                        try
                        {
                            //设置系统编码
                            UftTransManagerContext.CmdManger.system_no = SystemNode.SystemNo;
                            //发送命令
                            var ret_Cmd790007 = UftTransManagerContext.CmdManger.Command_790007.ExecuteSync(new Request_790007() {
                                TransName = trans_name,
                                ospf_name=ospf_name
                            });
                            if (ret_Cmd790007.IsError)
                            {
                                throw new Exception("执行停止报盘服务失败！功能号790007，" + ret_Cmd790007.ErrorMessage);
                            }
                            // A null or empty result list is a failure, because the first row is
                            // needed both for error_no and for the success text.
                            if (ret_Cmd790007.Result == null || ret_Cmd790007.Result.Count<=0)
                            {
                                throw new Exception("执行停止报盘服务失败，功能号790007，");
                            }
                            if (ret_Cmd790007.Result[0].error_no != 0)
                            {
                                throw new Exception("执行停止报盘服务失败，功能号790007，" + ret_Cmd790007.Result[0].error_info);
                            }
                            //检查报盘状态
                            var cmd790009Count = 0;
                            IWorkResult<Info_790009> ret_Cmd790009 = null;
                            while (cmd790009Count < 10)
                            {
                                cmd790009Count++;
                                ret_Cmd790009 = UftTransManagerContext.CmdManger.Command_790009.ExecuteSync(new Request_790009() {TransName = trans_name,ospf_name=ospf_name });
                                if (!ret_Cmd790009.IsError && ret_Cmd790009.Result != null && ret_Cmd790009.Result.Status == 4)
                                {
                                    break;
                                }
                                Thread.Sleep(2000);
                            }
                            if (ret_Cmd790009.IsError)
                            {
                                throw new Exception("检查报盘状态失败！功能号790009，" + ret_Cmd790009.ErrorMessage);
                            }
                            if (ret_Cmd790009.Result == null)
                            {
                                throw new Exception("检查报盘状态失败，功能号790009，");
                            }
                            if (ret_Cmd790009.Result.Status != 4)
                            {
                                throw new Exception("报盘停止异常!报盘状态为：" + ret_Cmd790009.Result.StatusDescribe + "。请检查报盘停止日志，功能号790009");
                            }
                            // The first row's error_info from 790007 is appended even on success,
                            // so any note the server returns appears in both logs.
                            fileLogInfo = trans_name_node + "停止报盘服务成功！" + ret_Cmd790007.Result[0].error_info;
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                AllTransLog.Add(new LogInfo(fileLogInfo, false));
                            }));
                        }
                        catch (Exception e)
                        {
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                fileLogInfo = trans_name_node + "停止报盘服务失败！" + e.Message;
                                // As in the other actions, only the UI copy has CR and LF
                                // flattened; the file entry from finally keeps the full message.
                                AllTransLog.Add(new LogInfo(fileLogInfo.Replace('\r', ' ').Replace('\n', ' '), true));
                            }));
                        }
                        finally
                        {
                            CurrentPlugin.Dispatcher.Invoke(new Action(() =>
                            {
                                WriteLog("停止报盘服务", fileLogInfo);
                                count--;
                                if (count <= 0)
                                {
                                    ButtonEnable = true;
                                }
                            }));
                        }
                    }));
                    t.Start();
                }
            }
        }
        #endregion
    }
}
