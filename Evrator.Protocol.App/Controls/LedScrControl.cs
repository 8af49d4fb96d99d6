using System;
using System.Windows.Forms;

namespace Evrator.Protocol.App.Controls
{
    /// <summary>
    /// Edits one screen of the V06 configuration: its low-level flag and its two action colours.
    /// </summary>
    public partial class LedScrControl : UserControl
    {
        public LedScrControl()
        {
            InitializeComponent();
            cmbAct1Color.DataSource = Enum.GetValues(typeof(ActColor));
            cmbAct2Color.DataSource = Enum.GetValues(typeof(ActColor));
            // A drop-down list has no SelectedItemChanged, so each pick is written to the screen here.
            cmbAct1Color.SelectedIndexChanged += (s, e) => cmbAct1Color.DataBindings["SelectedItem"]?.WriteValue();
            cmbAct2Color.SelectedIndexChanged += (s, e) => cmbAct2Color.DataBindings["SelectedItem"]?.WriteValue();
        }

        private LedScr _scr;

        /// <summary>
        /// Binds the editors to the screen, so what the user picks goes straight into it.
        /// </summary>
        public LedScr Scr
        {
            get { return _scr; }
            set
            {
                _scr = value;
                chkIsLow.DataBindings.Clear();
                cmbAct1Color.DataBindings.Clear();
                cmbAct2Color.DataBindings.Clear();
                if (_scr == null)
                    return;
                chkIsLow.DataBindings.Add(new Binding("Checked", _scr, "IsLow", false, DataSourceUpdateMode.OnPropertyChanged));
                cmbAct1Color.DataBindings.Add(new Binding("SelectedItem", _scr, "Act1Color", false, DataSourceUpdateMode.OnPropertyChanged));
                cmbAct2Color.DataBindings.Add(new Binding("SelectedItem", _scr, "Act2Color", false, DataSourceUpdateMode.OnPropertyChanged));
            }
        }

        #region VS

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
