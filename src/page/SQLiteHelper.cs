/*
 * Static helpers over System.Data.SQLite in which each call opens its own connection from 'Data
 * Source=' plus the given file path and releases it before returning, so no connection or
 * transaction outlives a call. One group issues fixed CREATE TABLE statements for Dp_Info, goods
 * and Mail_Info. The other runs caller-supplied SQL in one of several forms: a plain non-query, a
 * parameterized statement, a query loaded into a DataTable, or a list of statements inside one
 * transaction. Form1 reads and updates Dp_Info through the parameterized ExecuteSql and QueryData.
 * Failures reach the caller; the transactional methods roll back before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Net.Mail;
namespace page
{
    public class SQLiteHelper
    {
        #region 创建Db
        /// <summary>
        /// 创建表单不支持创建数据库，只有当数据连接的时候，数据库不存在系统会启用当前连接字符串创建数据库
        /// </summary>

        static string dataBaseName = "";
        static string dataName = "";
        /// <summary>
        /// Sends one CREATE TABLE without IF NOT EXISTS, so calling it on a file that already holds
        /// Dp_Info throws, and the bare throw passes that exception up with its stack intact.
        /// SQLite gives NVARCHAR(n) columns text affinity and does not enforce the length.
        /// ShouQuan_state defaults to '0', while code, which Form1 sets to '0' or '1', has no
        /// default and starts as NULL on insert.
        /// </summary>
        public static void  CreateDp_Table(string Db_Name)
        {
            // Opening a connection to a path with no file makes SQLite create an empty database
            // there, which is how a new file gets its first table.
            using (SQLiteConnection cnn = new SQLiteConnection("data source="+ Db_Name))
            {
                try
                {
                    cnn.Open();
                    StringBuilder CommandText = new StringBuilder();
                    CommandText.Append("CREATE TABLE Dp_Info");
                    CommandText.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    CommandText.Append("Dp_id NVARCHAR(500),");
                    CommandText.Append("Dp_no NVARCHAR(500),");
                    CommandText.Append("ShouQuan_state NVARCHAR(10) default('0'),");
                    CommandText.Append("access_token NVARCHAR(500),");
                    CommandText.Append("code NVARCHAR(500),");
                    CommandText.Append("expire NVARCHAR(500),");
                    CommandText.Append("refresh_token NVARCHAR(500),");
                    CommandText.Append("ShouQuanGuoqi_time NVARCHAR(500),");
                    CommandText.Append("save_time NVARCHAR(500),");
                    CommandText.Append("phone NVARCHAR(500),");
                    CommandText.Append("password NVARCHAR(500),");
                    CommandText.Append("cookie NVARCHAR(500)");
                    CommandText.Append(")");

                    // If ExecuteNonQuery throws, the explicit Close and Dispose are skipped, but
                    // the using block still disposes the connection.
                    SQLiteCommand cmd = new SQLiteCommand(CommandText.ToString(), cnn);
                    cmd.ExecuteNonQuery();
                    cnn.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 创建Table，以后根据sql语句创建
        /// </summary>
        public static void CreateTable()
        {
            // Builds the same goods schema as the overload below, but targets the class-level
            // dataBaseName instead of a path argument.
            using (SQLiteConnection cnn = new SQLiteConnection("data source=" + dataBaseName))
            {
                try
                {
                    cnn.Open();
                    StringBuilder CommandText = new StringBuilder();
                    CommandText.Append("CREATE TABLE goods");
                    CommandText.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    CommandText.Append("goods_id NVARCHAR(500),");
                    CommandText.Append("goods_no NVARCHAR(500),");
                    CommandText.Append("issue_state NVARCHAR(10) default('0'),");
                    CommandText.Append("issue_result NVARCHAR(500) default('0'),");
                    CommandText.Append("goods_titile NVARCHAR(200),");
                    CommandText.Append("goods_tellof TEXT,");
                    CommandText.Append("goods_h_no NVARCHAR(500),");
                    CommandText.Append("goods_price NVARCHAR(500),");
                    CommandText.Append("goods_old_price NVARCHAR(500),");
                    CommandText.Append("goods_colour TEXT,");
                    CommandText.Append("goods_size TEXT,");
                    CommandText.Append("goods_sku TEXT,");
                    CommandText.Append("goods_property NVARCHAR(500),");
                    CommandText.Append("goods_master_map TEXT,");
                    CommandText.Append("goods_sku_map TEXT,");
                    CommandText.Append("goods_Mmaptype NVARCHAR(500),");
                    CommandText.Append("goods_detailed_map TEXT,");
                    CommandText.Append("goods_recommended_map TEXT,");
                    CommandText.Append("goods_dress_map TEXT,");
                    CommandText.Append("goods_total_map TEXT,");
                    CommandText.Append("goods_xijie_map TEXT,");
                    CommandText.Append("goods_chima_map TEXT,");
                    CommandText.Append("goods_chima_shuoming NVARCHAR(300),");
                    CommandText.Append("goods_chima_biao TEXT,");
                    CommandText.Append("goods_shichang_price NVARCHAR(500),");
                    CommandText.Append("goods_fenlei_id NVARCHAR(200),");
                    CommandText.Append("goods_fenlei_name NVARCHAR(200),");
                    CommandText.Append("dianpu_fenlei_id TEXT,");
                    CommandText.Append("old_goods_url TEXT,");
                    CommandText.Append("yunfei_moban_id NVARCHAR(500),");
                    CommandText.Append("yunfei_moban_name NVARCHAR(200),");
                    CommandText.Append("zhekou_type NVARCHAR(500),");
                    CommandText.Append("zhekou_xinxi NVARCHAR(200),");
                    CommandText.Append("guige_number NVARCHAR(500),");
                    CommandText.Append("guige1_id NVARCHAR(500),");
                    CommandText.Append("guige2_id NVARCHAR(500),");
                    CommandText.Append("guige3_id NVARCHAR(500),");
                    CommandText.Append("guige1 NVARCHAR(500),");
                    CommandText.Append("guige2 NVARCHAR(500),");
                    CommandText.Append("guige3 NVARCHAR(500),");
                    CommandText.Append("tuangou_renShu NVARCHAR(500),");
                    CommandText.Append("goods_type NVARCHAR(500),");
                    CommandText.Append("chushou_type NVARCHAR(500),");
                    CommandText.Append("dingshi_xiaoshou_time NVARCHAR(500),");
                    CommandText.Append("fahuo_time NVARCHAR(500),");
                    CommandText.Append("qitian_tuihuo NVARCHAR(500),");
                    CommandText.Append("jiayi_peishi NVARCHAR(500),");
                    CommandText.Append("pinpai_id NVARCHAR(500),");
                    CommandText.Append("yanchi_fahuo NVARCHAR(500),");
                    CommandText.Append("yanchi_fahuo_time NVARCHAR(500),");
                    CommandText.Append("jiankucun_type NVARCHAR(500),");
                    CommandText.Append("qujianjia_type NVARCHAR(500),");
                    CommandText.Append("data_type NVARCHAR(500),");
                    CommandText.Append("total_kucun NVARCHAR(500),");
                    CommandText.Append("save_time NVARCHAR(500),");
                    CommandText.Append("fu_title NVARCHAR(500),");
                    CommandText.Append("is_erShou NVARCHAR(100),");
                    CommandText.Append("zhuaQu_state NVARCHAR(100)");
                    CommandText.Append(")");

                    SQLiteCommand cmd = new SQLiteCommand(CommandText.ToString(), cnn);
                    cmd.ExecuteNonQuery();
                    cnn.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates the goods table in the given file. Every column apart from id is text-typed, and
        /// issue_state and issue_result default to '0'. Like the other creators, it throws when
        /// goods already exists.
        /// </summary>
        public static void CreateTable(string db_name)
        {
            using (SQLiteConnection cnn = new SQLiteConnection("data source=" + db_name))
            {
                try
                {
                    cnn.Open();
                    StringBuilder CommandText = new StringBuilder();
                    CommandText.Append("CREATE TABLE goods");
                    CommandText.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    CommandText.Append("goods_id NVARCHAR(500),");
                    CommandText.Append("goods_no NVARCHAR(500),");
                    CommandText.Append("issue_state NVARCHAR(10) default('0'),");
                    CommandText.Append("issue_result NVARCHAR(500) default('0'),");
                    CommandText.Append("goods_titile NVARCHAR(200),");
                    CommandText.Append("goods_tellof TEXT,");
                    CommandText.Append("goods_h_no NVARCHAR(500),");
                    CommandText.Append("goods_price NVARCHAR(500),");
                    CommandText.Append("goods_old_price NVARCHAR(500),");
                    CommandText.Append("goods_colour TEXT,");
                    CommandText.Append("goods_size TEXT,");
                    CommandText.Append("goods_sku TEXT,");
                    CommandText.Append("goods_property NVARCHAR(500),");
                    CommandText.Append("goods_master_map TEXT,");
                    CommandText.Append("goods_sku_map TEXT,");
                    CommandText.Append("goods_Mmaptype NVARCHAR(500),");
                    CommandText.Append("goods_detailed_map TEXT,");
                    CommandText.Append("goods_recommended_map TEXT,");
                    CommandText.Append("goods_dress_map TEXT,");
                    CommandText.Append("goods_total_map TEXT,");
                    CommandText.Append("goods_xijie_map TEXT,");
                    CommandText.Append("goods_chima_map TEXT,");
                    CommandText.Append("goods_chima_shuoming NVARCHAR(300),");
                    CommandText.Append("goods_chima_biao TEXT,");
                    CommandText.Append("goods_shichang_price NVARCHAR(500),");
                    CommandText.Append("goods_fenlei_id NVARCHAR(200),");
                    CommandText.Append("goods_fenlei_name NVARCHAR(200),");
                    CommandText.Append("dianpu_fenlei_id TEXT,");
                    CommandText.Append("old_goods_url TEXT,");
                    CommandText.Append("yunfei_moban_id NVARCHAR(500),");
                    CommandText.Append("yunfei_moban_name NVARCHAR(200),");
                    CommandText.Append("zhekou_type NVARCHAR(500),");
                    CommandText.Append("zhekou_xinxi NVARCHAR(200),");
                    CommandText.Append("guige_number NVARCHAR(500),");
                    CommandText.Append("guige1_id NVARCHAR(500),");
                    CommandText.Append("guige2_id NVARCHAR(500),");
                    CommandText.Append("guige3_id NVARCHAR(500),");
                    CommandText.Append("guige1 NVARCHAR(500),");
                    CommandText.Append("guige2 NVARCHAR(500),");
                    CommandText.Append("guige3 NVARCHAR(500),");
                    CommandText.Append("tuangou_renShu NVARCHAR(500),");
                    CommandText.Append("goods_type NVARCHAR(500),");
                    CommandText.Append("chushou_type NVARCHAR(500),");
                    CommandText.Append("dingshi_xiaoshou_time NVARCHAR(500),");
                    CommandText.Append("fahuo_time NVARCHAR(500),");
                    CommandText.Append("qitian_tuihuo NVARCHAR(500),");
                    CommandText.Append("jiayi_peishi NVARCHAR(500),");
                    CommandText.Append("pinpai_id NVARCHAR(500),");
                    CommandText.Append("yanchi_fahuo NVARCHAR(500),");
                    CommandText.Append("yanchi_fahuo_time NVARCHAR(500),");
                    CommandText.Append("jiankucun_type NVARCHAR(500),");
                    CommandText.Append("qujianjia_type NVARCHAR(500),");
                    CommandText.Append("data_type NVARCHAR(500),");
                    CommandText.Append("total_kucun NVARCHAR(500),");
                    CommandText.Append("save_time NVARCHAR(500),");
                    CommandText.Append("fu_title NVARCHAR(500),");
                    CommandText.Append("is_erShou NVARCHAR(100),");
                    CommandText.Append("zhuaQu_state NVARCHAR(100)");
                    CommandText.Append(")");

                    SQLiteCommand cmd = new SQLiteCommand(CommandText.ToString(), cnn);
                    cmd.ExecuteNonQuery();
                    cnn.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Mail_Info has four text columns besides the autoincrement id and no defaults; a second
        /// call on the same file throws because the table exists.
        /// </summary>
        public static void CreateMail_Table(string Db_Name)
        {
            using (SQLiteConnection cnn = new SQLiteConnection("data source=" + Db_Name))
            {
                try
                {
                    cnn.Open();
                    StringBuilder CommandText = new StringBuilder();
                    CommandText.Append("CREATE TABLE Mail_Info");
                    CommandText.Append("(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                    CommandText.Append("title NVARCHAR(500),");
                    CommandText.Append("xuhao NVARCHAR(500),");
                    CommandText.Append("save_time NVARCHAR(500),");
                    CommandText.Append("state NVARCHAR(500)");
                    CommandText.Append(")");

                    SQLiteCommand cmd = new SQLiteCommand(CommandText.ToString(), cnn);
                    cmd.ExecuteNonQuery();
                    cnn.Close();
                    cmd.Dispose();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        #endregion
        #region 数据库数据操作
        /// <summary>
        ///  执行增删改语句，影响行数大于0时返回true
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="database_Name"></param>
        /// <returns></returns>
        public static bool CUDData(string sql, string database_Name)
        {
            bool result = false;
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + database_Name))
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, cnn);

                // Returns true only when at least one row is reported changed, so a statement that
                // matches nothing gives false rather than an error. For example, 'delete from
                // goods where id=5' with no id 5 returns false. Exceptions from Open or the
                // statement propagate, and the using block still releases the connection.
                int lin = cmd.ExecuteNonQuery();
                if (lin > 0)
                {
                    result = true;
                }
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }
            return result;
        }



        /// <summary>
        /// Runs the statements in list order on one connection inside a single transaction. Either
        /// all of them commit and true is returned, or the first failure rolls back the earlier
        /// ones in the batch and the exception is rethrown. An empty list commits an empty
        /// transaction and returns true.
        /// </summary>
        public static bool QueryTran(List<string> queryList, string database_Name)
        {
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + database_Name))
            {
                SQLiteCommand cmd = cnn.CreateCommand();
                cnn.Open();
                // BeginTransaction needs an open connection, which is why Open comes before it.
                SQLiteTransaction tran = cnn.BeginTransaction();
                bool result = false;

                try
                {
                    foreach (string s in queryList)
                    {
                        cmd.CommandText = s;
                        cmd.ExecuteNonQuery();
                    }
                    tran.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    // Rollback undoes every statement that already succeeded in this batch, so a
                    // failure on the third of five leaves the database as it was before the call.
                    tran.Rollback();
                    result = false;
                    throw ex;
                }
                finally
                {
                    // The finally block runs after both the commit and the rollback paths, so the
                    // command and connection are released either way.
                    cmd.Dispose();
                    cnn.Close();
                }
                return result;
            }


        }




        /// <summary>
        /// Binds each supplied parameter to the command before running it. para must be a list (it
        /// may be empty), since the foreach reads it unconditionally.
        /// </summary>
        public static int ExecuteSql(string SQLString, List<SQLiteParameter> para, string database_name)
        {
            string connectionString = "Data Source=" + database_name;
            using (SQLiteConnection cnn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, cnn))
                {
                    try
                    {
                        cnn.Open();
                        foreach (SQLiteParameter p in para)
                        {
                           cmd.Parameters.Add(p);
                        }
                        int rows = 0;
                        // The branch is chosen by a case-sensitive substring test on the whole SQL
                        // text. Any text containing lower-case 'insert' goes through
                        // ExecuteScalar, which returns the first column of the first row: a batch
                        // ending in 'select last_insert_rowid()' yields the new id, and a batch
                        // with no result row gives Convert.ToInt32(null) = 0. Other text, such as
                        // Form1's 'update Dp_Info set code=...', returns the affected row count.
                        if(SQLString.IndexOf("insert")!=-1)
                            rows= Convert.ToInt32(cmd.ExecuteScalar());
                        else
                            rows = cmd.ExecuteNonQuery();

                        cnn.Close();
                        cnn.Dispose();
                        return rows;
                    }
                    catch (SQLiteException E)
                    {
                        cnn.Close();
                        throw E;
                    }
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="database_Name"></param>
        /// <returns></returns>
        public static DataTable QueryData(string sql, string database_Name)
        {
            // The adapter copies the rows into a DataTable that stays usable after the connection
            // is disposed. A query that matches nothing still returns a table with its columns and
            // zero rows, so callers test Rows.Count rather than null.
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + database_Name))
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, cnn);
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
                return dt;
            }
        }

        /// <summary>
        /// 带参数查询
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <param name="database_Name"></param>
        /// <returns></returns>
        public static DataTable QueryData(string sql, List<SQLiteParameter> para, string database_Name)
        {
            // Works like the overload above but binds the parameters first, so in 'select * from
            // Dp_Info where Dp_no=@Dp_no' the shop name fills @Dp_no and never becomes part of the
            // SQL text. para must not be null.
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + database_Name))
            {
                cnn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, cnn);
                foreach (SQLiteParameter p in para)
                {
                    cmd.Parameters.Add(p);
                }
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
                return dt;
            }
        }



        /// <summary>
        /// 添加字段
        /// </summary>
        /// <param name="table_name"></param>//表名
        /// <param name="add_name"></param>//添加的列明
        public static void Add_ziduan(string table_name, string add_name, string db_name)
        {
            // Table and column names cannot be bound as parameters, so they are concatenated and
            // must be plain identifiers. For example, ('goods', 'color2', db) runs 'ALTER TABLE
            // goods ADD color2 NVARCHAR(500)'. If the column already exists, SQLite throws through
            // CUDData; the bool result is discarded.
            string sql = "ALTER TABLE " + table_name + "  ADD  " + add_name + "  NVARCHAR(500)";
            CUDData(sql, db_name);
        }
        /// <summary>
        /// 添加，所有修改方法，进行事务处理
        /// </summary>
        /// <param name="queryList">执行语句</param>
        /// <returns>是否执行成功</returns>
        public static bool QueryTran_new(List<string> queryList, string database_Name, ref List<int> listid)
        {
            // Uses the same transaction pattern as QueryTran, but each statement whose text
            // contains lower-case 'insert' runs through ExecuteScalar, and its value is appended
            // to listid in list order. For example, two insert batches followed by an update add
            // two entries. listid must not be null. Entries added before a failing statement stay
            // in the list even though the rollback undoes those inserts.
            using (SQLiteConnection cnn = new SQLiteConnection("Data Source=" + database_Name))
            {
                SQLiteCommand cmd = cnn.CreateCommand();
                cnn.Open();
                SQLiteTransaction tran = cnn.BeginTransaction();
                bool result = false;

                try
                {
                    foreach (string s in queryList)
                    {
                        cmd.CommandText = s;
                        if (s.IndexOf("insert") != -1)
                        {
                            // Convert.ToInt32 turns a null scalar into 0. A value that is not
                            // numeric throws, which sends the whole batch to the rollback below.
                            listid.Add(Convert.ToInt32(cmd.ExecuteScalar()));
                        }
                        else
                        {
                            cmd.ExecuteNonQuery();
                        }
                       
                    }
                    // Commit is reached only after every statement in the list has run without an
                    // exception.
                    tran.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    result = false;
                    throw ex;
                }
                finally
                {
                    cmd.Dispose();
                    cnn.Close();
                }
                return result;
            }


        }







        #endregion
    }
}
