/*
 * Orders ListView items by the text of one sub-item column, compared without regard to case, and
 * then keeps, reverses or cancels that order according to the sort direction. Callers set
 * SortColumn and Order before the ListView sorts.
 */
using System.Collections;
using System.Windows.Forms;

namespace pelsaria.Table
{
  public class ListViewColumnSorter : IComparer
  {
    private int ColumnToSort;
    private SortOrder OrderOfSort;
    private CaseInsensitiveComparer ObjectCompare;

    public ListViewColumnSorter()
    {
      ColumnToSort = 0;
      OrderOfSort = SortOrder.None;
      ObjectCompare = new CaseInsensitiveComparer();
    }

    public int Compare(object x, object y)
    {
      int c;
      ListViewItem itemx = (ListViewItem)x;
      ListViewItem itemy = (ListViewItem)y;

      // Both items need a sub-item at ColumnToSort, or the indexer throws.
      c = ObjectCompare.Compare(itemx.SubItems[ColumnToSort].Text, itemy.SubItems[ColumnToSort].Text);

      if (this.OrderOfSort == SortOrder.Ascending)
      {
        return c;
      }
      else if (this.OrderOfSort == SortOrder.Descending)
      {
        return (-c);
      }
      else
      {
        // With SortOrder.None every pair compares equal.
        return 0;
      }
    }
    
    public int SortColumn
    {
      set 
      {
        ColumnToSort = value;
      }
      get
      {
        return ColumnToSort;
      }
    }

    public SortOrder Order
    {
      set
      {
        OrderOfSort = value;
      }
      get
      {
        return OrderOfSort;
      }
    }
  }
}
