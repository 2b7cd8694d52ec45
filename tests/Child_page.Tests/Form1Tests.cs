/*
 * Checks how the seller window page.Form1 records the sign-in state of the shop named by
 * GlobalParams.DpName in the code column of Dp_Info; Code reads that column back for shopA. The
 * first test also starts a second copy of the program under mono for shopB in its own folder. It
 * checks that this copy outlives the sign-in and ends when the window closes. The second test
 * drops Dp_Info and checks that the window stays open once timer3 has stopped.
 */
using Pdd;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Child_page.Tests
{
    public class Form1Tests
    {
        private static string Code(string db)
        {
            DataTable dt = page.SQLiteHelper.QueryData("select code from Dp_Info where Dp_no=@Dp_no", new List<SQLiteParameter> { new SQLiteParameter("@Dp_no", "shopA") }, db);
            // Rows[0] throws if shopA has no row, so the row has to exist before any polling.
            return dt.Rows[0]["code"].ToString();
        }

        [Fact]
        public void TheShopsSignInStateFollowsTheSellerCentre()
        {
            string db = Path.Combine(Workspace.Fresh(), "dp.sqlite");
            // The row starts with an empty code, so "0" and then "1" can only come from the
            // window. The phone and password match the sign-in link loaded below.
            page.SQLiteHelper.CUDData("insert into Dp_Info (Dp_no,code,phone,password) values ('shopA','','shopA','shopA-pass')", db);
            GlobalParams.DpName = "shopA";
            // Another shop's window, started as the program is, in a folder of its own.
            string otherFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "child_page_tests", "shopB-" + Path.GetRandomFileName())).FullName;
            // The second copy runs in a working folder of its own, with a copy of the workspace's
            // settings.ini.
            File.Copy(Path.Combine(Path.GetDirectoryName(db), "settings.ini"), Path.Combine(otherFolder, "settings.ini"));
            // The shop name shopB is passed as the program's only argument.
            Process other = Process.Start(new ProcessStartInfo("mono", typeof(page.Program).Assembly.Location + " shopB") { UseShellExecute = false, WorkingDirectory = otherFolder });
            using (UiThread ui = new UiThread(() => new page.Form1()))
            {
                // Not signed in: the seller centre sends the browser to its sign-in page.
                Workspace.Until(() => Code(db) == "0");
                ui.Invoke(() => ui.Field<CefSharp.WinForms.ChromiumWebBrowser>("webBrowser1").Load("https://sellertw.shopeesz.com/account/signin?username=shopA&password=shopA-pass"));
                Workspace.Until(() => Code(db) == "1");
                Assert.False(other.HasExited);
            }
            // Closing the window ends every Child_page.
            Workspace.Until(() => other.HasExited);
        }

        [Fact]
        public void TheSignInPageWithoutTheShopTableLeavesTheWindowOpen()
        {
            string db = Path.Combine(Workspace.Fresh(), "dp.sqlite");
            page.SQLiteHelper.CUDData("drop table Dp_Info", db);
            GlobalParams.DpName = "shopA";
            using (UiThread ui = new UiThread(() => new page.Form1()))
            {
                // timer3 stops itself once it has looked the shop up for the sign-in page.
                Workspace.Until(() => !ui.Invoke(() => ui.Field<System.Windows.Forms.Timer>("timer3").Enabled));
                // A short wait after timer3 stops gives time for any close it started, before
                // Closed is checked.
                System.Threading.Thread.Sleep(500);
                Assert.False(ui.Closed);
            }
        }
    }
}
