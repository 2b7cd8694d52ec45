/*
 * Checks that a fresh start builds both the shop and the order database with their expected
 * columns. Both files open through Pdd.common's SQLiteHelper, but page.SQLiteHelper throws on
 * them, which the test takes as the sign that they are encrypted.
 */
using Pdd.common;
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Child_page.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesTheEncryptedShopAndOrderDatabases()
        {
            Workspace.Fresh();
            // Asked for the shop table without a name, the helper finds it made already.
            SQLiteHelper.CreateDg_Table("");
            DataTable shops = SQLiteHelper.QueryData("select * from Dg_Info", Helper.GetValue("Dp_DbName"));
            DataTable orders = SQLiteHelper.QueryData("select * from order_info", Helper.GetValue("orderdata_DbName"));
            Assert.Contains("access_token", shops.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Contains("waybill_no", orders.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The same query and file that succeeded above must throw when run through the page
            // namespace's helper.
            Assert.ThrowsAny<Exception>(() => page.SQLiteHelper.QueryData("select * from Dg_Info", Helper.GetValue("Dp_DbName")));
            Assert.ThrowsAny<Exception>(() => page.SQLiteHelper.QueryData("select * from order_info", Helper.GetValue("orderdata_DbName")));
        }
    }
}
