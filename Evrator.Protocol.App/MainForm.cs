using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evrator.Protocol.App
{
    /// <summary>
    /// The LED and voice panel, with the bytes of the last packet it built shown in hex below it.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            SuspendLayout();
            LedSound = new LedSoundControl { Dock = DockStyle.Fill };
            Packet = new TextBox
            {
                Dock = DockStyle.Bottom,
                Height = 60,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical
            };
            LedSound.BufferReadyEvent += (sender, e) => Packet.Text = BitConverter.ToString(e.Buffer).Replace('-', ' ');
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(690, 508);
            Controls.Add(LedSound);
            Controls.Add(Packet);
            Text = "LED屏与语音协议";
            ResumeLayout(false);
            PerformLayout();
        }

        public LedSoundControl LedSound { get; }

        /// <summary>
        /// 数据包（十六进制）
        /// </summary>
        public TextBox Packet { get; }
    }
}
