/*
 * Tests one GlobalHotKey against real key presses sent with the xdotool command. The HotKeyPush
 * handler records the sender and counts pushes. Press resets the count and sends the keys, then
 * pumps messages until a push arrives or a second passes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

public class GlobalHotKeyTests
{
    private readonly GlobalHotKey hotKey = new GlobalHotKey { HotKeyType = HotKeyTypes.Next };
    private object pushedBy;
    private int pushes;

    public GlobalHotKeyTests()
    {
        hotKey.HotKeyPush += (s, e) => { pushedBy = s; pushes++; };
    }

    // xdotool でキーを押し、メッセージループを回して HotKeyPush が何回起きたかを返す
    private int Press(string keys)
    {
        pushes = 0;
        using (var xdotool = Process.Start(new ProcessStartInfo("xdotool", "key " + keys) { UseShellExecute = false }))
        {
            xdotool.WaitForExit();
        }
        // A press that raises nothing costs the full second, and the loop ends as soon as one push
        // is counted.
        DateTime until = DateTime.Now.AddSeconds(1);
        while (DateTime.Now < until && pushes == 0)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return pushes;
    }

    [Fact]
    public void RaisesHotKeyPushForTheSetKeyOnly()
    {
        // HotKey is expected to hold the key without its Control modifier.
        hotKey.SetHotKey(1, Keys.NumPad2 | Keys.Control);
        Assert.Equal(Keys.NumPad2, hotKey.HotKey);
        Assert.Equal(1, Press("ctrl+KP_2"));
        Assert.Same(hotKey, pushedBy);

        // Registering id 1 again replaces the earlier key.
        hotKey.SetHotKey(1, Keys.NumPad7 | Keys.Control);
        Assert.Equal(0, Press("ctrl+KP_2"));
        Assert.Equal(1, Press("ctrl+KP_7"));

        hotKey.RemoveHotKey();
        Assert.Equal(Keys.None, hotKey.HotKey);
        Assert.Equal(0, Press("ctrl+KP_7"));

        hotKey.SetHotKey(1, Keys.NumPad2 | Keys.Control);
        Assert.Equal(1, Press("ctrl+KP_2"));
    }
}
