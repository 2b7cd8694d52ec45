/*
 * Creates the program's password-protected SQLite files in the working folder and runs SQL against
 * them. CreateDataBase, CreateDataBase2 and CreateDataBase3 each build one or two fixed file
 * paths. On first run each creates the file and its table; on every run it stores the path under a
 * Helper key. The Create…_Table methods encrypt a new file with the shared key and run one CREATE
 * TABLE. The query, update and transaction methods open a fresh connection per call, setting the
 * same key before opening, against either a given path or the path stored under "dataBaseName".
 * The setup methods must run before any call that reads a stored path back through
 * Helper.GetValue.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;


namespace Pdd.common
{
    /// <summary>
    /// 模块名称:SQLite数据库函数类
    /// </summary> 
    public class SQLiteHelper
    {
        /// <summary>
        /// Shared key for every file. The Create…_Table methods pass it to ChangePassword right
        /// after opening a new file, and every other method passes it to SetPassword before Open. A
        /// file encrypted with one key cannot be read by connections opened with a different one,
        /// so changing this value leaves files made earlier unreadable through this class.
        /// </summary>
        private static string key_mima = "YOUR_DATABASE_PASSWORD";

        /// <summary>
        /// SQLite创建数据库
        /// </summary>
        public static void CreateDataBase()
        {
            // The path comes from the current working directory, not from the executable's
            // location. Starting the program from another folder therefore creates and uses a
            // different file.
            string dp_path = System.IO.Directory.GetCurrentDirectory() + "\\Dp.sqlite";//exe当前路径

            // First run: the empty file is made and its path stored, then CreateDg_Table encrypts
            // it and adds Dg_Info. The path must be saved before that call, since CreateDg_Table
            // reads Dp_DbName back instead of using its argument.
            if (!File.Exists(dp_path))
            {
                SQLiteConnection.CreateFile(dp_path);
                Helper.SaveValue("Dp_DbName", dp_path);
                CreateDg_Table(dp_path);

            }
            else
            {
                // Existing file: the path is stored again, then Dg_Info is upgraded. Each check
                // searches the table's saved CREATE statement in sqlite_master for the column's
                // text. A file made before phone or password existed gets the column through ALTER
                // TABLE, while a file made with them matches and is left alone.
                Helper.SaveValue("Dp_DbName", dp_path);
                //新增微店的账号和密码存储
                DataTable dtphone = QueryData("select * from sqlite_master where name = 'Dg_Info' and sql like '%phone%' ", Helper.GetValue("Dp_DbName"));
                if (dtphone.Rows.Count == 0)
                {
                    // Both names arrive already wrapped in single quotes and are placed into the
                    // ALTER TABLE text as they are. Add_ziduan gives the new column the type
                    // NVARCHAR(500) and ignores whether CUDData reports changed rows.
                    Add_ziduan("'Dg_Info'", "'phone'", Helper.GetValue("Dp_DbName"));
                }
                DataTable dtpws = QueryData("select * from sqlite_master where name = 'Dg_Info' and sql like '%password%' ", Helper.GetValue("Dp_DbName"));
                if (dtpws.Rows.Count == 0)
                {
                    Add_ziduan("'Dg_Info'", "'password'", Helper.GetValue("Dp_DbName"));
                }

            }
            // The second file, Cgname.sqlite, follows the same create-or-store pattern but has no
            // upgrade step. On first run, CreateCgname_Table adds Account_Info using the path it
            // is passed.
            string name_path = System.IO.Directory.GetCurrentDirectory() + "\\Cgname.sqlite";//exe当前路径

            if (!File.Exists(name_path))
            {
                SQLiteConnection.CreateFile(name_path);
                Helper.SaveValue("Cgname_DbName", name_path);
                CreateCgname_Table(name_path);
            }
            else
            {
                Helper.SaveValue("Cgname_DbName", name_path);
            }
        }

        /// <summary>
        /// mail数据库
        /// </summary>
        /// <param name="Db_Name"></param>
        public static void CreateMail_Table(string Db_Name)
        {
            // Expects a just-created, unencrypted file: the connection opens without a key,
            // ChangePassword then encrypts the file with key_mima, and only afterwards is the
            // table created. On a file that already has a key, or already holds Mail_Info, one of
            // these steps fails and the exception reaches the caller.
            string constr = "data source=" + Db_Name;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE Mail_Info");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");

                sb.Append("title NVARCHAR(500),");
                sb.Append("xuhao NVARCHAR(500),");
                sb.Append("save_time NVARCHAR(500),");
                sb.Append("state NVARCHAR(500)");
          
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged, after the connection is closed.
                sld_Connection.Close();
                throw;
            }
        }

        /// <summary>
        /// Sets up two independent files, orderdata.sqlite and Mail.sqlite, in the same way: on
        /// first run create the file and build its table, otherwise only store the path. The keys
        /// are orderdata_DbName and MailDb. An existing file is not checked for its table, so a
        /// file left empty by a failed first run stays without one.
        /// </summary>
        public static void CreateDataBase2()
        {
            string ordrpath = System.IO.Directory.GetCurrentDirectory() + "\\orderdata.sqlite";//exe当前路径

            if (!File.Exists(ordrpath))
            {
                SQLiteConnection.CreateFile(ordrpath);
                // Must come before Createorderdata_Table, which reads this key instead of using
                // its argument.
                Helper.SaveValue("orderdata_DbName", ordrpath);
                Createorderdata_Table(ordrpath);
            }
            else
            {
                Helper.SaveValue("orderdata_DbName", ordrpath);
            }

            string mailpath = System.IO.Directory.GetCurrentDirectory() + "\\Mail.sqlite";//exe当前路径

            if (!File.Exists(mailpath))
            {
                SQLiteConnection.CreateFile(mailpath);
                // CreateMail_Table uses the path it is given, so here the order of saving and
                // creating does not matter.
                Helper.SaveValue("MailDb", mailpath);
                CreateMail_Table(mailpath);
            }
            else
            {
                Helper.SaveValue("MailDb", mailpath);
            }
        }

        /// <summary>
        /// Same create-or-store pattern for goodsdata.sqlite, whose path is stored under
        /// goodsdata_DbName.
        /// </summary>
        public static void CreateDataBase3()
        {
            string goodspath = System.IO.Directory.GetCurrentDirectory() + "\\goodsdata.sqlite";//exe当前路径


            if (!File.Exists(goodspath))
            {
                SQLiteConnection.CreateFile(goodspath);
                // Saved first because CreategoodsUr_Table reads the path back from this key.
                Helper.SaveValue("goodsdata_DbName", goodspath);
                CreategoodsUr_Table(goodspath);
            }
            else
            {
                Helper.SaveValue("goodsdata_DbName", goodspath);
            }
        }

        /// <summary>
        /// 订单数据库
        /// </summary>
        /// <param name="orderdataDb"></param>
        public static void Createorderdata_Table(string orderdataDb)
        {
            // The argument is overwritten with the stored orderdata_DbName path, so the value
            // passed by the caller has no effect. CreateDataBase2 stores that path just before
            // calling.
            orderdataDb = Helper.GetValue("orderdata_DbName");

            string constr = "data source=" + orderdataDb;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                // One wide table for orders. Every column except id is text, including times,
                // quantities and prices, so SQL sorting and comparison on them work on strings;
                // for example, '10' sorts before '9'.
                sb.Append("CREATE TABLE order_info");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("order_source NVARCHAR(500),");

                sb.Append("shop_name NVARCHAR(500),");
                sb.Append("shop_id NVARCHAR(500),");
                sb.Append("order_no NVARCHAR(500),");
                sb.Append("deal_time NVARCHAR(500),");
                sb.Append("order_state NVARCHAR(500),");
                sb.Append("sendgoods_time NVARCHAR(500),");
                sb.Append("signin_time NVARCHAR(500),");
                sb.Append("shangyoushouhoustatu NVARCHAR(500),");//商户返回的售后状态
                sb.Append("aftersale_time NVARCHAR(500),");
                sb.Append("goods_id NVARCHAR(500),");
                sb.Append("goods_name NVARCHAR(500),");
                sb.Append("number NVARCHAR(500),");
                sb.Append("deal_price NVARCHAR(500),");
                sb.Append("specs1 NVARCHAR(500),");
                sb.Append("specs2 NVARCHAR(500),");
                sb.Append("specs3 NVARCHAR(500),");
                sb.Append("ZT_url NVARCHAR(500),");
                sb.Append("receive_info NVARCHAR(500),");

                sb.Append("order_remark NVARCHAR(500),");
                sb.Append("taobao_order_no NVARCHAR(500),");
                sb.Append("delivery_company NVARCHAR(500),");
                sb.Append("waybill_no NVARCHAR(500),");
                sb.Append("purchase_zh NVARCHAR(500),");

                sb.Append("purchase_url NVARCHAR(500),");
                sb.Append("purchase_time NVARCHAR(500),");
                sb.Append("purchase_price NVARCHAR(500),");
                sb.Append("hand_update_state NVARCHAR(500),");
                sb.Append("hand_update_time NVARCHAR(500),");
                sb.Append("shouhoustatu NVARCHAR(500),");
                sb.Append("caigoustatu NVARCHAR(500),");
                sb.Append("phone NVARCHAR(500),");

                sb.Append("name NVARCHAR(500),");
                sb.Append("saleid NVARCHAR(500),");
                sb.Append("errormessage NVARCHAR(500),");
                // SQLite ignores the length in NVARCHAR(n), so neither this 5000 nor the 500 used
                // elsewhere limits what can be stored.
                sb.Append("cookie_str NVARCHAR(5000),");

                sb.Append("yuliu1 NVARCHAR(500),");
                sb.Append("yuliu2 NVARCHAR(500),");
                sb.Append("yuliu3 NVARCHAR(500),");
                sb.Append("yuliu4 NVARCHAR(500),");
                sb.Append("yuliu5 NVARCHAR(500)");
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();
            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }
        }

        /// <summary>
        /// 创建goodsUrl数据库
        /// </summary>
        /// <param name="goodsUrDb"></param>
        public static void CreategoodsUr_Table(string goodsUrDb)
        {
            // As in Createorderdata_Table, the argument is replaced by the path stored under
            // goodsdata_DbName.
            goodsUrDb = Helper.GetValue("goodsdata_DbName");

            string constr = "data source=" + goodsUrDb;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE goodsUrl");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("goodsid NVARCHAR(500),");
                sb.Append("goodsurl1 NVARCHAR(500),");
                sb.Append("goodsurl2 NVARCHAR(500),");
                sb.Append("goodsurl3 NVARCHAR(500),");
                sb.Append("skumap NVARCHAR(500),");
                // updatetime and yuliu3 have INTEGER affinity, so SQLite stores integer-looking
                // values there as integers, and they compare numerically, unlike the text columns.
                sb.Append("updatetime INTEGER,");
    
                sb.Append("yuliu1 NVARCHAR(500),");
                sb.Append("yuliu2 NVARCHAR(500),");
                sb.Append("yuliu3 INTEGER");
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();
            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }
        }

        /// <summary>
        /// 创建Dp数据库
        /// </summary>
        /// <param name="Db_Name"></param>
        public static void CreateDp_Table(string Db_Name)
        {
            // Builds the same columns as CreateDg_Table, minus phone and password. SQLite compares
            // table names without regard to case, so Dg_info here and Dg_Info there are the same
            // name, and only one of the two can exist in a file.
            string constr = "data source=" + Db_Name;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE Dg_info");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("Dp_id NVARCHAR(500),");
                sb.Append("Dp_no NVARCHAR(500),");
                sb.Append("Dp_type NVARCHAR(500),");
                // An insert that leaves ShouQuan_state out stores the text '0'; other omitted
                // columns are NULL.
                sb.Append("ShouQuan_state NVARCHAR(10) default('0'),");
                sb.Append("access_token NVARCHAR(500),");
                sb.Append("code NVARCHAR(500),");
                sb.Append("expire NVARCHAR(500),");
                sb.Append("refresh_token NVARCHAR(500),");
                sb.Append("ShouQuanGuoqi_time NVARCHAR(500),");
                sb.Append("save_time NVARCHAR(500),");
                sb.Append("ref_expire NVARCHAR(500),");
                sb.Append("ShuaXin_Guoqi_time NVARCHAR(500),");
                sb.Append("Dp_name NVARCHAR(500),");
                sb.Append("cookie NVARCHAR(500)");
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();


            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }


        }


        /// <summary>
        /// 创建店铺微店数据库
        /// </summary>
        /// <param name="Db_Name"></param>
        public static void CreateDg_Table(string Db_Name)
        {
            // With an empty name, CreateDataBase makes the Dp database with this table and sets the
            // Dp_DbName key, so nothing is left to create.
            if (Db_Name == "")
            {
                CreateDataBase();
                return;
            }
            // The path comes from the stored Dp_DbName value rather than the argument.
            // CreateDataBase saves that value just before calling.
            Db_Name = Helper.GetValue("Dp_DbName");
            string constr = "data source=" + Db_Name;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE Dg_Info");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("Dp_id NVARCHAR(500),");
                sb.Append("Dp_no NVARCHAR(500),");
                sb.Append("Dp_type NVARCHAR(500),");
                sb.Append("ShouQuan_state NVARCHAR(10) default('0'),");
                sb.Append("access_token NVARCHAR(500),");
                sb.Append("code NVARCHAR(500),");
                sb.Append("expire NVARCHAR(500),");
                sb.Append("refresh_token NVARCHAR(500),");
                sb.Append("ShouQuanGuoqi_time NVARCHAR(500),");
                sb.Append("save_time NVARCHAR(500),");
                sb.Append("ref_expire NVARCHAR(500),");
                sb.Append("ShuaXin_Guoqi_time NVARCHAR(500),");
                sb.Append("Dp_name NVARCHAR(500),");
                sb.Append("cookie NVARCHAR(500),");
                // New files get phone and password here from the start. Files created earlier gain
                // them through the sqlite_master checks in CreateDataBase.
                sb.Append("phone NVARCHAR(500),");
                sb.Append("password NVARCHAR(500)");
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();


            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }


        }

        /// <summary>
        /// 创建财务账号库
        /// </summary>
        /// <param name="Db_Name"></param>
        public static void CreateCgname_Table(string Db_Name)
        {
            // Uses its argument directly as the path. Account_type has INTEGER affinity, while
            // Account and pwd are text.
            string constr = "data source=" + Db_Name;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE Account_Info");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("Account_type INTEGER,");
                sb.Append("Account NVARCHAR(500),");
                sb.Append("pwd NVARCHAR(500)");
                sb.Append(")");

                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();
            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }


        }
        /// <summary>
        /// 根据数据库地址创建数据库
        /// </summary>
        /// <param name="db_name"></param>
        public static void CreateTable(string db_name)
        {
            // Creates the goods table in the file named by the argument, which must be new and
            // unencrypted because ChangePassword sets key_mima on it first. A second run on the
            // same file fails at CREATE TABLE, since goods already exists there.
            string constr = "data source=" + db_name;
            SQLiteConnection sld_Connection = new SQLiteConnection(constr);

            try
            {
                sld_Connection.Open();
                sld_Connection.ChangePassword(key_mima);
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE goods");
                sb.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.Append("goods_id NVARCHAR(500),");
                sb.Append("goods_no NVARCHAR(500),");
                // issue_state and issue_result default to the text '0' when an insert omits them.
                // Every other column is NULL unless given.
                sb.Append("issue_state NVARCHAR(10) default('0'),");
                sb.Append("issue_result NVARCHAR(500) default('0'),");

                sb.Append("goods_titile NVARCHAR(200),");
                // TEXT columns hold the longer values such as image lists and descriptions; as
                // with NVARCHAR, SQLite applies no length limit to either.
                sb.Append("goods_tellof TEXT,");
                sb.Append("goods_h_no NVARCHAR(500),");
                sb.Append("goods_price NVARCHAR(500),");
                sb.Append("goods_old_price NVARCHAR(500),");
                sb.Append("goods_colour TEXT,");
                sb.Append("goods_size TEXT,");
                sb.Append("goods_sku TEXT,");
                sb.Append("goods_property NVARCHAR(500),");//货源类型
                sb.Append("goods_master_map TEXT,");
                sb.Append("goods_sku_map TEXT,");
                sb.Append("goods_Mmaptype NVARCHAR(500),");
                sb.Append("goods_detailed_map TEXT,");
                sb.Append("goods_recommended_map TEXT,");
                sb.Append("goods_dress_map TEXT,");
                sb.Append("goods_total_map TEXT,");
                sb.Append("goods_xijie_map TEXT,");
                sb.Append("goods_chima_map TEXT,");//尺码
                sb.Append("goods_chima_shuoming NVARCHAR(300),");
                sb.Append("goods_chima_biao TEXT,");//详情
                sb.Append("goods_shichang_price NVARCHAR(500),");
                sb.Append("goods_fenlei_id NVARCHAR(200),");//宝贝分类
                sb.Append("goods_fenlei_name NVARCHAR(200),");//宝贝分类名称

                sb.Append("dianpu_fenlei_id TEXT,");//店铺分类
                sb.Append("old_goods_url TEXT,");//原地址
                sb.Append("yunfei_moban_id NVARCHAR(500),");//运费模板
                sb.Append("yunfei_moban_name NVARCHAR(200),");

                sb.Append("zhekou_type NVARCHAR(500),");
                sb.Append("zhekou_xinxi NVARCHAR(200),");

                sb.Append("guige_number NVARCHAR(500),");
                sb.Append("guige1_id NVARCHAR(500),");
                sb.Append("guige2_id NVARCHAR(500),");
                sb.Append("guige3_id NVARCHAR(500),");
                sb.Append("guige1 NVARCHAR(500),");
                sb.Append("guige2 NVARCHAR(500),");
                sb.Append("guige3 NVARCHAR(500),");

                sb.Append("tuangou_renShu NVARCHAR(500),");
                sb.Append("goods_type NVARCHAR(500),");//现货闲置
                sb.Append("chushou_type NVARCHAR(500),");//1、立即 2、定时
                sb.Append("dingshi_xiaoshou_time NVARCHAR(500),");
                sb.Append("fahuo_time NVARCHAR(500),");//48小时内付款，预计1天内发货
                sb.Append("qitian_tuihuo NVARCHAR(500),");//7天无理由退货
                sb.Append("jiayi_peishi NVARCHAR(500),");//假一赔十
                sb.Append("pinpai_id NVARCHAR(500),");
                sb.Append("yanchi_fahuo NVARCHAR(500),");
                sb.Append("yanchi_fahuo_time NVARCHAR(500),");
                sb.Append("jiankucun_type NVARCHAR(500),");
                sb.Append("qujianjia_type NVARCHAR(500),");
                sb.Append("data_type NVARCHAR(500),");
                sb.Append("total_kucun NVARCHAR(500),");
                sb.Append("save_time NVARCHAR(500),");
                sb.Append("fu_title NVARCHAR(500),");

                sb.Append("is_erShou NVARCHAR(100),");
                sb.Append("old_goods_id NVARCHAR(500),");
                sb.Append("old_goods_sku NVARCHAR(500),");
                sb.Append("old_goods_MaxPrice NVARCHAR(200),");
                sb.Append("old_goods_MinPrice NVARCHAR(200),");
                sb.Append("zhuaQu_state NVARCHAR(100)");
                sb.Append(")");
                SQLiteCommand Stel_Command = new SQLiteCommand(sb.ToString(), sld_Connection);
                Stel_Command.ExecuteNonQuery();
                sld_Connection.Close();
                Stel_Command.Dispose();
            }
            catch (Exception ex)
            {
                sld_Connection.Close();
                throw;
            }
        }

        /// <summary>
        /// SQLite增删改数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool CUDData(string sql)
        {
            bool result = false;
            // Reads the target path from the dataBaseName setting on every call, so changing that
            // setting sends later calls to another file. The key is set before Open, which the
            // provider needs in order to read an encrypted file.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));
            conn.SetPassword(key_mima);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            // ExecuteNonQuery gives the number of rows changed. The result is true only when at
            // least one row changed, so an UPDATE or DELETE that matches nothing returns false
            // rather than throwing. SQL errors are not caught and reach the caller.
            int count = cmd.ExecuteNonQuery();
            if (count > 0)
            {
                result = true;
            }
            conn.Close();
            conn.Dispose();
            cmd.Dispose();
            return result;
        }
        /// <summary>
        /// Same as the overload above but against the given file. Add_ziduan uses it for ALTER
        /// TABLE and ignores its return value.
        /// </summary>
        public static bool CUDData(string sql, string database_Name)
        {
            bool result = false;
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + database_Name);
            conn.SetPassword(key_mima);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            int count = cmd.ExecuteNonQuery();

            if (count > 0)
            {
                result = true;
            }
            conn.Close();
            conn.Dispose();
            cmd.Dispose();

            return result;
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable QueryData(string sql)
        {
            // Fills a DataTable from the dataBaseName file. Unlike the overload that takes a path,
            // it does not catch exceptions, so they reach the caller.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));

            conn.SetPassword(key_mima);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
            DataTable dataTable = new DataTable();
            // Fill reads the whole result into memory, so the table stays usable after the
            // connection is closed.
            sda.Fill(dataTable);
            conn.Close();
            conn.Dispose();
            cmd.Dispose();
            return dataTable;
        }

        /// <summary>
        /// Runs every statement on one connection inside one transaction. Either all of them
        /// commit, or the first failure rolls all of them back and the exception is rethrown. The
        /// method therefore returns true or throws, and an empty list commits an empty transaction
        /// and returns true.
        /// </summary>
        public static bool QueryTran(List<string> queryList)
        {
            SQLiteConnection sqliteCon = new SQLiteConnection("Data Source=" + Helper.GetValue("dataBaseName"));
            // The command is created before the key is set and the connection opened. Because an
            // SQLite transaction belongs to the connection, each statement this command runs joins
            // the open transaction.
            System.Data.SQLite.SQLiteCommand sqliteCmd = sqliteCon.CreateCommand();
            sqliteCon.SetPassword(key_mima);
            sqliteCon.Open();
            System.Data.SQLite.SQLiteTransaction sqlitTran = sqliteCon.BeginTransaction();
            bool result = false;
            try
            {

                foreach (string query in queryList)
                {
                    // One command object is reused; only its text changes between statements.
                    sqliteCmd.CommandText = query;
                    sqliteCmd.ExecuteNonQuery();
                }

                sqlitTran.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                sqlitTran.Rollback();
                result = false;
                throw ex;
            }
            finally
            {
                sqliteCmd.Dispose();
                sqliteCon.Close();
            }

            return result;
        }


        /// <summary>
        /// SQLite增删改数据--带参数批量提交
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, List<SQLiteParameter> para)
        {
            // Adds each given parameter to the command before running it. The using blocks close
            // and dispose the connection and command on every exit, whether by return or by throw.
            string connString = "Data Source=" + Helper.GetValue("dataBaseName");
            using (SQLiteConnection conn = new SQLiteConnection(connString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
                {
                    try
                    {
                        conn.SetPassword(key_mima);
                        conn.Open();
                        foreach (SQLiteParameter par in para)
                        {
                            cmd.Parameters.Add(par);
                        }
                        // A statement containing the lowercase text 'insert' anywhere runs with
                        // ExecuteScalar, which returns the first column of the first row, and
                        // Convert.ToInt32 turns a missing result into 0. So 'insert into t(a)
                        // values(@a)' returns 0, while adding '; select last_insert_rowid()'
                        // returns the new id. 'INSERT' in capitals, or any other statement,
                        // returns the changed-row count. An update that names a column such as
                        // insert_time also takes the scalar path.
                        int i = 0;

                        // 获取ID值
                        if (SQLString.IndexOf("insert") != -1)
                            i = Convert.ToInt32(cmd.ExecuteScalar());
                        else
                            i = cmd.ExecuteNonQuery();


                        return i;
                    }
                    catch (SQLiteException e)
                    {
                        // Only SQLiteException is caught here and rethrown. Other exceptions pass
                        // straight through, and the using blocks still close the connection in
                        // both cases.
                        conn.Close();
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// SQLite增删改数据--带参数批量提交
        /// </summary>
        /// <param name="SQLString"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static int ExecuteSql(string SQLString, List<SQLiteParameter> para, string database_name)
        {
            // Same as the overload above, but against the given file path. The explicit Close and
            // Dispose below repeat what the using block does on exit.
            string connString = "Data Source=" + database_name;
            using (SQLiteConnection conn = new SQLiteConnection(connString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, conn))
                {
                    try
                    {
                        conn.SetPassword(key_mima);

                        conn.Open();
                        foreach (SQLiteParameter par in para)
                        {
                            cmd.Parameters.Add(par);
                        }
                        int i = 0;

                        // 获取ID值
                        if (SQLString.IndexOf("insert") != -1)
                            i = Convert.ToInt32(cmd.ExecuteScalar());
                        else
                            i = cmd.ExecuteNonQuery();
                        conn.Close();
                        conn.Dispose();
                        return i;


                    }
                    catch (SQLiteException e)
                    {
                        conn.Close();
                        throw e;
                    }
                }
            }
        }




        /// <summary>
        /// SQLite查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="database_Name">需要查询数据库的地址</param>
        /// <returns></returns>
        public static DataTable QueryData(string sql, string database_Name)
        {
            // Any exception, whether from a missing or wrongly keyed file or from bad SQL, is
            // swallowed, and the table created here is returned. Callers cannot tell an error from
            // an empty result: BuQi_SqliteZiduan then adds nothing, while CreateDataBase goes on
            // to add the column.
            DataTable dataTable = new DataTable();
            try
            {
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + database_Name);
                conn.SetPassword(key_mima);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                sda.Fill(dataTable);
                conn.Close();
                conn.Dispose();
                cmd.Dispose();
                return dataTable;
            }
            catch (Exception ex)
            {

            }

            return dataTable;
        }

        /// <summary>
        /// 补齐SQLite数据库字段
        /// </summary>
        /// <param name="database_Name"></param>
        /// <param name="table_name"></param>
        public static void BuQi_SqliteZiduan(string database_Name, string table_name)
        {
            // Adds the columns named in the add_ziduan setting that the table lacks. The setting
            // holds one name or several separated by '|'. For example, with columns id and title
            // and the setting 'title|price', only price is added, as NVARCHAR(500).
            var colList = new List<string>();
            // table_info returns one row per column, with the column's name in the name field, so
            // an unknown table gives no rows and nothing is added. The table name goes into the
            // SQL text without quoting.
            string sql = "PRAGMA table_info(" + table_name + ")";
            var dt = QueryData(sql, database_Name);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    colList.Add(dt.Rows[i]["name"].ToString());
                }
                var add_ziduan = Helper.GetValue("add_ziduan");
                if (!string.IsNullOrEmpty(add_ziduan) && colList.Count > 0)
                {
                    // The single-name branch gives the same result as the split branch, since
                    // splitting a string without '|' yields just that string.
                    if (add_ziduan.Contains("|"))
                    {
                        var addlist = add_ziduan.Split('|').ToList();
                        for (int i = 0; i < addlist.Count; i++)
                        {
                            if (!colList.Contains(addlist[i]))
                            {
                                Add_ziduan(table_name, addlist[i], database_Name);
                            }
                        }
                    }
                    else
                    {
                        if (!colList.Contains(add_ziduan))
                        {
                            Add_ziduan(table_name, add_ziduan, database_Name);
                        }
                    }
                }
            }
        }

        public static void Add_ziduan(string table_name, string add_name, string db_name)
        {
            // Builds 'ALTER TABLE t  ADD  c  NVARCHAR(500)' from the raw names; the new column is
            // NULL in rows that already exist. If the column is already present, SQLite rejects
            // the statement and CUDData throws.
            string add = "ALTER TABLE " + table_name + "  ADD  " + add_name + "  NVARCHAR(500)";
            CUDData(add, db_name);
        }
        /// <summary>
        /// Same all-or-nothing run as the QueryTran above, against the given file instead of the
        /// dataBaseName setting.
        /// </summary>
        public static bool QueryTran(List<string> queryList, string database_Name)
        {
            SQLiteConnection sqliteCon = new SQLiteConnection("Data Source=" + database_Name);
            System.Data.SQLite.SQLiteCommand sqliteCmd = sqliteCon.CreateCommand();
            sqliteCon.SetPassword(key_mima);
            sqliteCon.Open();
            System.Data.SQLite.SQLiteTransaction sqlitTran = sqliteCon.BeginTransaction();
            bool result = false;
            try
            {

                foreach (string query in queryList)
                {
                    sqliteCmd.CommandText = query;
                    sqliteCmd.ExecuteNonQuery();
                }

                sqlitTran.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                sqlitTran.Rollback();
                result = false;
                throw ex;
            }
            finally
            {
                sqliteCmd.Dispose();
                sqliteCon.Close();
            }

            return result;
        }

       /// <summary>
       /// Like QueryTran, but each statement containing the lowercase text 'insert' runs with
       /// ExecuteScalar, and its result, converted to int, is appended to listid in statement
       /// order. For example, three inserts each ending in '; select last_insert_rowid()' append
       /// three ids, while an insert without such a SELECT appends 0. After a rollback, ids added
       /// before the failure remain in listid even though their rows are gone.
       /// </summary>
       public static bool QueryTran_new(List<string> queryList, string database_Name,ref List<int> listid)
        {
            SQLiteConnection sqliteCon = new SQLiteConnection("Data Source=" + database_Name);
            System.Data.SQLite.SQLiteCommand sqliteCmd = sqliteCon.CreateCommand();

            sqliteCon.SetPassword(key_mima);
            sqliteCon.Open();
            System.Data.SQLite.SQLiteTransaction sqlitTran = sqliteCon.BeginTransaction();
            bool result = false;
            try
            {

                foreach (string query in queryList)
                {
                    sqliteCmd.CommandText = query;

                    // 获取ID值
                    if (query.IndexOf("insert") != -1)
                    {
                        listid.Add(Convert.ToInt32(sqliteCmd.ExecuteScalar()));
                    }
                    else
                    {
                        sqliteCmd.ExecuteNonQuery();
                    }
                }

                sqlitTran.Commit();
                result = true;
            }
            catch (Exception ex)
            {
                sqlitTran.Rollback();
                result = false;
                throw ex;
            }
            finally
            {
                sqliteCmd.Dispose();
                sqliteCon.Close();
            }

            return result;
        }
        /// <summary>
        /// Appends one entry to a text log. With no path given, it writes to a daily file in the
        /// working folder.
        /// </summary>
        public static void WriteLogTxt(string s, string LogAddress = "")
        {

            // An empty LogAddress selects the default daily file; any other value is used as the
            // path as given.
            if (LogAddress == "")
            {
                // The file sits in the working folder, beside the databases. Month and day are not
                // zero-padded. For example, March 5 gives "{year}-3-5_Log.log". Files from
                // different days therefore do not sort in date order by name.
                LogAddress = System.IO.Directory.GetCurrentDirectory() + "\\" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "_Log.log";
            }

            FileInfo aFile = new FileInfo(LogAddress);
            if (!aFile.Exists)
            {
                FileStream fs = System.IO.File.Create(LogAddress);
                fs.Close();
                aFile = new FileInfo(LogAddress);
            }
            // Each entry is three lines: the current local time, the message, and a blank line
            // that separates entries. The writer is opened and closed on each call, so the entry
            // is flushed to the file before the method returns.
            StreamWriter sw = new StreamWriter(LogAddress, true);
            sw.WriteLine("当前时间：" + DateTime.Now.ToString());
            sw.WriteLine("异常信息：" + s);
            sw.WriteLine();
            sw.Close();
        }
    }

}
