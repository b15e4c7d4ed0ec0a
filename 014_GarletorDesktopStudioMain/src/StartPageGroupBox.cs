/*
 * Wraps an Infragistics UltraGroupBox that is docked to fill the control. Its header text is
 * exposed as Title, and the public panel1 inside it holds the content placed on the start page.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Garletor.Desktop.Studio.Common;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Main
{
    /// <summary>
    /// Group box with a styled title used on the start page to display links.
    /// </summary>
    public class StartPageGroupBox : UserControl
    {
        /// <summary>
        /// The group box carries the bold 10pt title font and the header colour; panel1 sets its
        /// own regular 8.25pt Tahoma font, so controls added to it inherit that font and not the
        /// bold one.
        /// </summary>
        private UltraGroupBox _ultraGroupBox;
        /// <summary>
        /// Public so that callers can add controls directly; it fills the group box below the
        /// header.
        /// </summary>
        public Panel panel1;

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this._ultraGroupBox = new UltraGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._ultraGroupBox)).BeginInit();
            this._ultraGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ultraGroupBox
            // 
            this._ultraGroupBox.Controls.Add(this.panel1);
            this._ultraGroupBox.Dock = DockStyle.Fill;
            appearance1.ForeColor = Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            this._ultraGroupBox.HeaderAppearance = appearance1;
            this._ultraGroupBox.Location = new Point(0, 0);
            this._ultraGroupBox.Margin = new Padding(0);
            this._ultraGroupBox.Name = "_ultraGroupBox";
            this._ultraGroupBox.Size = new Size(282, 212);
            this._ultraGroupBox.TabIndex = 5;
            this._ultraGroupBox.ViewStyle = GroupBoxViewStyle.Office2007;
            this._ultraGroupBox.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this._ultraGroupBox.Text = "Title";
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Font = new Font("Tahoma", 8.25F);
            this.panel1.Location = new Point(2, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(278, 188);
            this.panel1.TabIndex = 5;
            // 
            // StartPageGroupBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._ultraGroupBox);
            this.Name = "StartPageGroupBox";
            this.Size = new Size(282, 212);
            ((System.ComponentModel.ISupportInitialize)(this._ultraGroupBox)).EndInit();
            this._ultraGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Constructs the group box
        /// </summary>
        public StartPageGroupBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the group box title
        /// </summary>
        public string Title
        {
            // Reads and writes the group box's header text, which the designer sets to "Title".
            get { return _ultraGroupBox.Text; }

            set { _ultraGroupBox.Text = value; }
        }
    }
}
