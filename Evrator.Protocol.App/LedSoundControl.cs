/*
 * Turns user input into protocol byte frames for LED screens and voice prompts, and hands each
 * frame to subscribers through BufferReadyEvent without sending anything itself. OnLoad fills the
 * sound list and binds the address box, the entry radio button and four screen panels to one
 * shared LedConfig6, so btnConfig serialises whatever the user has edited. The other handlers read
 * the address and screen number from the numeric boxes and pass null as the starting buffer. They
 * then build a frame with LedScreenExtensions or TipSoundExtensions and raise the event when
 * anyone is subscribed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrator.Protocol.LedSound_2015;

namespace Evrator.Protocol.App
{
    public partial class LedSoundControl : UserControl
    {
        public LedSoundControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Items must expose Key and Value properties; the list shows Value, and that shown
            // text is what a double-click appends to txtSound.
            lstSounds.DataSource = LedSound.TipSounds();
            lstSounds.DisplayMember = "Value";
            lstSounds.ValueMember = "Key";

            // Clearing first keeps a repeated OnLoad from adding a second binding for the same
            // property, which WinForms rejects with an exception.
            numAddress.DataBindings.Clear();
            // OnPropertyChanged writes each change into the config at once, so btnConfig sees the
            // new address even while focus is still in the box.
            numAddress.DataBindings.Add(new Binding("Value", _ledConfig6, "Address", false, DataSourceUpdateMode.OnPropertyChanged));
            radEntry.DataBindings.Clear();
            radEntry.DataBindings.Add(new Binding("Checked", _ledConfig6, "IsEntry", false, DataSourceUpdateMode.OnPropertyChanged));
            // Each panel receives the matching screen object of the shared config that btnConfig
            // serialises.
            ledScr1.Scr = _ledConfig6.Scr1;
            ledScr2.Scr = _ledConfig6.Scr2;
            ledScr3.Scr = _ledConfig6.Scr3;
            ledScr4.Scr = _ledConfig6.Scr4;
        }

        /// <summary>
        /// Initialised before the constructor body runs, so it exists when OnLoad binds to it; it
        /// is the single configuration source for btnConfig.
        /// </summary>
        private LedConfig6 _ledConfig6 = new LedConfig6();

        private void btnConfig_Click(object sender, EventArgs e)
        {
            byte[] bfr = _ledConfig6.ToBytes();

            // With no subscriber the built buffer is discarded.
            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnLedGlobal_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            // The extra true argument selects a different FromLedStrings overload than btnLedSend;
            // Lines gives one string per text-box line.
            bfr = LedScreenExtensions.FromLedStrings(bfr, true, (int)numAddress.Value, (int)numLedIndex.Value, this.txtLedString.Lines);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnLedSend_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            bfr = LedScreenExtensions.FromLedStrings(bfr, (int)numAddress.Value, (int)numLedIndex.Value, this.txtLedString.Lines);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnParkLed_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            // One fixed string with three | separators, giving four segments, matching the
            // four-line button caption.
            bfr = LedScreenExtensions.FromLedStrings(bfr, (int)numAddress.Value, (int)numLedIndex.Value, new string[] { "欢迎使用示例科技|停车场管理系统|剩余车位|  1025" });

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnRedLed_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            bfr = LedScreenExtensions.FromLedColor(bfr, Color.Red, (int)numAddress.Value, (int)numLedIndex.Value);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnGreenLed_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            bfr = LedScreenExtensions.FromLedColor(bfr, Color.Green, (int)numAddress.Value, (int)numLedIndex.Value);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnSoundSend_Click(object sender, EventArgs e)
        {
            // Empty text shows a warning and returns without raising the event; the time and fee
            // buttons skip this check because their text is generated or fixed.
            if (string.IsNullOrEmpty(this.txtSound.Text))
            {
                MessageBox.Show("请选择语音内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            byte[] bfr = null;
            bfr = TipSoundExtensions.FromSoundString(bfr, this.txtSound.Text, (int)numAddress.Value);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnTimeSound_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;
            // Converts the current clock time into a sound string in the same format
            // FromSoundString takes.
            string sounds = LedSound.ToTipSound(DateTime.Now, true);
            bfr = TipSoundExtensions.FromSoundString(bfr, sounds, (int)numAddress.Value);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void btnParkSound_Click(object sender, EventArgs e)
        {
            byte[] bfr = null;

            // Fixed sample: sound names joined by ^ covering a plate, a parking duration, a fee
            // and closing greetings.
            bfr = TipSoundExtensions.FromSoundString(bfr, "辽^A^壹^玖^捌^柒^陆^停车^伍^拾^叁^小时^肆^拾^贰^分^收费^壹^万^贰^仟^叁^佰^肆^拾^元^伍^角^陆^分^欢迎光临^一路顺风", (int)numAddress.Value);

            if (BufferReadyEvent != null)
            {
                BufferReadyEvent(this, new BuffeArgs(bfr));
            }
        }

        private void lstSounds_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Adds the separator only after existing text, so there is no leading ^; "A" followed
            // by a double-click on "B" gives "A^B".
            if (!string.IsNullOrEmpty(this.txtSound.Text))
                this.txtSound.Text += "^";

            this.txtSound.Text += this.lstSounds.Text;
        }

        #region Property

        /// <summary>
        /// Returns the raw text with line breaks, while the send handlers split it per line through
        /// Lines.
        /// </summary>
        public string LedValue
        {
            get { return this.txtLedString.Text; }
            set { this.txtLedString.Text = value; }
        }

        public string SoundValue
        {
            get { return this.txtSound.Text; }
            set { this.txtSound.Text = value; }
        }

        #endregion

        #region Event

        /// <summary>
        /// Raised synchronously from the click handlers on the UI thread; subscribers decide how
        /// the buffer is transmitted.
        /// </summary>
        public event EventHandler<BuffeArgs> BufferReadyEvent;

        #endregion

        #region VS

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here; child controls are disposed
            // by the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
