/*
 * Holds a table of report values and shows it in a ListView on a TableForm. A RowsetType fixes the
 * column descriptions, each Row keeps one value slot per column, and a Rowset collects rows plus a
 * separate currency row. TableFormContainer is driven through ITableForm. Init creates the form
 * and stores the message number and receiver window in User32Helper. SetReportData calls collect
 * name, type and value triples, and SetRowset rebuilds columns and rows and then writes an info
 * line from those triples and the row count. Several public methods catch exceptions and either
 * show them in a message box or drop them.
 */
namespace pelsaria.Table
{
  /// <summary>
  /// Describes one column. Its ID is also its slot in RowsetType.Cols, and SkipCol hides any column
  /// without Klartext.
  /// </summary>
  public class ColDesc
  {
    public long ID {
      get;
      private set;
    }
    
    public string Text {
      get;
      private set;
    }
    
    public string Klartext {
      get;
      private set;
    }
    
    public Interop.skrsd18.RsDataType DataType {
      get;
      private set;
    }
    
    public ColDesc(long id, string text, string klartext, Interop.skrsd18.RsDataType datatype) : this() {
      ID = id;
      Text = text;
      Klartext = klartext;
      DataType = datatype;
    }
    /// <summary>
    /// An ID of -1 marks a description that was built without values.
    /// </summary>
    public ColDesc() {
      ID = -1;
    }
  }
  
  /// <summary>
  /// Fixed-size array of column descriptions; slots that AddCol never fills stay null and are
  /// skipped when drawing.
  /// </summary>
  public class RowsetType
  {
    public RowsetType(int COUNT)
    {
      Cols = new ColDesc[COUNT];
    }
    
    public ColDesc[] Cols
    {
      get;
      private set;
    }
          
    /// <summary>
    /// The id is the array index, so it also fixes the column position. An id past the end, for
    /// example 5 with COUNT 3, is dropped without notice. The datatype number is cast without a
    /// range check.
    /// </summary>
    public void AddCol(long id, string text, string klartext, int datatype)
    {
      try
      {
        Cols[id] = new ColDesc(id, text, klartext, (Interop.skrsd18.RsDataType)datatype);
      }
      catch (System.IndexOutOfRangeException)
      {
        ;
      }
    }
  }
  
  /// <summary>
  /// Values and Currencies are indexed by column position, matching RowsetType.Cols, and are sized
  /// once from its length.
  /// </summary>
  public class Row
  {
    public Row(RowsetType rowsettype) {
      RowsetType = rowsettype;
      Values = new object[rowsettype.Cols.Length];
      Currencies = new string[rowsettype.Cols.Length];
    }
    
    public RowsetType RowsetType {
      get;
      private set;
    }
    
    public object[] Values {
      get;
      private set;
    }
    
    public object[] Currencies {
      get;
      private set;
    }
    
    public void SetReportData(int idx, object val)
    {
      Values[idx] = val;
    }

    public void SetCurreny(int idx, string currency)
    {
      Currencies[idx] = currency;
    }

    /// <summary>
    /// Takes the other row's array itself, so later SetCurreny calls on either row show up in both.
    /// </summary>
    public void SetCurrencies(Row currencies)
    {
      Currencies = currencies.Currencies;
    }
  }
  
  /// <summary>
  /// CreateRowsetType must come before AddNew or AddCurrency, since Row's constructor reads the
  /// column count from RowsetType.
  /// </summary>
  public class Rowset
  {
    public Rowset() {
      Rows = new System.Collections.Generic.List<Row>();
    }
    
    /// <summary>
    /// Replaces the current type; rows built earlier keep the type they were created with.
    /// </summary>
    public RowsetType CreateRowsetType(int COUNT)
    {
      rowsettype = new RowsetType(COUNT);
      return rowsettype;
    }
    
    public RowsetType RowsetType
    {
      get { return rowsettype; }
    }
    
    public Row AddNew()
    {
      var row = new Row(RowsetType);
      Rows.Add(row);
      return row;
    }
    
    /// <summary>
    /// Builds a row for per-column currency texts that is kept outside Rows; each call replaces the
    /// previous one.
    /// </summary>
    public Row AddCurrency()
    {
      var row = new Row(RowsetType);
      Currencies = row;
      return Currencies;
    }
    
