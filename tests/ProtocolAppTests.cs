/*
 * Drives the protocol demo form as a user would and checks the hex text it writes into its Packet
 * box. The constructor shows the form and pumps pending messages before any test touches it. Click
 * clears Packet, presses the one button with the given caption anywhere in the control tree and
 * returns what its handler wrote. Dispose closes and releases the form, so each test gets a new
 * one.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrator.Protocol;
using Evrator.Protocol.App;
using Evrator.Protocol.LedSound_2015;
using Xunit;

namespace Evrator.Tests
{
    public class ProtocolAppTests : IDisposable
    {
        private readonly MainForm _form = new MainForm();

        public ProtocolAppTests()
        {
            _form.Show();
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)_form.Controls.Find(name, true).Single();
        }

        private string Click(string text)
        {
            _form.Packet.Text = "";
            // Single fails the test if no button carries this caption, or more than one does.
            var button = Descendants(_form).OfType<Button>().Single(m => m.Text == text);
            button.PerformClick();
            return _form.Packet.Text;
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            // The walk is depth-first, and each control comes before its own children.
            return parent.Controls.Cast<Control>().SelectMany(m => new[] { m }.Concat(Descendants(m)));
        }

        [Fact]
        public void TheVoiceListHoldsEveryTipSoundAndDoubleClicksAddThem()
        {
            var list = Find<ListBox>("lstSounds");
            Assert.Equal(Enum.GetValues(typeof(TipSound)).Length, list.Items.Count);

            // OnMouseDoubleClick is protected, so reflection raises the double-click the list
            // would otherwise get from the mouse.
            var doubleClick = typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (var index in new[] { 0, 0x67 })
            {
                list.SelectedIndex = index;
                doubleClick.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0) });
            }

            // The first double-click fills the empty box with its item, and the second appends its
            // item after a ^ separator.
            Assert.Equal("京^欢迎光临", Find<TextBox>("txtSound").Text);
        }

        [Fact]
        public void EveryButtonShowsItsPacketInHex()
        {
            // The V06 packet takes the address, the exit choice and what the screen editors hold.
            Find<NumericUpDown>("numAddress").Value = 2;
            Find<RadioButton>("radioButton2").Checked = true;
            var screen4 = Find<Control>("ledScr4");
            ((CheckBox)screen4.Controls.Find("chkIsLow", false).Single()).Checked = false;
            ((ComboBox)screen4.Controls.Find("cmbAct1Color", false).Single()).SelectedItem = ActColor.Green;
            // The address, the second radio button and screen 4's editors all feed this packet.
            Assert.Equal("02 0B 32 32 01 01 01 40 00 00 00 00 00 0D", Click("设置-6"));

            Find<TextBox>("txtLedString").Text = "AB";
            Assert.Equal("01 32 31 10 02 31 41 42 0D", Click("静态-6"));
            Assert.Equal("03 32 31 10 02 31 41 42 0D", Click("显示"));
            Assert.StartsWith("03 32 31 10 42 31 E6 AC A2", Click("4行屏"));
            Assert.Equal("03 32 32 10 00 30 00 31 0D", Click("红灯-6"));
            Assert.Equal("03 32 32 10 00 30 00 32 0D", Click("绿灯-6"));
            Assert.StartsWith("04 32 20 05 28 51 59 58 57 56 65", Click("收费"));

            // The year is expected as one byte per digit, 0x50 plus the digit. For 2015 that gives
            // 52 50 51 55, followed by 42.
            var year = string.Join(" ", DateTime.Now.Year.ToString().Select(m => ((byte)(0x50 + m - '0')).ToString("X2")));
            Assert.Contains(year + " 42 ", Click("报时"));

            Find<TextBox>("txtSound").Text = "欢迎光临^一路顺风";
            // The two sound names separated by ^ become a voice packet holding their two sound
            // codes. 0x67 is the welcome sound, as the TipSounds test confirms.
            Assert.Equal("04 32 02 67 69 0D", Click("语音"));
        }

        public void Dispose()
        {
            // The form is closed first and then disposed.
            _form.Close();
            _form.Dispose();
        }
    }
}
