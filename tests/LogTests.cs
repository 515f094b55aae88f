/*
 * Tests two file-backed helpers on fresh temp files: LogDetail keeps and counts every entry, and
 * IniFile rewrites an existing key and cuts read values at Size.
 */
using System.IO;
using MgtLog;
using Xunit;

namespace BlendSync
{
	public class LogTests
	{
		[Fact]
		public void LogDetail_KeepsEveryEntry()
		{
			LogDetail log = new LogDetail(Path.GetTempFileName());
			log.WriteErrorLog("first");
			log.WriteErrorLog("second");
			Assert.Contains("first", log.ViewLog());
			Assert.Contains("second", log.ViewLog());
			Assert.Equal(2, log.CountLogRecords());
		}

		[Fact]
		public void IniFile_RewritesOneValue_AndCutsAtSize()
		{
			IniFile ini = new IniFile(Path.GetTempFileName());
			Assert.Equal("none", ini.IniReadValue("", "", 200, "none"));
			ini.IniWriteValue("", "", "first");
			ini.IniWriteValue("S", "K", "other");
			// FindKey now finds "=first" under "[]", so this rewrites that line in place and the
			// file keeps one entry for the key.
			ini.IniWriteValue("", "", "second");
			Assert.Equal("second", ini.IniReadValue("", "", 200, ""));
			Assert.Equal("oth", ini.IniReadValue("S", "K", 3, ""));
		}
	}
}
