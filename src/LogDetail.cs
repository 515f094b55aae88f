using System;
using System.IO;

namespace MgtLog
{
	partial class LogDetail
	{
		/// <summary>
		/// Writes one log line: the time and the text.
		/// </summary>
		private void WriteLogEntry(string strToWrite, StreamWriter logWriter)
		{
			logWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strToWrite);
		}
	}
}
