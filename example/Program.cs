/*
 * Shows a window where a PropertyGrid edits an Options object and a ListView logs hot key presses.
 * One GlobalHotKey is made per HotKeyTypes value and registered from the Options property named
 * HotKey plus that value's name. A grid edit of such a property re-registers only that key. Each
 * press adds a numbered, timed row to the log and echoes it to standard output.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// 本体のメインウィンドウに代わり、Options・GlobalHotKey・ListViewItemComparer を動かす例。
/// PropertyGrid で Options を編集し、設定ごとのホットキーの押下を ListView と標準出力に記録する。
/// </summary>
public class ExampleForm : Form
{
    private readonly Options options = new Options();
    /// <summary>
    /// One slot per enum value, indexed by (int)type, which works because the values run 0 to 11 in
    /// order.
    /// </summary>
    private readonly GlobalHotKey[] hotKeys = new GlobalHotKey[Enum.GetValues(typeof(HotKeyTypes)).Length];
    private readonly ListView log = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
    private readonly ListViewItemComparer comparer = new ListViewItemComparer();
    /// <summary>
    /// Shared by all hot keys and pre-incremented, so the first press of any key is numbered 1.
    /// </summary>
    private int pushCount;

    public ExampleForm()
    {
        Text = "ホットキーの記録";
        Width = 900;
        Height = 600;

        // 各プロパティを DefaultValue の値にする
        foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(options))
            property.ResetValue(options);
        var grid = new PropertyGrid { Dock = DockStyle.Left, Width = 450, SelectedObject = options };
        grid.PropertyValueChanged += (s, e) =>
        {
            HotKeyTypes type;
            string name = e.ChangedItem.PropertyDescriptor.Name;
            // For example HotKeyBoss gives Boss, while names such as ThumbnailMargin are ignored.
            if (name.StartsWith("HotKey") && Enum.TryParse(name.Substring("HotKey".Length), out type))
                SetHotKey(type);
        };

        log.Columns.Add("番号", 60);
        log.Columns.Add("ホットキー", 150);
        log.Columns.Add("時刻", 100);
        // One mode per column in order: number as Integer, type name as String, time as DateTime.
        comparer.ColumnModes = new[] {
            ListViewItemComparer.ComparerMode.Integer,
            ListViewItemComparer.ComparerMode.String,
            ListViewItemComparer.ComparerMode.DateTime };
        log.ListViewItemSorter = comparer;
        log.ColumnClick += (s, e) =>
        {
            comparer.Column = e.Column;
            log.Sort();
        };
        // Docking lays out the last added control first, so the grid takes the left 450 pixels and
        // the Fill list gets the rest.
        Controls.Add(log);
        Controls.Add(grid);

        foreach (HotKeyTypes type in Enum.GetValues(typeof(HotKeyTypes)))
        {
            hotKeys[(int)type] = new GlobalHotKey { HotKeyType = type };
            hotKeys[(int)type].HotKeyPush += OnHotKeyPush;
            SetHotKey(type);
        }
    }

    // 同じ名前のホットキー設定の値で登録し直す。Keys.None なら解除する
    private void SetHotKey(HotKeyTypes type)
    {
        var keys = (Keys)TypeDescriptor.GetProperties(options)["HotKey" + type].GetValue(options);
        if (keys == Keys.None)
            hotKeys[(int)type].RemoveHotKey();
        else
            hotKeys[(int)type].SetHotKey((int)type + 1, keys);
    }

    private void OnHotKeyPush(object sender, EventArgs e)
    {
        string[] row = {
            (++pushCount).ToString(),
            ((GlobalHotKey)sender).HotKeyType.ToString(),
            DateTime.Now.ToString("HH:mm:ss") };
        log.Items.Add(new ListViewItem(row));
        Console.WriteLine(string.Join(" ", row));
    }

    [STAThread]
    public static void Main()
    {
        Application.Run(new ExampleForm());
    }
}
