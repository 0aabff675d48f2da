/*
 * Appends timestamped entries to error.Log and system.Log under GlobalVariable.LogPath, creating
 * the folder and file when missing. When a file reaches its size limit, it is renamed with a
 * yyyyMMdd_HHmmss suffix and a new file is started. Other helpers pre-create both files, empty one
 * of them, or delete aged files. Every method except deleteOldLogFiles swallows all exceptions, so
 * a failed write simply loses that entry.
 */
using System;
using System.IO;

namespace nordaren
{
	public class Logging
	{
		public Logging()
		{
		}
		public static void errorLog(string logMessage = "Undefined Error")
		{
			try
			{
				if (!Directory.Exists(GlobalVariable.LogPath))
				{
					DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.LogPath);
				}
				if (!File.Exists(Path.Combine(GlobalVariable.LogPath, "error.Log")))
				{
					string fileName = Path.Combine(GlobalVariable.LogPath, "error.Log");
					// Each entry is "[" plus the current time, a newline, the message and a
					// newline.
					string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
					File.WriteAllText(fileName, writeText);
				}
				else
				{
					FileInfo fi = new System.IO.FileInfo(Path.Combine(GlobalVariable.LogPath, "error.Log"));
					// Integer division gives whole megabytes, so rotation starts at 1024 MB;
					// 1,073,741,824 bytes gives 1024.
					long dirSize = fi.Length / 1024 / 1024;
					if (dirSize >= 1024)
					{
						// If a file with this second's name already exists, Move throws and the
						// catch drops the entry.
						File.Move(Path.Combine(GlobalVariable.LogPath, "error.Log"), Path.Combine(GlobalVariable.LogPath, "error_" + DateTime.Now.Year.ToString("d2") + DateTime.Now.Month.ToString("d2") + DateTime.Now.Day.ToString("d2") + "_" + DateTime.Now.Hour.ToString("d2") + DateTime.Now.Minute.ToString("d2") + DateTime.Now.Second.ToString("d2") + ".Log"));
						string fileName = Path.Combine(GlobalVariable.LogPath, "error.Log");
						string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
						File.WriteAllText(fileName, writeText);
					}
					else
					{
						string fileName = Path.Combine(GlobalVariable.LogPath, "error.Log");
						string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
						File.AppendAllText(fileName, writeText);
					}
				}
			}
			catch { }
		}

		public static void systemLog(string logMessage = null)
		{
			try
			{
				if (!Directory.Exists(GlobalVariable.LogPath))
				{
					DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.LogPath);
				}
				if (!File.Exists(Path.Combine(GlobalVariable.LogPath, "system.Log")))
				{
					string fileName = Path.Combine(GlobalVariable.LogPath, "system.Log");
					// A null message still writes the timestamp line and an empty line.
					string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
					File.WriteAllText(fileName, writeText);
				}
				else
				{
					FileInfo fi = new System.IO.FileInfo(Path.Combine(GlobalVariable.LogPath, "system.Log"));
					// Whole kilobytes here, so this log rotates at 1024 KB; 1,048,576 bytes gives
					// 1024.
					long dirSize = fi.Length / 1024;
					if (dirSize >= 1024)
					{
						File.Move(Path.Combine(GlobalVariable.LogPath, "system.Log"), Path.Combine(GlobalVariable.LogPath, "system_" + DateTime.Now.Year.ToString("d2") + DateTime.Now.Month.ToString("d2") + DateTime.Now.Day.ToString("d2") + "_" + DateTime.Now.Hour.ToString("d2") + DateTime.Now.Minute.ToString("d2") + DateTime.Now.Second.ToString("d2") + ".Log"));
						string fileName = Path.Combine(GlobalVariable.LogPath, "system.Log");
						string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
						File.WriteAllText(fileName, writeText);
					}
					else
					{
						string fileName = Path.Combine(GlobalVariable.LogPath, "system.Log");
						string writeText = "[" + DateTime.Now + Environment.NewLine + logMessage + Environment.NewLine;
						File.AppendAllText(fileName, writeText);
					}
				}
			}
			catch { }
		}

		public static void createLogBase()
		{
			try
			{
				if (!Directory.Exists(GlobalVariable.LogPath))
				{
					DirectoryInfo di = Directory.CreateDirectory(GlobalVariable.LogPath);
				}
				if (!File.Exists(Path.Combine(GlobalVariable.LogPath, "error.Log")))
				{
					// The returned stream is disposed at once so the empty file is not held open.
					FileStream tmp = System.IO.File.Create(Path.Combine(GlobalVariable.LogPath, "error.Log"));
					tmp.Dispose();
				}
				if (!File.Exists(Path.Combine(GlobalVariable.LogPath, "system.Log")))
				{
					FileStream tmp = System.IO.File.Create(Path.Combine(GlobalVariable.LogPath, "system.Log"));
					tmp.Dispose();
				}
			}
			catch { }
		}
		public static void clearLog(string logType = null)
		{
			try
			{
				// Only the exact, case-sensitive values "system" and "error" act; null or any
				// other value does nothing.
				if (logType == "system")
				{
					// Writing null content empties the file, or creates it empty if it is missing.
					File.WriteAllText(Path.Combine(GlobalVariable.LogPath, "system.Log"), null);
				}
				else if (logType == "error")
				{
					File.WriteAllText(Path.Combine(GlobalVariable.LogPath, "error.Log"), null);
				}
			}
			catch { }
		}

		/// <summary>
		/// day is an offset added to now; the default -30 removes files last written over 30 days
		/// ago, and a positive value would match every file.
		/// </summary>
		public static void deleteOldLogFiles(int day = -30)
		{
			// There is no try here, so a missing log folder throws to the caller.
			string[] files = System.IO.Directory.GetFiles(GlobalVariable.LogPath);
			foreach (string path in files)
			{
				FileInfo n_FileInfo = new FileInfo(path);
				// Every file in the folder is checked, including the active error.Log and
				// system.Log.
				if (n_FileInfo.LastWriteTime < DateTime.Now.AddDays(day))
				{
					n_FileInfo.Delete();
				}
			}
		}

	}
}
