namespace PririVel
{
  namespace CLR
  {
    /// <summary>
    /// The document-management system the host chose; DmsHelper.DmsInit creates its adapter.
    /// </summary>
    public enum DmsTyp
    {
      DmsB7Fibu,
      D3one,
      EloJava,
      Prox,
      DmsGenCall,
      D3l,
      Elo,
      Docuware,
      Scanview,
      Easy,
      Exso,
      Habel
    }
  }
}
