/*
 * Sets Options properties through their PropertyDescriptors as the PropertyGrid does. It checks
 * that out-of-range values are stored clamped or cut, with a modal warning whose title the test
 * reads.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class OptionsTests
{
    private readonly Options options = new Options();

    // PropertyGrid と同じく PropertyDescriptor から設定し、出た警告を閉じてその題名を返す
    private string SetAsGrid(string name, object value)
    {
        string warning = null;
        // The test expects the setter to block on a modal warning; this Timer ticks inside that
        // dialog's message loop, closes each modal form and keeps its title.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                warning = form.Text;
                form.Close();
            }
        };
        timer.Start();
        TypeDescriptor.GetProperties(options)[name].SetValue(options, value);
        timer.Stop();
        return warning;
    }

    /// <summary>
    /// 90 becomes 60 and -1 becomes 0, each with a warning, while 30 is kept without one.
    /// </summary>
    [Theory]
    [InlineData("IsWindowPollingInterval", 30, 30, null)]
    [InlineData("IsWindowPollingInterval", 90, 60, "ウィンドウ有効確認間隔範囲エラー")]
    [InlineData("IsWindowPollingInterval", -1, 0, "ウィンドウ有効確認間隔範囲エラー")]
    [InlineData("ThumbnailMargin", -5, 0, "パネル内側の余白サイズ範囲エラー")]
    [InlineData("ThumbnailMargin", 25, 20, "パネル内側の余白サイズ範囲エラー")]
    public void ClampsOutOfRangeNumbersWithWarning(string name, int value, int expected, string warning)
    {
        Assert.Equal(warning, SetAsGrid(name, value));
        Assert.Equal(expected, TypeDescriptor.GetProperties(options)[name].GetValue(options));
    }

    [Fact]
    public void CutsProcessNameTo256CharactersWithWarning()
    {
        string name = new string('a', 250) + new string('b', 50);
        Assert.Equal("ウィンドウの一括登録の既定のプロセス名エラー", SetAsGrid("StartupAutoSelectProcessName", name));
        // Of the 300 characters, the 250 a's and the first 6 b's remain.
        Assert.Equal(name.Substring(0, 256), options.StartupAutoSelectProcessName);
    }
}
