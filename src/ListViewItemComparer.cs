/*
 * Orders ListView rows by the text of one column, read as strings, integers or dates. The Column
 * setter doubles as a click toggle, Order flips the sign of each result, and a per-column mode
 * array, when set, overrides Mode at every comparison. Compare takes ListViewItem objects, so it
 * fits ListView.ListViewItemSorter.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public class ListViewItemComparer : IComparer
{
    private int _column;
    private SortOrder _order;
    private ComparerMode _mode;
    /// <summary>
    /// Indexed by column; a null array or one shorter than the current column leaves Mode in use.
    /// </summary>
    private ComparerMode[] _columnModes;

    /// <summary>
    /// ソートする列番号
    /// </summary>
    public int Column
    {
        get
        {
            return _column;
        }
        set
        {
            // Setting the current column again flips Ascending and Descending, e.g. column 2
            // ascending then Column = 2 gives descending; a new column keeps the old order, and
            // None is left as is.
            if (_column == value)
            {
                //同じ列が指定された時は、Orderプロパティの値を反転する
                if (_order == SortOrder.Ascending)
                {
                    _order = SortOrder.Descending;
                }
                else if (_order == SortOrder.Descending)
                {
                    _order = SortOrder.Ascending;
                }
            }
            _column = value;
        }
    }

    /// <summary>
    /// ソート順（昇順か降順か）
    /// </summary>
    public SortOrder Order
    {
        get
        {
            return _order;
        }
        set
        {
            _order = value;
        }
    }

    /// <summary>
    /// 比較に使用する方法
    /// </summary>
    public ComparerMode Mode
    {
        get
        {
            return _mode;
        }
        set
        {
            _mode = value;
        }
    }

    /// <summary>
    /// 列別のComparerMode
    /// </summary>
    public ComparerMode[] ColumnModes
    {
        set
        {
            _columnModes = value;
        }
    }

    /// <summary>
    /// 比較方法
    /// </summary>
    public enum ComparerMode
    {
        //文字列
        String,
        //整数
        Integer,
        //日付
        DateTime
    }

    /// <summary>
    /// ListViewItemComparerクラスのコンストラクタ
    /// </summary>
    /// <param name="col">どの列でソートするか</param>
    /// <param name="ord">昇順か降順か</param>
    /// <param name="cmod">比較方法</param>
    public ListViewItemComparer(int col, SortOrder ord,
        ComparerMode cmod)
    {
        _column = col;
        _order = ord;
        _mode = cmod;
    }
    public ListViewItemComparer()
    {
        _column = 0;
        _order = SortOrder.Ascending;
        _mode = ComparerMode.String;
    }

    //xがyより小さいときはマイナスの数、大きいときはプラスの数、
    //同じときは0を返す
    public int Compare(Object x, Object y)
    {
        // With SortOrder.None every pair compares equal, so the rows keep no defined order.
        if (_order == SortOrder.None) return 0;

        int result = 0;

        // Both arguments must be ListViewItem or the cast throws InvalidCastException, and both
        // must have a subitem at _column.
        ListViewItem itemx = (ListViewItem)x;
        ListViewItem itemy = (ListViewItem)y;

        //列別のComparerMode
        if (_columnModes != null && _columnModes.Length > _column)
        {
            // The chosen mode is written into _mode, so it persists and Mode returns the last
            // column's mode afterwards.
            _mode = _columnModes[_column];
        }

        switch (_mode)
        {
            case ComparerMode.String:
                //文字列として比較
                result = string.Compare(itemx.SubItems[_column].Text,
                    itemy.SubItems[_column].Text);
                break;
            case ComparerMode.Integer:
                //数値に変換できる文字列として比較
                result = int.Parse(itemx.SubItems[_column].Text).CompareTo(
                    int.Parse(itemy.SubItems[_column].Text));
                break;
            case ComparerMode.DateTime:
                //日付に変換できる文字列として比較
                result = DateTime.Compare(DateTime.Parse(itemx.SubItems[_column].Text),
                    DateTime.Parse(itemy.SubItems[_column].Text));
                break;
            default:
                break;
        }

        //降順の時は、結果を反対にする
        if (_order == SortOrder.Descending)
            result = -result;

        return result;
    }
}
