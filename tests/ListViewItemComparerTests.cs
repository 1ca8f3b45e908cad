/*
 * Sorts a three-row ListView through ListViewItemComparer with column modes String, Integer and
 * DateTime, and checks each column's text from top to bottom. The second test checks that sorting
 * the same column again reverses the order, while moving to another column keeps the current
 * direction.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ListViewItemComparerTests
{
    private readonly ListView listView = new ListView();
    private readonly ListViewItemComparer comparer = new ListViewItemComparer();

    public ListViewItemComparerTests()
    {
        comparer.ColumnModes = new[] {
            ListViewItemComparer.ComparerMode.String,
            ListViewItemComparer.ComparerMode.Integer,
            ListViewItemComparer.ComparerMode.DateTime };
        listView.CreateControl();
        listView.ListViewItemSorter = comparer;
        listView.Items.Add(new ListViewItem(new[] { "b", "10", "2026/01/02" }));
        listView.Items.Add(new ListViewItem(new[] { "c", "9", "2025/12/31" }));
        listView.Items.Add(new ListViewItem(new[] { "a", "100", "2026/01/10" }));
    }

    // ヘッダークリックと同じく Column を設定して並べ替え、その列の文字を上から返す
    private string[] SortBy(int column)
    {
        comparer.Column = column;
        listView.Sort();
        return listView.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
    }

    [Fact]
    public void SortsEachColumnByItsMode()
    {
        // As integers, 9 sorts before 10 and 100, whereas compared as text it would come last.
        Assert.Equal(new[] { "9", "10", "100" }, SortBy(1));
        Assert.Equal(new[] { "2025/12/31", "2026/01/02", "2026/01/10" }, SortBy(2));
        Assert.Equal(new[] { "a", "b", "c" }, SortBy(0));
    }

    [Fact]
    public void SameColumnReversesAndNewColumnKeepsOrder()
    {
        // xUnit makes a new instance per test, so this starts from fresh rows and the first sort
        // is ascending.
        Assert.Equal(new[] { "9", "10", "100" }, SortBy(1));
        Assert.Equal(new[] { "100", "10", "9" }, SortBy(1));
        Assert.Equal(SortOrder.Descending, comparer.Order);
        Assert.Equal(new[] { "2026/01/10", "2026/01/02", "2025/12/31" }, SortBy(2));
    }
}
