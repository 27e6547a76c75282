/*
 * Checks the settings reader and the text conversion helpers. One test writes a settings XML file
 * to a temp folder, makes that folder current, and reads each value back through IniFile. The
 * other feeds toInt and toBool null, empty and malformed text.
 */
using System.IO;
using Xunit;

namespace com.welvivex.CtiService.Tests
{
    /// <summary>
    /// 設定ファイルと値の変換の規則
    /// </summary>
    [Collection("cti")]
    public class RulesTests
    {
        [Fact]
        public void IniFileReadsEachElementOfCtiServiceXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ctitest-ini");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CtiService.xml"), @"<CtiService>
                <DBSERVER>127.0.0.1,1433</DBSERVER><DBUSERNAME>user</DBUSERNAME><DBPASSWORD>pass</DBPASSWORD><DBNAME>db</DBNAME>
                <CTISENDHOST>localhost</CTISENDHOST><CTISENDPORT>7001</CTISENDPORT><CTIRECEIVEPORT>7002</CTIRECEIVEPORT>
                <OUTPUTLOG>false</OUTPUTLOG><GETSQL_TELLIST>SELECT 1</GETSQL_TELLIST></CtiService>");
            // IniFile takes no path, so the test expects it to find CtiService.xml in the current
            // directory. This call changes the current directory for the whole process, including
            // later tests.
            Directory.SetCurrentDirectory(folder);
            IniFile iniFile = new IniFile();
            Assert.Equal("127.0.0.1,1433", iniFile.DBSERVER);
            // Element names and property names differ: DBUSERNAME becomes DBUSERID, DBNAME becomes
            // DBDATABASENAME, and GETSQL_TELLIST becomes SQL_GETTELLIST.
            Assert.Equal("user", iniFile.DBUSERID);
            Assert.Equal("pass", iniFile.DBPASSWORD);
            Assert.Equal("db", iniFile.DBDATABASENAME);
            Assert.Equal("localhost", iniFile.CTISENDHOST);
            Assert.Equal(7001, iniFile.CTISENDPORT);
            Assert.Equal(7002, iniFile.CTIRECEIVEPORT);
            Assert.False(iniFile.OUTPUTLOG);
            Assert.Equal("SELECT 1", iniFile.SQL_GETTELLIST);
        }

        [Fact]
        public void ToIntAndToBoolGiveZeroAndFalseForEmptyOrBadText()
        {
            Assert.Equal(0, Utility.toInt(null));
            Assert.Equal(0, Utility.toInt(string.Empty));
            // Text that is only partly numeric gives 0, not its leading digits.
            Assert.Equal(0, Utility.toInt("12a"));
            Assert.Equal(50000, Utility.toInt("50000"));
            Assert.False(Utility.toBool(null));
            Assert.False(Utility.toBool(string.Empty));
            // Words other than True give false.
            Assert.False(Utility.toBool("yes"));
            Assert.True(Utility.toBool("True"));
        }
    }
}
