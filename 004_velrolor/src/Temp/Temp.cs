using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

namespace velrolor.Temp
{
	/// <summary>
	/// Beinhaltet alles was mit Temporären Verzeichnissen und Dateien arbeitet.
	/// </summary>
	public class Temp
	{
		/// <summary>
		/// Cached after the first read; SetTempDir overwrites it and resets it to null on failure,
		/// so the next read falls back to the registry or the system temp path.
		/// </summary>
		private static string m_sTempDir = null;
		private const string eftmp = "pelsaria_eftmp";
		private static string TempDir
		{
			get
			{
				if (m_sTempDir == null)
				{
					// A value from the registry takes precedence; the system temp path plus a
					// fixed subfolder is used only when it is missing or empty.
					m_sTempDir = Reg.GetEFibuString(Reg.Key.TempDir, Win32.MAX_PATH);
					if (m_sTempDir == null || m_sTempDir.Length == 0)
					{
						m_sTempDir = Helper.File.AddBackslash(System.IO.Path.GetTempPath()) + eftmp;
					}
				}
				return m_sTempDir;
			}
		}

		public static void SetTempDir(string sTempDir)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(m_sTempDir = sTempDir);
				if (!di.Exists)
				{
					di.Create();
				}
			}
			catch
			{
				m_sTempDir = null;
			}
		}


		/// <summary>
		/// Unnamed mutex, so it only serializes access to al_tmps within this process.
		/// </summary>
		private static Mutex mt_al_tmp = new Mutex();
		private static ArrayList al_tmps = new ArrayList();
		private static DirectoryInfo procDir = null;
		private static int iNextID = 1;

		/// <summary>
		/// Liefert zurück das Hauptverzeichnis dieses Prozesses /tempdir/eftmp/PRCID/
		/// </summary>
		public static DirectoryInfo ProcessDir
		{
			get
			{
				if (procDir == null)
				{
					DirectoryInfo tmpdir = new DirectoryInfo(TempDir);
					mt_al_tmp.WaitOne();
					try
					{
						// The folder is named after this process's start time in ticks.
						// ThClearTmpData deletes every folder whose name matches no running
						// process's start ticks.
						al_tmps.Add(new TmpDir(procDir = tmpdir.CreateSubdirectory(Process.GetCurrentProcess().StartTime.Ticks.ToString())));
					}
					finally
					{
						mt_al_tmp.ReleaseMutex();
					}
				}
				return procDir;
			}
		}

		/// <summary>
		/// Löscht alle Temporären Dateien, die zu Prozessen gehören die nicht mehr existieren.
		/// </summary>
		public static void ClearTmpData()
		{
			// Runs on its own thread so that deleting old folders does not block the caller.
			new Thread(new ThreadStart(ThClearTmpData)).Start();
		}

		/// <summary>
		/// Löscht alle Temporären Dateien, die zu Prozessen gehören die nicht mehr existieren.
		/// </summary>
		private static void ThClearTmpData()
		{
			DirectoryInfo tempdir = new DirectoryInfo(TempDir);
			if (!tempdir.Exists || tempdir.GetDirectories().Length == 0)
			{
				return;
			}
			ArrayList prcstarts = new ArrayList();
			foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
			{
				// Processes whose start time cannot be read are skipped.
				try
				{
					prcstarts.Add(p.StartTime.Ticks.ToString());
				}
				catch
				{
				}
			}
			foreach (DirectoryInfo di in tempdir.GetDirectories())
			{
				if (!prcstarts.Contains(di.Name))
				{
					Helper.File.RecDeleteDir(di, true);
				}
			}
		}

		/// <summary>
		/// Liefert zurück ein nicht vorhandenes Temporäres Verzeichnis und legt es in /tempdir/eftmp/PRCID/1234/ an.
		/// </summary>
		/// <returns>Den Pfad zu temporärem Verzeichnis.</returns>
		public static string GetTmpDir()
		{
			try
			{
				foreach (DirectoryInfo subdir in ProcessDir.GetDirectories())
				{
					// Numbered names are probed upwards: if folders 1 and 2 exist, the result is
					// 3.
					if (subdir.Name.CompareTo(iNextID.ToString()) == 0)
					{
						iNextID++;
						return GetTmpDir();
					}
				}
				return GetTmpDir((iNextID++).ToString());
			}
			catch (System.Exception)
			{
				// If the process folder is gone, it is recreated and the call retried once.
				if (procDir == null || Directory.Exists(procDir.FullName))
				{
					throw;
				}
				procDir = null;
				return GetTmpDir();
			}
		}

		/// <summary>
		/// Liefert zurück ein nicht vorhandenes Temporäres Verzeichnis und legt es in /tempdir/eftmp/PRCID/name/ an.
		/// </summary>
		/// <returns>Den Pfad zu temporärem Verzeichnis.</returns>
		public static string GetTmpDir(string name)
		{
			DirectoryInfo subdir = ProcessDir;
			foreach (DirectoryInfo sd in ProcessDir.GetDirectories())
			{
				// Names are compared case-insensitively; on a clash the folder is made inside a fresh
				// numbered folder, so the name stays the same.
				if (sd.Name.ToUpper().CompareTo(name.ToUpper()) == 0)
				{
					subdir = new DirectoryInfo(GetTmpDir());
					break;
				}
			}
			DirectoryInfo rdir = subdir.CreateSubdirectory(name);
			mt_al_tmp.WaitOne();
			try
			{
				al_tmps.Add(new TmpDir(rdir));
			}
			finally
			{
				mt_al_tmp.ReleaseMutex();
			}
			return rdir.FullName;
		}

		/// <summary>
		/// Löscht ein Temporäres Verzeichnis.
		/// </summary>
		public static void DeleteDir(string dir)
		{
			mt_al_tmp.WaitOne();
			try
			{
				foreach (Object o in al_tmps)
				{
					if (o is TmpDir)
					{
						// Only the first registered match is deleted. The return right after
						// Remove keeps the list from being enumerated after it changed.
						if (dir.ToUpper().CompareTo((o as TmpDir).dir.ToUpper()) == 0)
						{
							(o as TmpDir).Delete();
							al_tmps.Remove(o);
							return;
						}
					}
				}
			}
			finally
			{
				mt_al_tmp.ReleaseMutex();
			}
		}

		/// <summary>
		/// Liefert zurück ein nicht vorhandenes Temporäres Datei und legt es in /tempdir/eftmp/PRCID/1234 an.
		/// </summary>
		/// <returns>Den Pfad zu temporärer Datei.</returns>
		public static string GetTmpFile()
		{
			foreach (FileInfo file in ProcessDir.GetFiles())
			{
				if (file.Name.CompareTo(iNextID.ToString()) == 0)
				{
					iNextID++;
					return GetTmpFile();
				}
			}
			return GetTmpFile((iNextID++).ToString());
		}

		/// <summary>
		/// Liefert zurück ein nicht vorhandenes Temporäres Datei und legt es in /tempdir/eftmp/PRCID/1234/name an.
		/// </summary>
		/// <returns>Den Pfad zu temporärer Datei.</returns>
		public static string GetTmpFile(string name)
		{
			DirectoryInfo subdir = ProcessDir;
			foreach (FileInfo file in ProcessDir.GetFiles())
			{
				if (file.Name.ToUpper().CompareTo(name.ToUpper()) == 0)
				{
					// If a file with this name already exists, the path is moved into a fresh
					// numbered subfolder so the name stays the same. The file itself is not
					// created.
					subdir = new DirectoryInfo(GetTmpDir());
				}
			}
			FileInfo rfile = new FileInfo(Helper.File.AddBackslash(subdir.FullName) + name);
			mt_al_tmp.WaitOne();
			try
			{
				al_tmps.Add(new TmpFile(rfile));
			}
			finally
			{
				mt_al_tmp.ReleaseMutex();
			}
			return rfile.FullName;
		}

		/// <summary>
		/// Löscht eine Temporäre Datei.
		/// </summary>
		/// <param name="file">Die Datei als String mit Pfad.</param>
		public static void DeleteFile(string file)
		{
			mt_al_tmp.WaitOne();
			try
			{
				foreach (Object o in al_tmps)
				{
					if (o is TmpFile)
					{
						if (file.ToUpper().CompareTo((o as TmpFile).file.ToUpper()) == 0)
						{
							(o as TmpFile).Delete();
							al_tmps.Remove(o);
							return;
						}
					}
				}
			}
			finally
			{
				mt_al_tmp.ReleaseMutex();
			}
		}
	}

	public class TmpDir
	{
		public string dir;
		public TmpDir(DirectoryInfo dir)
		{
			this.dir = dir.FullName;
		}
		public void Delete()
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(dir);
				if (di.Exists)
				{
					Helper.File.RecDeleteDir(di, true);
				}
			}
			catch { }
		}
		/// <summary>
		/// Runs on garbage collection; Delete swallows all errors because a finalizer must not
		/// throw.
		/// </summary>
		~TmpDir()
		{
			Delete();
		}
	}
	public class TmpFile
	{
		public string file;
		public TmpFile(FileInfo file)
		{
			this.file = file.FullName;
		}
		public void Delete()
		{
			try
			{
				FileInfo fi = new FileInfo(file);
				if (fi.Exists)
				{
					fi.Delete();
				}
			}
			catch { }
		}
		~TmpFile()
		{
			Delete();
		}
	}

}
