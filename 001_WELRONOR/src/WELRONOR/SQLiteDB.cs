/*
 * Logs 14 monitoring values (CommMonitor, DI1–DI8 and DO1–DO5) into a timestamped SQLite file and
 * feeds selected columns back to charts. The SaveSQLiteDB constructor picks the file's folder from
 * the chosen device type, then creates the file and its table. start launches a background loop
 * that runs every 200 ms. Each pass inserts the shared elecParams array as one row. For each chart
 * index on Form_OperationStatusMonitoring that is not -1, it reads the time column plus one value
 * column and posts that DataSet to the captured SynchronizationContext, where the matching event
 * is raised. SQLiteDB holds the static helpers that build the file, the table, and the INSERT and
 * SELECT statements.
 */
using System;
using System.Threading;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRONOR
{
    // 数据保存
    internal class SaveSQLiteDB
	{
        /// <summary>
        /// Column order is the contract: elecParams[i] is written to column ele_Par[i], and the
        /// save loop selects DI and DO columns by offsetting into this array.
        /// </summary>
        private string[] ele_Par = { "CommMonitor","DI1", "DI2", "DI3", "DI4", "DI5","DI6", "DI7", "DI8",
                                     "DO1","DO2","DO3","DO4","DO5"};                 // 电参数对应数据列名
        /// <summary>
        /// Static and shared by every instance; the constructor resets all 14 entries to 0, and
        /// each save cycle inserts whatever the array holds at that moment.
        /// </summary>
        public static double[] elecParams = new double[14];

        private Thread thread;                                                               // 数据保存线程
        /// <summary>
        /// Must be assigned before start, because the save loop posts every chart update through it
        /// and a null context makes the first Post throw on the save thread.
        /// </summary>
        public SynchronizationContext _syncContext = null;

        /// <summary>
        /// In the shown code only the save loop takes this lock, so it keeps one cycle's insert and
        /// reads together within this instance.
        /// </summary>
        private object SaveEle_myLock = new object();                                        // 线程锁
        /// <summary>
        /// Static, so each new instance replaces the path, and all later saves and reads go to the
        /// newest file.
        /// </summary>
        public static string SaveEleFilePath;
        /// <summary>
        /// Raised on the context's thread: event 1 carries the CommMonitor series, event 2 the
        /// selected DI column and event 3 the selected DO column.
        /// </summary>
        public event SetUIControlDelegate SetChartEvent1;      
        public event SetUIControlDelegate SetChartEvent2;      
        public event SetUIControlDelegate SetChartEvent3;
        
        public int flag = 0;

        public SaveSQLiteDB()
        {
            // Compares against translated texts, so the match depends on the current language. If
            // no device name matches, the path keeps whatever an earlier instance set.
            if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Servo", "伺服系统"))
            {
                // The seconds-resolution time stamp gives each session its own file, named
                // OperationStatusMonitoring_ followed by yyyy-MM-dd-HHmmss and .db.
                SaveEleFilePath = Application.StartupPath.ToString() + "/SQLiteDB/SERVO/" + "OperationStatusMonitoring_" + DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".db";
            }
            else if (Form_GuidePage2.devceName == MultiLanguage.GetText("INF_Generalnverter", "通用变频器")
                     || Form_GuidePage2.devceName == MultiLanguage.GetText("INF_SpecialInverter", "专用变频器"))
            {
                SaveEleFilePath = Application.StartupPath.ToString() + "/SQLiteDB/GeneralInveter/" + "OperationStatusMonitoring_" + DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".db";
            }

            // Runs after the path is chosen; it creates the file and table only if the file does
            // not exist yet.
            Creat_Electrical_Parameter_DB();

            for (int i = 0; i < 14; i++)
            {
                elecParams[i] = 0;
            }
        }
        public void start()
        {
            thread = new Thread(SaveEle_Queue);
            // A background thread does not keep the process alive once the foreground threads end.
            thread.IsBackground = true;
            thread.Name = "SaveEleThread";
            thread.Start();
        }
        public void stop()
        {
            if (thread != null && thread.IsAlive == true)
            {
                // After stop, saving only resumes if start is called again, which creates a new
                // thread.
                thread.Abort();
            }
        }
        public void SaveEle_Queue()
        {
            while (true)
            {
                // Holding the lock across the insert and the reads means each read already
                // contains the row written in the same cycle.
                lock (SaveEle_myLock)
                {
                    DataSet dataSet = new DataSet();
                    DataSet dataSet1 = new DataSet();
                    DataSet dataSet2 = new DataSet();

                    Save_Electrical_Parameter(elecParams);

                    // -1 means the chart is off; the column read is always CommMonitor, whatever
                    // the index value is.
                    if (Form_OperationStatusMonitoring.i_D0index != -1)
                    {
                        dataSet = SQLiteDB.ReadSQLiteDate(SaveEleFilePath, "电参数", new string[] { "时间", ele_Par[0] });

                        // Post is asynchronous, so the loop does not wait for the chart; a new
                        // DataSet is read each cycle, so the handler gets its own copy.
                        _syncContext.Post(SetChartMethod1, dataSet);
                    }
                    if (Form_OperationStatusMonitoring.i_DIindex != -1)
                    {
                        // The DI index is offset by 1: i_DIindex 0–7 maps to ele_Par[1–8]; for
                        // example, 2 selects "DI3".
                        dataSet1 = SQLiteDB.ReadSQLiteDate(SaveEleFilePath, "电参数", new string[] { "时间", ele_Par[(Form_OperationStatusMonitoring.i_DIindex + 1)] });

                        _syncContext.Post(SetChartMethod2, dataSet1);
                    }
                    if (Form_OperationStatusMonitoring.i_DOutindex != -1)
                    {
                        // The DO index is offset by 9: i_DOutindex 0–4 maps to ele_Par[9–13]; for
                        // example, 4 selects ele_Par[13], "DO5".
                        dataSet2 = SQLiteDB.ReadSQLiteDate(SaveEleFilePath, "电参数", new string[] { "时间", ele_Par[Form_OperationStatusMonitoring.i_DOutindex + 9] });

                        _syncContext.Post(SetChartMethod3, dataSet2);
                    }
                }
                // The 200 ms pause plus the work time paces the loop to somewhat under five rows
                // per second.
                Thread.Sleep(200);
            }
        }
        
        //在指定路径创建数据表
        public static void Creat_Electrical_Parameter_DB()
        {
            // An existing file is left as is; nothing here checks that it already contains the
            // table.
            if (System.IO.File.Exists(SaveEleFilePath) == false)
            {
                if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(SaveEleFilePath)) == false)
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(SaveEleFilePath));
                }
                SQLiteDB.CreateSQLiteDB(SaveEleFilePath);
                // The table name 电参数 matches the one the save loop inserts into and reads from.
                SQLiteDB.CreateSQLiteTable(SaveEleFilePath, "电参数");
            }
        }
        private void Save_Electrical_Parameter(double[] data)
        {
            bool flag;
            // AddSQLiteDate returns false only when the file is missing (other failures throw), so
            // this branch handles a file removed while logging runs.
            flag = SQLiteDB.AddSQLiteDate(SaveEleFilePath, "电参数", ele_Par, data);
            if (flag == false)
            {
                SaveSQLiteDB.Creat_Electrical_Parameter_DB();

                using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + SaveSQLiteDB.SaveEleFilePath))
                {
                    connection.Open();

                    // Keeps the newest 10 rows of the recreated table (rowid is the insert order;
                    // a negative LIMIT would mean no limit, so it stays at 0 or above).
                    using (SQLiteCommand cmd = new SQLiteCommand(@"
                    CREATE TRIGGER delete_old_rows AFTER INSERT ON 电参数
                    BEGIN
                        DELETE FROM 电参数
                        WHERE rowid IN (
                            SELECT rowid FROM 电参数
                            ORDER BY rowid ASC
                            LIMIT max(0, (SELECT COUNT(*) FROM 电参数) - 10)
                        );
                    END;
                ", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }

                // Retries the same row on the recreated file, which now carries the trigger, so
                // this file holds at most 10 rows after each insert.
                SQLiteDB.AddSQLiteDate(SaveEleFilePath, "电参数", ele_Par, data);
            }
        }

        public void SetChartMethod1(object obj)
        {
            // Invokes the event directly, so a handler must be subscribed before start; the object
            // posted by the loop is cast back to its DataSet.
            SetChartEvent1((DataSet)obj);
        }
        public void SetChartMethod2(object obj)
        {
            SetChartEvent2((DataSet)obj);
        }
        public void SetChartMethod3(object obj)
        {
            SetChartEvent3((DataSet)obj);
        }
    }

    // SQLite基础库   
    internal class SQLiteDB
    {
        /// <summary>
        /// Prefix for the connection string; the file path is appended to it as is.
        /// </summary>
        public static string cinnStr = "Data Source=";

        /// <summary>
        /// 创建SQLite数据库文件
        /// </summary>
        /// <param name="filePath">要创建的SQLite数据库的文件路径；文件后缀名尽量使用.db</param>
        /// <returns></returns>
        public static bool CreateSQLiteDB(string filePath)
        {
            bool flag;
            // Returns true whether it creates the file or finds it already there; a failure is
            // rethrown with the path in the message, so false is never returned.
            if (!System.IO.File.Exists(filePath))
            {
                try
                {
                    SQLiteConnection.CreateFile(filePath);
                    flag = true;
                }
                catch (Exception exc)
                {
                    throw new Exception("新建数据库文件" + filePath + "失败：" + exc.Message);
                }
            }
            else
            {
                flag = true;
            }
            return flag;

        }
        /// <summary>
        /// 创建数据库的数据表（默认键值对类型）
        /// </summary>
        /// <param name="filePath">要操作的SQLite数据库文件路径</param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool CreateSQLiteTable(string filePath, string tableName)
        {
            bool flag;
            if (!System.IO.File.Exists(filePath))
            {
                flag = false;
            }
            else
            {
                SQLiteConnection conn = new SQLiteConnection("data source=" + filePath);
                SQLiteCommand cmd;
                // A freshly constructed connection is always closed, so this branch always runs;
                // CREATE TABLE without IF NOT EXISTS throws if the table already exists.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    cmd = new SQLiteCommand();
                    cmd.Connection = conn;
                    // The column list is fixed whatever tableName is: 时间 as text plus the same 14
                    // INT columns as ele_Par.
                    cmd.CommandText = "CREATE TABLE " + tableName + "(时间 Text,CommMonitor INT,DI1 INT, DI2 INT, DI3 INT, DI4 INT, DI5 INT, DI6 INT, DI7 INT, DI8 INT, DO1 INT, DO2 INT,DO3 INT, DO4 INT,DO5 INT)";
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 向指定的SQLite的数据表写数据，要求键值对库
        /// </summary>
        /// <param name="filePath">要操作的SQLite数据库文件路径</param>
        /// <param name="tableName">要操作的SQLite数据表名</param>
        /// <param name="valueNames">字段的名称数组，如果是键值对库，则填写key的名称数组</param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool AddSQLiteDate(string filePath, string tableName, string[] valueNames, double[] values)
        {
            bool flag;
            if (!System.IO.File.Exists(filePath))
            {
                flag = false;
            }
            else
            {
                SQLiteConnection conn = new SQLiteConnection(cinnStr + filePath);
                // With names {"CommMonitor","DI1"} this builds INSERT INTO t(时间,CommMonitor,DI1)
                // VALUES ('HH:mm:ss.fff',@v0,@v1).
                string s = "INSERT INTO " + tableName + "(";
                s += "时间,";
                foreach (string item in valueNames)//列名
                {
                    s = s + item + ",";
                }
                // Drops the comma left after the last column name; the same is done after the last
                // placeholder.
                s = s.Remove(s.LastIndexOf(","), 1);
                // Only the time of day, with milliseconds, is stored as text; rows carry no date.
                s = s + ") VALUES ('" + DateTime.Now.ToString("HH:mm:ss.fff") + "'," ;         
                for (int i = 0; i < values.Length; i++)//值
                {
                    s = s + "@v" + i + ",";
                }
                s = s.Remove(s.LastIndexOf(","), 1);               
                s += ")";
                SQLiteCommand cmd = new SQLiteCommand(s, conn);
                // Values are bound by position, so values[i] fills valueNames[i] and both arrays
                // need the same length.
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@v" + i, values[i]);
                }
                // disposed also when the insert fails, so the file is not left open
                using (conn)
                using (cmd)
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Same statement as the double overload, but values are bound as strings and the time has
        /// no milliseconds.
        /// </summary>
        public static bool AddSQLiteDate(string filePath, string tableName, string[] valueNames, string[] values)
        {
            bool flag;
            if (!System.IO.File.Exists(filePath))
            {
                flag = false;
            }
            else
            {
                SQLiteConnection conn = new SQLiteConnection(cinnStr + filePath);
                string s = "INSERT INTO " + tableName + "(";
                s += "时间,";
                foreach (string item in valueNames)//列名
                {
                    s = s + item + ",";
                }
                s = s.Remove(s.LastIndexOf(","), 1);
                s = s + ") VALUES ('" + DateTime.Now.ToString("HH:mm:ss") + "',";
                for (int i = 0; i < values.Length; i++)
                {
                    s += "@v" + i + ",";
                }
                s = s.Remove(s.LastIndexOf(","), 1);
                s += ")";
                SQLiteCommand cmd = new SQLiteCommand(s, conn); //按指定字符串和数据库连接构造SQLite命令
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@v" + i, values[i]);
                }
                // disposed also when the insert fails, so the file is not left open
                using (conn)
                using (cmd)
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 向指定的SQLite库读数据，要求键值对库
        /// </summary>
        /// <param name="filePath">要操作的SQLite数据库文件路径</param>
        /// <param name="tableName">要操作的SQLite数据表名</param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        public static DataSet ReadSQLiteDate(string filePath, string tableName, string[] valueName)
        {
            SQLiteConnection conn = new SQLiteConnection(cinnStr + filePath);
            // Only the first two names are used, and with no WHERE clause every row in the table
            // is returned.
            string s = "SELECT " + valueName[0] + "," + valueName[1] + " FROM " + tableName;
            conn.Open();
            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(s, conn);
            // Closing before Fill works because DbDataAdapter.Fill opens a closed connection
            // itself and closes it again.
            conn.Close();
            DataSet data = new DataSet();
            // The result holds a single table, named "Table" by default.
            dataAdapter.Fill(data);
            return data;
        }
    }
}
