/*
 * Declares the calls a host uses to drive a table window: create, show, size, refresh and destroy
 * it, pass report values and a rowset, and suspend or resume painting.
 */
namespace pelsaria.Table
{
  public interface ITableForm
  {
    System.IntPtr Init(int iTableMsg, System.IntPtr hwndReceiver);
    void Show();
    void OnDestroy();
    void OnSize(int cx, int cy);
    void Refresh();
    void ShowPropDlg(int wnd_id);

    void SetReportData(string name, int type, string val);
    void SetReportData(string name, int type, System.DateTime val);
    void SetReportData(string name, int type, int val);
    void SetReportData(string name, int type, bool val);
    void SetReportData(string name, int type, decimal val);
    void SetRowset(Rowset rowset);
    void UpdateWindow(bool bUpdate);
    void SetReportInfo(string title, string path);
  }

  public enum MSGs
  {
    GET_TABLE_NAME
  }
}
