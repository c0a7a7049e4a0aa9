namespace pelsaria.DMSInterface
{
  /// <summary>
  /// What DmsHelper asks of every DMS adapter.
  /// </summary>
  public interface IsyskaDMS_V1
  {
    string RW_DMS_Name { get; }
    int RW_DMS_Version { get; }
    bool RW_DMS_ConnectionExists { get; }
    string RW_DMS_LastStatusMessage { get; }
    bool RW_DMS_CreateConnection(string dbPar, string user, string password);
    bool RW_DMS_SearchForDocuments(string searchString);
    bool RW_DMS_DestroyConnection();
  }
}