    public System.Collections.Generic.List<Row> Rows {
      get;
      private set;
    }
    
    public Row Currencies {
      get;
      private set;
    }
    
    private RowsetType rowsettype;
  }
  
  public class TableFormContainer : ITableForm
  {
    private TableForm tableform;
    private Rowset rowset;
    /// <summary>
    /// One triple from SetReportData; Type is later read as an RsDataType to choose the info line
    /// format.
    /// </summary>
    private struct Data
    {
      public Data(string Desc, int type, object value)
      {
        this.Desc = Desc;
        Type = type;
        Value = value;
      }

      public string Desc;
      public int Type;
      public object Value;
    }
    
    private System.Collections.Generic.List<Data> datas = new System.Collections.Generic.List<Data>();
    /// <summary>
    /// Static and read once, so a later change of UI culture does not affect the number format used
    /// for cells.
    /// </summary>
    private static System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
    private static System.Globalization.NumberFormatInfo nfi = ci.NumberFormat;
    private static System.Text.StringBuilder title = new System.Text.StringBuilder(256);
    
    private static void ShowErrMsg(string message)
    {
      // The caption buffer is handed to User32Helper.Send only while it is empty; once it holds
      // text, later errors reuse it.
      if (title.Length == 0)
      {
        pelsaria.Shared.User32Helper.Send(System.IntPtr.Zero, title);
      }
      System.Windows.Forms.MessageBox.Show(
        message,
        title.ToString(),
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Must run first, because the other methods work on the form created here. The message number
    /// and receiver are static, so all containers share them. Reading Handle creates the window; on
    /// failure the error is shown and IntPtr.Zero is returned.
    /// </summary>
    public System.IntPtr Init(int iCockpitMsg, System.IntPtr hwndReceiver)
    {
      try
      {
        pelsaria.Shared.User32Helper.iMsg = iCockpitMsg;
        pelsaria.Shared.User32Helper.hwndFibu = hwndReceiver;
        tableform = new TableForm();
        return tableform.Handle;
      }
      catch (System.Exception exc)
      {
        ShowErrMsg(exc.ToString());
      }
      return System.IntPtr.Zero;
    }

    public void Show()
    {
      try
      {
        if (tableform != null) {
          tableform.Show();
        }
      }
      catch (System.Exception exc)
      {
        ShowErrMsg(exc.ToString());
      }
    }

    public void OnDestroy()
    {
      try
      {
        if (tableform != null)
        {
          tableform.Close();
        }
        // Afterwards Show, OnSize and Refresh find no form and do nothing.
        tableform = null;
      }
      catch (System.Exception exc)
      {
        ShowErrMsg(exc.ToString());
      }
    }

    public void OnSize(int cx, int cy)
    {
      try
      {
        if (tableform == null) {
          return;
        }
        // Assigns only when the size differs, so a repeated identical size causes no resize.
        if (tableform.Width != cx  || tableform.Height != cy)
        {
          tableform.Width = cx;
          tableform.Height = cy;
        }
      }
      catch (System.Exception exc)
      {
        ShowErrMsg(exc.ToString());
      }
    }

    public void Refresh()
    {
      try {
        if (tableform != null) {
          tableform.Refresh();
        }
      }
      catch (System.Exception exc)
      {
        ShowErrMsg(exc.ToString());
      }
    }
    
    public void ShowPropDlg(int wnd_id)
    {
    }
    
    /// <summary>
    /// Values are only collected here and appear at the next SetRowset. The list keeps every entry
    /// across SetRowset calls.
    /// </summary>
    public void SetReportData(string name, int type, string val)
    {
      datas.Add(new Data(name, type, val));
    }
    
    public void SetReportData(string name, int type, System.DateTime val)
    {
      datas.Add(new Data(name, type, val));
    }
    
    public void SetReportData(string name, int type, bool val)
    {
      datas.Add(new Data(name, type, val));
    }
    
    public void SetReportData(string name, int type, decimal val)
    {
      datas.Add(new Data(name, type, val));
    }
    
    public void SetReportData(string name, int type, int val)
    {
      datas.Add(new Data(name, type, val));
    }

    /// <summary>
    /// Without a prior Init the NullReferenceException is caught and nothing is shown. A failure
    /// partway is swallowed, which leaves the list partly built.
    /// </summary>
    public void SetRowset(Rowset rowset)
    {
      try
      {
        this.rowset = rowset;
        // A new rowset replaces the columns, rows and row count of the one before.
        tableform.ListView.Clear();
        rows = 0;
        AddHeader();
        AddData();
        // Runs last because it prints the row count that AddData has just summed.
        MakeInfoZeile();
      }
      catch (System.Exception)
      {
        ;
      }
    }

    /// <summary>
    /// Rows added by the latest SetRowset, printed at the end of the info line.
    /// </summary>
    private int rows;

    private void AddHeader()
    {
      AddListViewHeader(tableform.ListView, rowset.RowsetType);
    }

    private void AddData()
    {
      foreach (var row in rowset.Rows)
      {
        AddListViewRow(tableform.ListView, row);
        rows++;
      }

      // Replaces the fixed 60-pixel widths with the width of each column's widest cell.
      tableform.ListView.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.ColumnContent);
    }

    /// <summary>
    /// Entries with a null value are skipped. The row count line is always appended, even when no
    /// values were collected.
    /// </summary>
    private void MakeInfoZeile()
    {
      var builder = new System.Text.StringBuilder();
      foreach (var data in datas)
      {
        if (data.Value == null) {
          continue;
        }
        // Type is cast unchecked: 3 (decimal) and 4 (money) use the money format, and every other
        // number, including those outside the enum, uses the plain one.
        switch ((Interop.skrsd18.RsDataType)data.Type)
        {
          case Interop.skrsd18.RsDataType.rsDataTypeMoney:
          case Interop.skrsd18.RsDataType.rsDataTypeDecimal:
          builder.AppendFormat(Properties.Resources.INFO_FMT_MONEY, data.Desc, data.Value);
          break;
          default:
          builder.AppendFormat(Properties.Resources.INFO_FMT, data.Desc, data.Value);
          break;
        }
      }

      builder.AppendFormat(Properties.Resources.INFO_FMT_ROWS, rows);
      tableform.ReportInfo = builder.ToString();
    }


    /// <summary>
    /// false suspends ListView painting and true resumes it, so calls should come in pairs with
    /// false first.
    /// </summary>
    public void UpdateWindow(bool bUpdate)
    {
      if (!bUpdate) {
        tableform.ListView.BeginUpdate();
      }
      else {
        tableform.ListView.EndUpdate();
      }
    }

    /// <summary>
    /// Header and rows use the same rule, which keeps sub-items under the headers they belong to.
    /// </summary>
    public bool SkipCol(ColDesc col) {
      return col == null || string.IsNullOrEmpty(col.Klartext);
    }
    
    public void AddListViewHeader(System.Windows.Forms.ListView lv, RowsetType rowsettype)
    {
      int idx = 0;
      foreach (var col in rowsettype.Cols) {
        if (SkipCol(col))
        {
          idx++;
          continue;
        }
        try
        {
          var align = System.Windows.Forms.HorizontalAlignment.Left;
          int width = 60;
          int imgIndex = -1;
          // Booleans are centred, numeric types right-aligned and everything else left-aligned.
          switch (col.DataType)
          {
            case Interop.skrsd18.RsDataType.rsDataTypeBool:
            align = System.Windows.Forms.HorizontalAlignment.Center;
            break;
            case Interop.skrsd18.RsDataType.rsDataTypeDouble:
            case Interop.skrsd18.RsDataType.rsDataTypeLong:
            case Interop.skrsd18.RsDataType.rsDataTypeDecimal:
            case Interop.skrsd18.RsDataType.rsDataTypeMoney:
            align = System.Windows.Forms.HorizontalAlignment.Right;
            break;
            case Interop.skrsd18.RsDataType.rsDataTypeDateTime:
            case Interop.skrsd18.RsDataType.rsDataTypeDateTimeSpan:
            case Interop.skrsd18.RsDataType.rsDataTypeObject:
            case Interop.skrsd18.RsDataType.rsDataTypeStyleValue:
            case Interop.skrsd18.RsDataType.rsDataTypeString:
            case Interop.skrsd18.RsDataType.rsDataTypeVariant:
            default:
            break;
          }
          // Text becomes the column key and Klartext the visible header.
          lv.Columns.Add(col.Text, col.Klartext, width, align, imgIndex);
        }
        catch (System.Exception)
        {
          ;
        }
        idx++;
      }
    }

    /// <summary>
    /// Any exception stops filling, but the partly filled item stays in the list and is returned.
    /// </summary>
    public System.Windows.Forms.ListViewItem AddListViewRow(
      System.Windows.Forms.ListView lv, Row row, int indentlevel = 0)
    {
      var item = lv.Items.Add(string.Empty);
      try
      {
        int subitems = 0;
        var col = 0;
        foreach (object value in row.Values)
        {
          // Values and Cols share indexes. Skipped columns advance col but not subitems.
          var acol = row.RowsetType.Cols[col];
          if (SkipCol(acol))
          {
            col++;
            continue;
          }
          string text = string.Empty;
          if (value != null)
          {
            switch (acol.DataType)
            {
              case Interop.skrsd18.RsDataType.rsDataTypeObject:
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeMoney:
              if (value != null) {
                text = string.Format(nfi, "{0:N}", value);
              }
              // The number is formatted with group separators, then the column's currency text is
              // appended when both exist. For example, 1234.5 with "EUR" under an en-US format
              // gives "1,234.50 EUR".
              if (row.Currencies != null)
              {
                var cobj = row.Currencies[col];
                try
                {
                  var cstr = cobj as string;
                  if (!string.IsNullOrEmpty(cstr) && !string.IsNullOrEmpty(text))
                  {
                    text = string.Format(nfi, "{0:N} {1}", text, cstr);
                  }
                }
                catch (System.Exception)
                {
                  ;
                }
              }
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeDecimal:
              text = string.Format(nfi, "{0:N}", value);
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeDouble:
              text = string.Format(nfi, "{0:N}", value);
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeDateTime:
              // Anything other than a boxed DateTime leaves the cell blank. Midnight shows the
              // date only ("d"), any other time shows date and short time ("g"), both in the
              // current culture rather than nfi.
              var dt = value as System.DateTime?;
              if (dt != null) {
                if (dt.Value.Hour != 0 || dt.Value.Minute != 0 ||
                    dt.Value.Second != 0 || dt.Value.Millisecond != 0)
                {
                  text = string.Format("{0:g}", dt.Value);
                }
                else
                {
                text = string.Format("{0:d}", dt.Value);
                }
              }
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeBool:
              // Anything other than a boxed bool leaves the cell blank.
              var b = value as System.Nullable<bool>;
              if (b != null) {
                text = b.Value ? Properties.Resources.FormatTrue : Properties.Resources.FormatFalse;
              }
              break;
              case Interop.skrsd18.RsDataType.rsDataTypeDateTimeSpan:
              case Interop.skrsd18.RsDataType.rsDataTypeLast:
              case Interop.skrsd18.RsDataType.rsDataTypeLong:
              case Interop.skrsd18.RsDataType.rsDataTypeStyleValue:
              case Interop.skrsd18.RsDataType.rsDataTypeString:
              case Interop.skrsd18.RsDataType.rsDataTypeVariant:
              // These types use value.ToString(), so integer values get no group separators.
              default:
              try
              {
                text = value.ToString();
              }
              catch (System.Exception)
              {
                ;
              }
              break;
            }
          }
          var subitem =
            new System.Windows.Forms.ListViewItem.ListViewSubItem(item, text);
          // Inserting at 0, 1, 2… pushes the item's initial empty sub-item to the end. With shown
          // columns A and B the sub-items become [A, B, ""], so A becomes the item's own text
          // under the first header.
          item.SubItems.Insert(subitems, subitem);
          subitems++;
          col++;
        }
      }
      catch (System.Exception)
      {
        ;
      }
      return item;
    }

    /// <summary>
    /// No try block guards this, so calling it before Init throws to the caller.
    /// </summary>
    public void SetReportInfo(string title, string path)
    {
      tableform.Title = title;
      tableform.Path = path;
    }
  }
}
