/*
 * Shows a message and a progress bar in a window that runs its own message loop on a dedicated STA
 * thread. Callers on any thread set Message, Maximum and Value. Each setter stores the value in a
 * static field and, when the window exists, passes the change to the window's thread through
 * Invoke. Show and Close share a lock, and Show returns only once the window is on screen. Values
 * set before Show are kept, and Show builds the label and bar from them.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Evrator.Shell
{
    /// <summary>
    /// 进度窗口：a small window with a message and a progress bar, run on a UI thread of its own so
    /// that any thread may show it, update it and close it.
    /// </summary>
    public static class ProgressService
    {
        /// <summary>
        /// Serializes Show and Close, so two callers cannot both find _form null and start two
        /// windows.
        /// </summary>
        private static readonly object _sync = new object();
        private static Form _form;
        private static Label _label;
        private static ProgressBar _bar;
        private static string _message = string.Empty;
        private static int _maximum = 100;
        private static int _value;

        public static void Show()
        {
            lock (_sync)
            {
                // A second Show while a window is up does nothing, so Show and Close need not be
                // paired one to one.
                if (_form != null)
                    return;
                var shown = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    _label = new Label { Dock = DockStyle.Top, Height = 40, Text = _message };
                    _bar = new ProgressBar { Dock = DockStyle.Bottom, Maximum = _maximum };
                    _form = new Form
                    {
                        Text = "进度",
                        ClientSize = new Size(360, 70),
                        FormBorderStyle = FormBorderStyle.FixedDialog,
                        StartPosition = FormStartPosition.CenterScreen,
                        TopMost = true
                    };
                    _form.Controls.Add(_label);
                    _form.Controls.Add(_bar);
                    _form.Shown += (s, e) => shown.Set();
                    // The message loop runs on this thread until the form closes; then Run returns
                    // and the thread ends.
                    Application.Run(_form);
                });
                // Windows Forms needs a single-threaded apartment. A background thread does not
                // keep the process alive if the window is never closed.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                // Show waits for the Shown event, so the handle exists and an update made right
                // after Show reaches the window rather than being skipped by OnForm.
                shown.WaitOne();
            }
        }

        public static void Close()
        {
            lock (_sync)
            {
                // With no window, OnForm does nothing. Clearing _form lets the next Show build a
                // new window.
                OnForm(() => _form.Close());
                _form = null;
            }
        }

        public static string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnForm(() => _label.Text = value);
            }
        }

        public static int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                OnForm(() => _bar.Maximum = value);
            }
        }

        /// <summary>
        /// Kept within Maximum on the bar, so a count that runs past it does not throw.
        /// </summary>
        public static int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // The field keeps the raw count while the bar is clamped: with Maximum 100,
                // setting 130 shows 100 on the bar but Value still reads 130.
                OnForm(() => _bar.Value = Math.Max(_bar.Minimum, Math.Min(value, _bar.Maximum)));
            }
        }

        private static void OnForm(Action action)
        {
            // The local copy keeps one form for both the check and the Invoke, even if Close
            // clears _form in between. Invoke blocks the caller until the action has run on the
            // window's thread.
            var form = _form;
            if (form != null && form.IsHandleCreated)
                form.Invoke(action);
        }
    }
}
