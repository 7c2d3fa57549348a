using System.Data;
using System.IO;
using MyNamespace;
using Xunit;

namespace WELRONOR.Tests
{
    public class DataFileTests
    {
        [Fact]
        public void IniSectionsAnswerAsSectionSlashKeyAndWritesKeepTheRest()
        {
            string path = Path.GetTempFileName();
            // The file mixes Chinese, English and Russian text, so each read-back also checks that
            // non-ASCII values come through intact.
            File.WriteAllText(path, "[ALARM_LIST]\n12=过流-Overcurrent-Перегрузка\n[DI_ChannelSel]\nITEM3=S-ON 伺服使能\n");

            Assert.Equal(new[] { "ALARM_LIST", "DI_ChannelSel" }, IniFile.GetAllSectionNames(path));
            // GetSectionValues takes only a section name and keys its answer as "section/key",
            // such as "ALARM_LIST/12".
            Assert.Equal("过流-Overcurrent-Перегрузка", IniFile.GetSectionValues("ALARM_LIST")["ALARM_LIST/12"]);
            Assert.Equal("S-ON 伺服使能", IniFile.GetSectionValues("DI_ChannelSel")["DI_ChannelSel/ITEM3"]);

            var ini = new IniFile();
            ini.WriteINIValue(path, "ControlPanelState", "ReverseFlag", "True");
            ini.WriteINIValue(path, "ALARM_LIST", "13", "欠压-Undervoltage-Пониженное");
            // The key is asked for with a trailing space and must still match the ReverseFlag
            // written above.
            Assert.Equal("True", ini.ReadINIValue(path, "ControlPanelState", "ReverseFlag "));
            Assert.Equal("欠压-Undervoltage-Пониженное", ini.ReadINIValue(path, "ALARM_LIST", "13"));
            Assert.Equal("S-ON 伺服使能", ini.ReadINIValue(path, "DI_ChannelSel", "ITEM3"));
            // A key that was never written reads back as an empty string, not null.
            Assert.Equal("", ini.ReadINIValue(path, "ControlPanelState", "ForwardFlag"));
        }

        [Fact]
        public void AWorkbookWrittenFromATableReadsBackAsText()
        {
            var table = new DataTable("diff");
            table.Columns.Add("关键信息");
            table.Columns.Add("组号");
            table.Columns.Add("Preset");
            table.Rows.Add("", "P0-01", "120");
            table.Rows.Add("", "P0-02", "1E00");
            string path = Path.Combine(Path.GetTempPath(), "diff_" + Path.GetRandomFileName() + ".xlsx");

            Assert.True(HandleExcel.DataTableToExcel(table, "diff", path));
            DataSet back = HandleExcel.ImportExcel(path);

            Assert.Equal("diff", back.Tables[0].TableName);
            Assert.Equal("组号", back.Tables[0].Columns[1].ColumnName);
            Assert.Equal(2, back.Tables[0].Rows.Count);
            Assert.Equal("P0-02", back.Tables[0].Rows[1][1]);
            // "1E00" must come back as the same text, not as a number in exponent form.
            Assert.Equal("1E00", back.Tables[0].Rows[1][2]);
            // A file that does not exist gives null rather than an exception.
            Assert.Null(HandleExcel.ImportExcel(path + ".missing"));
        }
    }
}
