/*
 * Holds the user settings as a plain object laid out for a PropertyGrid, where each property
 * carries a category, a display name, a description and a default value. The shortcut properties
 * hold key codes combined with modifier flags, the same form GlobalHotKey.SetHotKey splits apart.
 * The numeric and string setters clamp or truncate out-of-range input and show a warning
 * MessageBox each time, whether the value comes from the grid or from code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;


/// <summary>
/// DefaultProperty makes a PropertyGrid select IsWindowPollingInterval first when this object is
/// shown.
/// </summary>
[DefaultProperty("IsWindowPollingInterval")]
public class Options
{
    /// <summary>
    /// Backing field for the clamped polling interval; it starts at 0, not the DefaultValue of 10,
    /// until assigned.
    /// </summary>
    private int _IsWindowPollingInterval;
    /// <summary>
    /// Members of these enums appear as drop-down choices in the grid under the names written here.
    /// </summary>
    public enum ウィンドウ設定 { 何もしない, 最小化, 最大化, 仮想フルスクリーン }
    public enum 表示設定 { 表示する, 表示しない }

    // ホットキー
    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("次のウィンドウを表示")]
    [Description("次のウィンドウに移動するショートカットキー。\n" +
                 "ローテーション切替対象外のウィンドウはスキップする。")]
    [DefaultValue(Keys.NumPad2 | Keys.Control)]
    public Keys HotKeyNext { get; set; }

    /// <summary>
    /// DefaultValue attributes only tell the grid and serializers which value counts as the
    /// default, shown non-bold and restored by Reset; they never assign it, so these properties
    /// start at Keys.None until something sets them.
    /// </summary>
    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("前のウィンドウを表示")]
    [Description("前のウィンドウに移動するショートカットキー。\n" +
                 "ローテーション切替対象外のウィンドウはスキップする。")]
    [DefaultValue(Keys.NumPad1 | Keys.Control)]
    public Keys HotKeyPrev { get; set; }

    /// <summary>
    /// The four thumbnail shortcuts are numbered 0 to 3 in code while their display names count
    /// from 1.
    /// </summary>
    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("ウィンドウ1を表示")]
    [Description("ウィンドウ1を表示するショートカットキー\n" +
                 "■□　縦配置：上から1番目\n" +
                 "□□　横配置：左から1番目")]
    [DefaultValue(Keys.NumPad7 | Keys.Control)]
    public Keys HotKeyThumbnail0 { get; set; }

    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("ウィンドウ2を表示")]
    [Description("ウィンドウ2を表示するショートカットキー。\n" +
                 "□■　縦配置：上から2番目\n" +
                 "□□　横配置：左から2番目")]
    [DefaultValue(Keys.NumPad8 | Keys.Control)]
    public Keys HotKeyThumbnail1 { get; set; }

    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("ウィンドウ3を表示")]
    [Description("ウィンドウ3を表示するショートカットキー。\n" +
                 "□□　縦配置：上から3番目\n" +
                 "■□　横配置：左から3番目")]
    [DefaultValue(Keys.NumPad4 | Keys.Control)]
    public Keys HotKeyThumbnail2 { get; set; }

    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("ウィンドウ4を表示")]
    [Description("ウィンドウ4を表示するショートカットキー。\n" +
                 "□□　縦配置：上から4番目\n" +
                 "□■　横配置：左から4番目")]
    [DefaultValue(Keys.NumPad5 | Keys.Control)]
    public Keys HotKeyThumbnail3 { get; set; }

    [Category("ウィンドウ表示ショートカットキー")]
    [DisplayName("全てのウィンドウを最大化")]
    [Description("全てのウィンドウを最大化して表示するショートカットキー。\n" +
                 "ローテーション切替対象外のウィンドウはスキップする。")]
    [DefaultValue(Keys.NumPad0 | Keys.Control)]
    public Keys HotKeyAllMax { get; set; }

    [Category("その他のショートカットキー")]
    [DisplayName("このツールを表示")]
    [Description("このツールを表示するショートカットキー。")]
    [DefaultValue(Keys.NumPad3 | Keys.Control)]
    public Keys HotKeyMe { get; set; }

    /// <summary>
    /// HotKeyBoss shares NumPad0 with HotKeyAllMax but adds Alt, so Ctrl+Alt+NumPad0 and
    /// Ctrl+NumPad0 register as distinct shortcuts.
    /// </summary>
    [Category("その他のショートカットキー")]
    [DisplayName("全最小化")]
    [Description("登録されているウィンドウすべてとこのツールを最小化するショートカットキー。")]
    [DefaultValue(Keys.NumPad0 | Keys.Control | Keys.Alt)]
    public Keys HotKeyBoss { get; set; }

    [Category("その他のショートカットキー")]
    [DisplayName("次のウィンドウにフォーカス")]
    [Description("次のウィンドウにフォーカスのみ移動するショートカットキー。\n" +
                 "ウィンドウのアクティブ化は行わない。\n" +
                 "ローテーション切替対象外のウィンドウはスキップする。")]
    [DefaultValue(Keys.NumPad2 | Keys.Control | Keys.Alt)]
    public Keys HotKeySilentNext { get; set; }

    [Category("その他のショートカットキー")]
    [DisplayName("前のウィンドウにフォーカス")]
    [Description("前のウィンドウにフォーカスのみ移動するショートカットキー。\n" +
                 "ウィンドウのアクティブ化は行わない。\n" +
                 "ローテーション切替対象外のウィンドウはスキップする。")]
    [DefaultValue(Keys.NumPad1 | Keys.Control | Keys.Alt)]
    public Keys HotKeySilentPrev { get; set; }

    [Category("その他のショートカットキー")]
    [DisplayName("全最大化/タイル切り換え")]
    [Description("全てのウィンドウの最大化とタイル表示を切り替える。\n" +
                 "最大化とタイルは表示状況と関係なく交互に繰り返す。\n")]
    [DefaultValue(Keys.NumPad3 | Keys.Control | Keys.Alt)]
    public Keys HotKeySwitchMaxTile { get; set; }

    [Category("ウィンドウ")]
    [DisplayName("ウィンドウ有効確認間隔 (秒)")]
    [Description("ウィンドウが有効か定期的に確認する間隔を 0 ～ 60 の秒単位で設定。\n" +
                 "0 に設定すると定期確認を行わない。" +
                 "定期確認を行わなくてもクリック時やメニュ－表示時などに自動チェックされるため、" +
                 "負荷低減のため 0 に設定しても機能上の問題はない。")]
    [DefaultValue(10)]
    public int IsWindowPollingInterval
    {
        get { return _IsWindowPollingInterval; }
        set
        {
            // Out-of-range input is clamped, not rejected: -5 stores 0 and 75 stores 60, each with
            // a warning, while values 0 to 60 are stored silently.
            if (value < 0)
            {
                _IsWindowPollingInterval = 0;
                // The warning box is modal and blocks the calling thread until dismissed, so
                // assigning an out-of-range value from code also stops on it.
                MessageBox.Show("0 ～ 60 の範囲で設定してください。\n0 に設定します。", "ウィンドウ有効確認間隔範囲エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (value > 60)
            {
                _IsWindowPollingInterval = 60;
                MessageBox.Show("0 ～ 60 の範囲で設定してください。\n60 に設定します。", "ウィンドウ有効確認間隔範囲エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _IsWindowPollingInterval = value;
            }
        }
    }

    // サムネイル表示
    [Category("配色")]
    [DisplayName("パネルの背景色")]
    [Description("プレビュー表示パネルの背景色。")]
    [DefaultValue(typeof(Color), "White")]
    public Color BackgroundColor { get; set; }

    /// <summary>
    /// Color defaults given as names are converted through ColorConverter, so each name must be a
    /// known color name.
    /// </summary>
    [Category("配色")]
    [DisplayName("アクティブなパネルの背景色")]
    [Description("アクティブなプレビュー表示パネルの背景色。")]
    [DefaultValue(typeof(Color), "DarkTurquoise")]
    public Color ActiveBackgroundColor { get; set; }

    /// <summary>
    /// This color marks panels excluded from rotation, the ones the next and previous shortcuts
    /// skip per their descriptions.
    /// </summary>
    [Category("配色")]
    [DisplayName("ローテーション切替対象外パネルの背景色")]
    [Description("ローテーション切替対象から外れているプレビュー表示パネルの背景色。")]
    [DefaultValue(typeof(Color), "LightGray")]
    public Color DisabledBackgroundColor { get; set; }

    [Category("配色")]
    [DisplayName("パネル番号の色")]
    [Description("パネル番号を表す数字の色。")]
    [DefaultValue(typeof(Color), "PaleGreen")]
    public Color NumberColor { get; set; }

    /// <summary>
    /// Uses 表示設定 rather than bool, so the grid shows its two member names instead of True and
    /// False.
    /// </summary>
    [Category("ウィンドウ")]
    [DisplayName("パネル番号を表示する")]
    [Description("パネル番号を表示するか。")]
    [DefaultValue(表示設定.表示する)]
    public 表示設定 ShowNumber { get; set; }

    /// <summary>
    /// Backing field for the margin, held within 0 to 20 pixels by the setter.
    /// </summary>
    private int _ThumbnailMargin;
    [Category("ウィンドウ")]
    [DisplayName("パネル内側の余白サイズ")]
    [Description("プレビュー表示パネルとサムネイルの間の余白を 0 ～ 20 ピクセルで設定。")]
    [DefaultValue(2)]
    public int ThumbnailMargin
    {
        get { return _ThumbnailMargin; }
        set
        {
            // Same clamping as the polling interval with a 0 to 20 range: 25 stores 20 and -1
            // stores 0.
            if (value < 0)
            {
                _ThumbnailMargin = 0;
                MessageBox.Show("0 ～ 20 の範囲で設定してください。\n0 に設定します。", "パネル内側の余白サイズ範囲エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (value > 20)
            {
                _ThumbnailMargin = 20;
                MessageBox.Show("0 ～ 20 の範囲で設定してください。\n20 に設定します。", "パネル内側の余白サイズ範囲エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _ThumbnailMargin = value;
            }
        }
    }

    [Category("ウィンドウ")]
    [DisplayName("パネル間の線を表示する")]
    [Description("パネルの間の線を表示するか。")]
    [DefaultValue(表示設定.表示する)]
    public 表示設定 CellBorder { get; set; }

    // 自動一括登録
    [Category("ウィンドウの一括登録")]
    [DisplayName("起動時に表示")]
    [Description("起動時にウィンドウの一括登録を表示するか。")]
    [DefaultValue(表示設定.表示する)]
    public 表示設定 StartupAutoSelectShow { get; set; }

    /// <summary>
    /// Backing field holding at most 256 characters once the setter has truncated the input.
    /// </summary>
    private string _StartupAutoSelectProcessName;
    [Category("ウィンドウの一括登録")]
    [DisplayName("既定のプロセス名")]
    [Description("ウィンドウの一括登録で既定で設定するプロセス名を 256 文字以内で設定。\n" +
                 "正規表現に対応、大文字小文字は区別しない。\n" +
                 "変更は次回実行から反映。\n" +
                 "コマンドラインオプション /P が設定された場合はそちらが優先される。")]
    [DefaultValue("")]
    public string StartupAutoSelectProcessName
    {
        get { return _StartupAutoSelectProcessName; }
        set
        {
            // value must not be null, since its Length is read first.
            if (value.Length > 256)
            {
                // Keeps the first 256 characters, e.g. a 300-character pattern loses its last 44.
                _StartupAutoSelectProcessName = value.Substring(0, 256);
                MessageBox.Show("256文字以内で設定してください。\n超過した文字は切り捨てられます。", "ウィンドウの一括登録の既定のプロセス名エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _StartupAutoSelectProcessName = value;
            }
        }
    }
    private string _StartupAutoSelectTitle;
    [Category("ウィンドウの一括登録")]
    [DisplayName("既定のタイトル")]
    [Description("ウィンドウの一括登録で既定で設定するタイトルを 256 文字以内で設定。\n" +
                 "正規表現に対応、大文字小文字は区別しない。\n" +
                 "変更は次回実行から反映。\n" +
                 "コマンドラインオプション /T が設定された場合はそちらが優先される。")]
    [DefaultValue("")]
    public string StartupAutoSelectTitle
    {
        get { return _StartupAutoSelectTitle; }
        set
        {
            // Same null precondition and 256-character truncation as StartupAutoSelectProcessName.
            if (value.Length > 256)
            {
                _StartupAutoSelectTitle = value.Substring(0, 256);
                MessageBox.Show("256文字以内で設定してください。\n超過した文字は切り捨てられます。", "ウィンドウの一括登録の既定のタイトルエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _StartupAutoSelectTitle = value;
            }
        }
    }
    /// <summary>
    /// Stored as the ウィンドウ設定 enum, so the grid offers only its four members.
    /// </summary>
    [Category("ウィンドウの一括登録")]
    [DisplayName("既定の登録後の表示")]
    [Description("ウィンドウの一括登録で既定で選択される登録後の表示を設定。\n" +
                 "変更は次回実行から反映。\n" +
                 "コマンドラインオプション /W が設定された場合はそちらが優先される。")]
    [DefaultValue(ウィンドウ設定.何もしない)]
    public ウィンドウ設定 StartupAutoSelectWindowType { get; set; }

    // パネル設定
    [Category("パネル")]
    [DisplayName("パネル番号のフォント")]
    [Description("パネル番号 1 ～ 4 のフォント。\nフォントサイズとウィンドウサイズは連動せず固定。")]
    [DefaultValue(typeof(Font), "Arial, 200pt, style=Bold")]
    public Font PanelFont { get; set; }
}
