/*
 * Registers one system-wide keyboard shortcut with Windows and raises HotKeyPush when it is
 * pressed. SetHotKey splits a combined Keys value into Win32 modifier flags and a bare key code.
 * It then creates a HotKeyForm whose window handle owns the registration, and that form's WndProc
 * calls raiseHotKeyPush on each WM_HOTKEY for its ID. Disposing the form unregisters the key.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

public class GlobalHotKey
{
    //API定義
    [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
    static extern int RegisterHotKey(IntPtr HWnd,
            int ID, MOD_KEY MOD_KEY, Keys KEY);

    [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
    static extern int UnregisterHotKey(IntPtr HWnd, int ID);

    //定数・enum定義
    private const int WM_HOTKEY = 0x0312;
    /// <summary>
    /// Values equal the Win32 modifier flags and combine by OR, so Ctrl+Alt is passed as 3.
    /// </summary>
    private enum MOD_KEY { None = 0, Alt = 1, Ctrl = 2, Shift = 4 };

    public HotKeyTypes HotKeyType { get; set; }
    public Keys HotKey { get; set; }

    public event EventHandler HotKeyPush;

    private HotKeyForm form;

    public GlobalHotKey()
    {
        AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
        {
            if (form != null) form.Dispose();
        };
    }

    public void SetHotKey(int HotKeyID, Keys hotKey)
    {
        //すでに設定済みなら解除
        if (form != null) form.Dispose();

        // Keys holds modifiers as high flag bits; each block moves one into mod and clears it,
        // e.g. Keys.NumPad2 | Keys.Control gives mod Ctrl and key NumPad2.
        MOD_KEY mod = MOD_KEY.None;
        if (hotKey.HasFlag(Keys.Shift))
        {
            mod |= MOD_KEY.Shift;
            hotKey &= ~Keys.Shift;
        }
        if (hotKey.HasFlag(Keys.Alt))
        {
            mod |= MOD_KEY.Alt;
            hotKey &= ~Keys.Alt;
        }
        if (hotKey.HasFlag(Keys.Control))
        {
            mod |= MOD_KEY.Ctrl;
            hotKey &= ~Keys.Control;
        }
        form = new HotKeyForm(HotKeyID, mod, hotKey, raiseHotKeyPush);

        // HotKey stores the key with the modifier bits stripped, not the combined value passed in.
        // 登録できなかったときは None にし、設定済みに見せない
        this.HotKey = form.Registered ? hotKey : Keys.None;
    }

    public void RemoveHotKey()
    {
        if (form != null) form.Dispose();
        // 解除済みのフォームを次の SetHotKey で再び Dispose しない
        form = null;
        this.HotKey = Keys.None;
    }

    private void raiseHotKeyPush()
    {
        if (HotKeyPush != null)
            HotKeyPush(this, EventArgs.Empty);
    }

    private class HotKeyForm : Form
    {
        int id;

        public bool Registered { get; private set; }

        ThreadStart proc;

        public HotKeyForm(int HotKeyID, MOD_KEY modKey, Keys key, ThreadStart proc)
        {
            this.proc = proc;

            // Reading Handle creates the window; a nonzero return means success, otherwise
            // Registered stays false.
            if (RegisterHotKey(this.Handle, HotKeyID, modKey, key) != 0)
            {
                id = HotKeyID;
                Registered = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // WParam carries the ID passed to RegisterHotKey, so only this form's shortcut
            // triggers proc.
            if (m.Msg == WM_HOTKEY && (int)m.WParam == id)
            {
                proc();
            }
        }

        protected override void Dispose(bool disposing)
        {
            UnregisterHotKey(this.Handle, id);
            base.Dispose(disposing);
        }
    }
}
