/*
 * Checks domain helpers that need no back end: grouping rows into a check tree level by level, the
 * error raised when the host lists no UFT system, and the colour a log line gets. The second test
 * clears the static HsufContext.UftSystems, which is process-wide state.
 */
using System.Collections.Generic;
using System.Linq;
using HSUF.Framework;
using WelneDor.Domain.Common;
using WelneDor.TransManager.Model;
using WelneDor.TransManager.Sdk.Model;
using Xunit;

namespace WelneDor.TransManager.Tests
{
    public class DomainTests
    {
        [Fact]
        public void ListGroupbyUftTree_GroupsLevelByLevelUnderOneRoot()
        {
            // Two rows share exchange 1 and differ only by trans_name, and the third has exchange
            // 2. The expected tree is a root, then operator 1, then exchanges 1 and 2, then under
            // exchange 1 one platform a holding sh1 and sh2.
            var rows = new List<Info_790002>
            {
                new Info_790002 { operator_no = "1", en_exchange_type = "1", transplat_type = 'a', trans_name = "sh1" },
                new Info_790002 { operator_no = "1", en_exchange_type = "1", transplat_type = 'a', trans_name = "sh2" },
                new Info_790002 { operator_no = "1", en_exchange_type = "2", transplat_type = 'a', trans_name = "sz1" },
            };

            var tree = UftUtility.ListGroupbyUftTree(rows, "operator_no", "en_exchange_type", "transplat_type", "trans_name", true);

            var root = Assert.Single(tree);
            // The tree has one extra root above the operator level, and only its Field being
            // non-null is checked here.
            Assert.NotNull(root.Field);
            var op = Assert.Single(root.Children);
            Assert.Equal(("operator_no", "1"), (op.Field, op.Value));
            Assert.Equal(new[] { "1", "2" }, op.Children.Select(o => o.Value));
            var plat = Assert.Single(op.Children[0].Children);
            Assert.Equal(("transplat_type", "a"), (plat.Field, plat.Value));
            Assert.Equal(new[] { "sh1", "sh2" }, plat.Children.Select(o => o.Value));
            // trans_name is the innermost level, so its nodes must be leaves.
            Assert.All(plat.Children, o => { Assert.Equal("trans_name", o.Field); Assert.Empty(o.Children); });
        }

        [Fact]
        public void GetAllUftSysNode_ThrowsHsExceptionWhenHostHasNoNode()
        {
            // Empties the shared static dictionary so the call sees no node. Any later reader in
            // the same process also sees it empty.
            HsufContext.UftSystems.Clear();

            var e = Assert.Throws<HsException>(() => UftFunc.GetAllUftSysNode());

            // Only checks that some message is given, not its wording.
            Assert.False(string.IsNullOrEmpty(e.Message));
        }

        [Fact]
        public void LogInfo_WarningsAreRedOthersBlack()
        {
            // The one-argument constructor gives Red, and passing false as the second argument
            // gives Black.
            Assert.Equal("Red", new LogInfo("失败").color);
            Assert.Equal("Black", new LogInfo("成功", false).color);
        }
    }
}
