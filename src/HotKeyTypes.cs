/// <summary>
/// GlobalHotKeyがどの操作のホットキーか。Optionsのホットキー設定ごとに1つ。
/// </summary>
public enum HotKeyTypes
{
    /// <summary>
    /// Numbered 0 to 11; ExampleForm indexes its hot key array by them.
    /// </summary>
    Next,
    Prev,
    Thumbnail0,
    Thumbnail1,
    Thumbnail2,
    Thumbnail3,
    AllMax,
    Me,
    Boss,
    SilentNext,
    SilentPrev,
    SwitchMaxTile
}
