/*
 * Keeps the program's settings in a text file and writes shop rows to a SQLite database. GetValue
 * and SaveValue both reread the whole file under one lock, and SaveValue rewrites every line, so
 * nothing is cached and each call sees the last saved value. The shop insert and the two updates
 * share one parameter list built from the model, and each names its database by the setting
 * Dp_DbName, read again on every call. The remaining helpers for timestamps, processes and the
 * browser keep no state.
 */
using Pdd.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Pdd.common
{
    /// <summary>
    /// The program's settings store and the small helpers that both parts share.
    /// Settings live in settings.ini in the working directory, one "key=value" a line; keys are
    /// case-sensitive, and a missing key reads "".
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// The lock only orders threads of this process. Another running copy of the program can
        /// still read or rewrite settings.ini at the same time.
        /// </summary>
        private static readonly object settingsLock = new object();

        private static string SettingsPath
        {
            // The path is recomputed on each access, so changing the working directory makes later
            // reads and writes use a different file.
            get { return Path.Combine(Directory.GetCurrentDirectory(), "settings.ini"); }
        }

        /// <summary>
        /// A missing file gives an empty dictionary. Each line is split at its first '=', so
        /// "a=b=c" gives key "a" with value "b=c". Keys and values are not trimmed, so "key = v"
        /// stores the key "key ".
        /// </summary>
        private static Dictionary<string, string> ReadSettings()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(SettingsPath))
            {
                foreach (string line in File.ReadAllLines(SettingsPath))
                {
                    int eq = line.IndexOf('=');
                    // Lines without '=', lines starting with '=' (eq is 0) and lines starting with
                    // '#' are skipped.
                    if (eq > 0 && !line.StartsWith("#"))
                    {
                        // A key that appears twice keeps its last value.
                        values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The file is read again on every call. An absent key and a missing file both give "".
        /// </summary>
        public static string GetValue(string key)
        {
            lock (settingsLock)
            {
                string value;
                return ReadSettings().TryGetValue(key, out value) ? value : "";
            }
        }

        /// <summary>
        /// This is a read-modify-write of the whole file. Comment lines and lines without '=' are
        /// not in the dictionary, so the rewrite drops them.
        /// </summary>
        public static void SaveValue(string key, string value)
        {
            lock (settingsLock)
            {
                Dictionary<string, string> values = ReadSettings();
                // Line breaks are stripped so the value stays on one line; "a\r\nb" is saved as
                // "ab". A null value is saved as "".
                values[key] = (value ?? "").Replace("\r", "").Replace("\n", "");
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> item in values)
                {
                    lines.Add(item.Key + "=" + item.Value);
                }
                File.WriteAllLines(SettingsPath, lines);
            }
        }

        /// <summary>
        /// Unix seconds as text.
        /// </summary>
        public static string GetTimeStamp()
        {
            // This is UTC and whole seconds. PddHelper.common_api_pdd sends it as the signed
            // call's timestamp.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }

        /// <summary>
        /// Unix seconds to the local date and time as text.
        /// </summary>
        public static string ShiJianChuoZhuanHuan(double unixSeconds)
        {
            // The cast drops fractions, so 1.9 gives the same text as 1. The result is in the
            // machine's local time zone.
            return DateTimeOffset.FromUnixTimeSeconds((long)unixSeconds).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Ends the processes of that name. Under Mono a program's process bears the runtime's
        /// name, and its command line names the program (name.exe).
        /// </summary>
        public static void KillProcess(string name)
        {
            // Any exception for one process, such as a process that has already exited or access
            // being denied, is swallowed, and the loop goes on to the next.
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    string cmdline = Path.Combine("/proc", process.Id.ToString(), "cmdline");
                    // The name must match exactly. Otherwise a mono process matches when a
                    // NUL-separated argument in /proc/<id>/cmdline has the file name name +
                    // ".exe", so "page" matches "mono /opt/app/page.exe". Where /proc does not
                    // exist, only the name test can match.
                    if (process.ProcessName == name || (process.ProcessName.StartsWith("mono") && File.Exists(cmdline)
                        && File.ReadAllText(cmdline).Split('\0').Any(arg => Path.GetFileName(arg) == name + ".exe")))
                    {
                        process.Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Opens the address in the default browser.
        /// </summary>
        public static void Open_Moren_url(string url)
        {
            try
            {
                // A failure to open the address is swallowed without any report.
                Process.Start(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the authorization window.
        /// </summary>
        public static void OpenShouQuan()
        {
            Pdd.authorize.authorize.JumpWeb();
        }

        public static void Ins_Dp(Dg_Model model)
        {
            // All sixteen columns are inserted. The @ names must match those in DpParameters.
            string sql = "insert into Dg_Info (Dp_id,Dp_no,Dp_type,ShouQuan_state,access_token,code,expire,refresh_token,ShouQuanGuoqi_time,save_time,ref_expire,ShuaXin_Guoqi_time,Dp_name,cookie,phone,password) values (@Dp_id,@Dp_no,@Dp_type,@ShouQuan_state,@access_token,@code,@expire,@refresh_token,@ShouQuanGuoqi_time,@save_time,@ref_expire,@ShuaXin_Guoqi_time,@Dp_name,@cookie,@phone,@password)";
            SQLiteHelper.ExecuteSql(sql, DpParameters(model), GetValue("Dp_DbName"));
        }

        /// <summary>
        /// Updates the shop row with the model's Dp_id.
        /// </summary>
        public static void Update_Dp(Dg_Model model)
        {
            // Sets every column in UpdateDpSql. phone and password are left as they are, and the
            // row is found by Dp_id.
            SQLiteHelper.ExecuteSql(UpdateDpSql + " where Dp_id=@Dp_id", DpParameters(model), GetValue("Dp_DbName"));
        }

        /// <summary>
        /// Updates the shop row with the model's phone.
        /// </summary>
        public static void Update_Dp_auto(Dg_Model model)
        {
            // Also sets Dp_id and password, and the row is found by phone, so every row with that
            // phone is updated.
            SQLiteHelper.ExecuteSql(UpdateDpSql + ",Dp_id=@Dp_id,password=@password where phone=@phone", DpParameters(model), GetValue("Dp_DbName"));
        }

        private const string UpdateDpSql = "update Dg_Info set Dp_no=@Dp_no,Dp_type=@Dp_type,ShouQuan_state=@ShouQuan_state,access_token=@access_token,code=@code,expire=@expire,refresh_token=@refresh_token,ShouQuanGuoqi_time=@ShouQuanGuoqi_time,save_time=@save_time,ref_expire=@ref_expire,ShuaXin_Guoqi_time=@ShuaXin_Guoqi_time,Dp_name=@Dp_name,cookie=@cookie";

        /// <summary>
        /// A new list is built on each call. Each name must match an @ placeholder in the SQL
        /// above.
        /// </summary>
        private static List<SQLiteParameter> DpParameters(Dg_Model model)
        {
            return new List<SQLiteParameter>
            {
                new SQLiteParameter("@Dp_id", model.Dp_id),
                new SQLiteParameter("@Dp_no", model.Dp_no),
                new SQLiteParameter("@Dp_type", model.Dp_type),
                new SQLiteParameter("@ShouQuan_state", model.ShouQuan_state),
                new SQLiteParameter("@access_token", model.access_token),
                new SQLiteParameter("@code", model.code),
                new SQLiteParameter("@expire", model.expire),
                new SQLiteParameter("@refresh_token", model.refresh_token),
                new SQLiteParameter("@ShouQuanGuoqi_time", model.ShouQuanGuoqi_time),
                new SQLiteParameter("@save_time", model.save_time),
                new SQLiteParameter("@ref_expire", model.ref_expire),
                new SQLiteParameter("@ShuaXin_Guoqi_time", model.ShuaXin_Guoqi_time),
                new SQLiteParameter("@Dp_name", model.Dp_name),
                new SQLiteParameter("@cookie", model.cookie),
                new SQLiteParameter("@phone", model.phone),
                new SQLiteParameter("@password", model.password)
            };
        }
    }
}
