/*
 * Adapters for several document archives share one base class that holds at most one open archive
 * and the text of the last outcome. A caller connects, then searches, then disconnects; a search
 * without a connection fails with a message and makes no archive call. Each public operation
 * overwrites the status message, so it only ever describes the latest call. The twelve subclasses
 * differ only in the display name given to the base constructor, which starts every message.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace pelsaria.DMSImplementierung
{
  /// <summary>
  /// The work all adapters share: log in to the archive named by dbPar, search it by its index
  /// fields and report the outcome in RW_DMS_LastStatusMessage (for a search: the number of hits
  /// and their file names). The archive is reached through the DMS stand-in (stubs/dms).
  /// </summary>
  public abstract class DMSImplementierung : pelsaria.DMSInterface.IsyskaDMS_V1
  {
    /// <summary>
    /// Null means not connected; RW_DMS_ConnectionExists and the search guard both read this field.
    /// </summary>
    private DmsStandIn.Archive archive;
    private string lastStatusMessage = String.Empty;

    protected DMSImplementierung(string name)
    {
      RW_DMS_Name = name;
    }

    public string RW_DMS_Name { get; private set; }
    /// <summary>
    /// The version is fixed at 1 for every adapter.
    /// </summary>
    public int RW_DMS_Version { get { return 1; } }
    public bool RW_DMS_ConnectionExists { get { return archive != null; } }
    public string RW_DMS_LastStatusMessage { get { return lastStatusMessage; } }

    public bool RW_DMS_CreateConnection(string dbPar, string user, string password)
    {
      // Clearing first means a failed reconnect leaves no connection, even if one was open before;
      // the old archive is dropped without any call on it.
      archive = null;
      try
      {
        archive = DmsStandIn.Archive.Connect(dbPar, user, password);
        lastStatusMessage = String.Format("{0}: verbunden mit '{1}' als '{2}'.", RW_DMS_Name, dbPar, user);
        return true;
      }
      catch (DmsStandIn.DmsException exc)
      {
        // Only DmsException is caught; other exceptions reach the caller with archive still null
        // and the previous message unchanged.
        lastStatusMessage = String.Format("{0}: {1}", RW_DMS_Name, exc.Message);
        return false;
      }
    }

    public bool RW_DMS_SearchForDocuments(string searchString)
    {
      if (archive == null)
      {
        lastStatusMessage = String.Format("{0}: keine Verbindung.", RW_DMS_Name);
        return false;
      }
      // Search is not wrapped in a try, so its exceptions reach the caller and the message from
      // the earlier call remains.
      List<DmsStandIn.Document> hits = archive.Search(searchString);
      // Only file names without folders enter the message: hits at C:\a\x.pdf and C:\b\y.pdf give
      // "x.pdf, y.pdf".
      List<string> names = hits.ConvertAll(doc => Path.GetFileName(doc.File));
      lastStatusMessage = String.Format("{0}: {1} Dokument(e) zu '{2}' gefunden: {3}", RW_DMS_Name, hits.Count, searchString, String.Join(", ", names));
      // Zero hits return false just like a missing connection; only the message tells the two
      // apart.
      return hits.Count > 0;
    }

    public bool RW_DMS_DestroyConnection()
    {
      // Reports whether a connection was open, so two calls in a row return true, then false.
      bool connected = archive != null;
      archive = null;
      lastStatusMessage = String.Format(connected ? "{0}: Verbindung beendet." : "{0}: keine Verbindung.", RW_DMS_Name);
      return connected;
    }
  }

  public class DMSB7FibuImplementierung : DMSImplementierung { public DMSB7FibuImplementierung() : base("DMS B7 Fibu") { } }
  public class DMSD3oneImplementierung : DMSImplementierung { public DMSD3oneImplementierung() : base("d.3one") { } }
  public class DMSEloJavaImplementierung : DMSImplementierung { public DMSEloJavaImplementierung() : base("ELO Java") { } }
  public class DMSProxessImplementierung : DMSImplementierung { public DMSProxessImplementierung() : base("PROXESS") { } }
  public class DMSGenCallImplementierung : DMSImplementierung { public DMSGenCallImplementierung() : base("DMS GenCall") { } }
  public class DMSD3lImplementierung : DMSImplementierung { public DMSD3lImplementierung() : base("d.3l") { } }
  public class DMSEloImplementierung : DMSImplementierung { public DMSEloImplementierung() : base("ELO") { } }
  public class DMSDocuwareImplementierung : DMSImplementierung { public DMSDocuwareImplementierung() : base("DocuWare") { } }
  public class DMSScanviewImplementierung : DMSImplementierung { public DMSScanviewImplementierung() : base("Scanview") { } }
  public class DMSEasyImplementierung : DMSImplementierung { public DMSEasyImplementierung() : base("EASY") { } }
  public class DMSExsoImplementierung : DMSImplementierung { public DMSExsoImplementierung() : base("exso") { } }
  public class DMSHabelImplementierung : DMSImplementierung { public DMSHabelImplementierung() : base("Habel") { } }
}
