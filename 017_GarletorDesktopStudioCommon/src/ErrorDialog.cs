/*
 * A fixed-size modal form that paints an error message beside the system error icon and lets the
 * user save an XML report about the error. Setting Message measures the text and grows the form to
 * fit. OnPaint then draws the text into that measured rectangle. The save link asks for a path,
 * remembers its folder in UserSettings and calls SaveErrorInfo. SaveErrorInfo writes the message,
 * the exception chain, the local data folder, and machine details read from the runtime and WMI.
 */
using System;
using System.Reflection;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class ErrorDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Size of _message measured by UpdateLayout and reused by OnPaint as the text rectangle.
        /// It stays empty until Message is first set.
        /// </summary>
        private SizeF _textSize;
        private string _message;
        private System.Exception _exception;

        private System.Windows.Forms.Button _okButton;
        private System.Windows.Forms.LinkLabel _saveLinkLabel;
        private System.Windows.Forms.PictureBox _pictureBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ErrorDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The dialog owns this bitmap and releases it in Dispose.
            _pictureBox.Image = Util.IconToBitmap(SystemIcons.Error, 32, 32);
            // Makes the entire link text clickable rather than only part of it.
            _saveLinkLabel.LinkArea = new LinkArea(0, _saveLinkLabel.Text.Length);
        }

        /// <summary>
        /// Gets or sets the message to display in this error window.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                // Layout depends on the message, so each assignment remeasures and resizes the
                // form from its current size.
                UpdateLayout();
            }
        }

        private void UpdateLayout()
        {
            using (Graphics g = CreateGraphics())
            {
                // Text wider than the screen's working area minus 200 pixels wraps. The height is
                // limited to the working area minus 100 pixels.
                Rectangle rect = Screen.GetWorkingArea(this);
                _textSize = g.MeasureString(_message, Font,
                    new SizeF(rect.Width - 200, rect.Height - 100));

                // adjust window for message
                if (_textSize.Width > 296)
                {
                    // Only the excess over a 296 by 16 pixel text area is added. For example, a
                    // message measuring 400 by 40 widens the form by 104 and heightens it by 24.
                    Width += (int)(_textSize.Width - 296);
                }
                if (_textSize.Height > 16)
                {
                    Height += (int)(_textSize.Height - 16);
                }
            }

            // center and right-align buttons
            Width = Math.Max(Width, 2 * (_okButton.Width / 2 + 8 + _saveLinkLabel.Width + 19));
            // The minimum width above makes half the form hold half the OK button, an 8-pixel gap,
            // the link and a 19-pixel margin. The centered button and the right-aligned link
            // therefore stay at least 8 pixels apart.
            _okButton.Location = new Point((ClientSize.Width - _okButton.Width) / 2,
                _okButton.Location.Y);
            // Measured from the outer Width, not ClientSize, so the 19-pixel margin includes the
            // border.
            _saveLinkLabel.Location = new Point(Width - _saveLinkLabel.Width - 19, _saveLinkLabel.Location.Y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Text starts at x 48, y 16, in the rectangle measured in UpdateLayout, so it wraps
            // the same way it was measured.
            RectangleF rect = new RectangleF(48.0F, 16.0F, _textSize.Width, _textSize.Height);

            StringFormat sf = new StringFormat();
            e.Graphics.DrawString(_message, Font, SystemBrushes.WindowText, rect, sf);
        }

        /// <summary>
        /// Gets or sets the exception to be associated with the error.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        /// <summary>
        /// Writes the report and then shows the saved path in ErrorDetailsSavedDialog. Any
        /// exception while writing, including one from a null Exception, skips the confirmation and
        /// shows the exception's full text in a message box instead.
        /// </summary>
        private void SaveErrorInfo(string errorfile)
        {
            try
            {
                System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(errorfile, Encoding.UTF8);
                w.Formatting = System.Xml.Formatting.Indented;
                w.WriteStartElement("GARLETORDrarovexSynergy");
                // Local time, formatted with the current culture.
                w.WriteAttributeString("time", System.DateTime.Now.ToString());
                WriteElement(w, "ErrorMessage", Message);
                WriteErrorInfo(w, "Exception", Exception);
                WriteErrorContextInfo(w);
                WriteEnvironmentInfo(w);
                w.WriteEndElement();
                w.Close();
                using (ErrorDetailsSavedDialog dlg = new ErrorDetailsSavedDialog())
                {
                    dlg.Location = errorfile;
                    dlg.ShowDialog(this);
                }
            }
            catch (System.Exception x)
            {
                MessageBox.Show(this, x.ToString());
            }
        }

        /// <summary>
        /// Recursive: each InnerException is written as a nested InnerException element inside its
        /// outer exception's element, so the chain appears outermost first.
        /// </summary>
        private void WriteErrorInfo(System.Xml.XmlTextWriter w,
            string elementName, System.Exception ex)
        {
            w.WriteStartElement(elementName);
            w.WriteStartElement("Message");
            w.WriteString(ex.Message);
            w.WriteEndElement();
            w.WriteStartElement("Type");
            w.WriteString(ex.GetType().AssemblyQualifiedName);
            w.WriteEndElement();
            w.WriteStartElement("Source");
            w.WriteString(ex.Source);
            w.WriteEndElement();
            w.WriteStartElement("StackTrace");
            // Written as CDATA so the multi-line trace keeps its text as is rather than being
            // escaped.
            w.WriteCData(ex.StackTrace);
            w.WriteEndElement();
            // Only an SEHException adds an HRESULT element, taken from its ErrorCode.
            SEHException se = ex as SEHException;
            if (se != null)
            {
                w.WriteStartElement("HRESULT");
                w.WriteString(se.ErrorCode.ToString());
                w.WriteEndElement();
            }
            if (ex.InnerException != null)
            {
                WriteErrorInfo(w, "InnerException", ex.InnerException);
            }
            w.WriteEndElement();
        }

        private void WriteErrorContextInfo(System.Xml.XmlTextWriter w)
        {
            w.WriteStartElement("ErrorContext");
            w.WriteStartElement("CurrentServer");
            // The data folder is nested one level deeper, under CurrentServer.
            WriteElement(w, "LocalDataFolder", AppUtil.DataDirectory);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private void WriteEnvironmentInfo(System.Xml.XmlTextWriter w)
        {
            w.WriteStartElement("Environment");
            // Version of the assembly that contains this dialog, not of the entry assembly.
            WriteElement(w, "GARLETORDrarovexSynergyVersion",
                Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Each WMI lookup writes its element only if the query succeeds and returns an
            // instance.
            WriteWmiInfo(w, "OperatingSystem", "Caption", "Win32_OperatingSystem");
            WriteWmiInfo(w, "ServicePack", "CSDVersion", "Win32_OperatingSystem");
            WriteWmiInfo(w, "OperatingSystemLanguage", "OSLanguage", "Win32_OperatingSystem");
            WriteWmiInfo(w, "CodePage", "CodeSet", "Win32_OperatingSystem"); // CodeSet
            // Reading the domain or user name can throw. In that case the LoggedOnUser element is
            // left out and the report continues.
            try
            {
                WriteElement(w, "LoggedOnUser", System.Environment.UserDomainName
                             + @"\" + System.Environment.UserName);
            }
            catch
            {
            }
            WriteElement(w, "DotNetFrameWork", System.Environment.Version.ToString());
            WriteElement(w, "ComputerName", SystemInformation.ComputerName);
            WriteElement(w, "ConnectedToNetwork", SystemInformation.Network.ToString());
            WriteWmiInfo(w, "PhysicalMemory", "TotalPhysicalMemory", "Win32_ComputerSystem");
            w.WriteEndElement();
        }

        private void WriteElement(System.Xml.XmlTextWriter w, string name, string text)
        {
            w.WriteStartElement(name);
            w.WriteString(text);
            w.WriteEndElement();
        }

        /// <summary>
        /// Reads one property from the first instance of a WMI class and writes it under the given
        /// element name. No instance, no properties, or any exception writes nothing.
        /// </summary>
        private void WriteWmiInfo(System.Xml.XmlTextWriter w,
            string name, string propertyName, string objectName)
        {
            try
            {
                // For example, "Caption" and "Win32_OperatingSystem" give SELECT Caption FROM
                // Win32_OperatingSystem.
                System.Management.ManagementObjectSearcher wmi =
                    new System.Management.ManagementObjectSearcher(
                        string.Format("SELECT {0} FROM {1}", propertyName, objectName));
                System.Management.ManagementObjectCollection mc = wmi.Get();
                IEnumerator e = mc.GetEnumerator();
                if (e.MoveNext())
                {
                    // The property count is checked before indexing by name.
                    if (((System.Management.ManagementObject)e.Current).Properties.Count > 0)
                    {
                        System.Management.ManagementObject m = (System.Management.ManagementObject)e.Current;
                        System.Management.PropertyData pd = m.Properties[propertyName];

                        // UInt64 values are divided by 1024 and given an " MB" suffix. Any other
                        // type is written with ToString, or as NULL when its value is null.
                        if (pd.Type == System.Management.CimType.UInt64)
                        {
                            WriteElement(w, name, string.Format("{0} MB",
                                Convert.ToInt64(pd.Value) / 1024));
                        }
                        else
                        {
                            WriteElement(w, name,
                                (pd.Value != null) ? pd.Value.ToString() : "NULL");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Releases the error-icon bitmap created in the constructor.
                _pictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
            this._okButton = new System.Windows.Forms.Button();
            this._saveLinkLabel = new System.Windows.Forms.LinkLabel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";

            resources.ApplyResources(this._saveLinkLabel, "_saveLinkLabel");
            this._saveLinkLabel.Name = "_saveLinkLabel";
            this._saveLinkLabel.TabStop = true;
            
            resources.ApplyResources(this._pictureBox, "_pictureBox");
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.TabStop = false;

            //
            // ErrorDialog
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._saveLinkLabel);
            this.Controls.Add(this._okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDialog";
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            this._saveLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this._saveLinkLabel_LinkClicked);
        }
        #endregion

        private void _okButton_Click(object sender, EventArgs e)
        {
        }

        private void _saveLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime now = System.DateTime.Now;
            // Time parts are not zero-padded, so 9:07:03 becomes 9h7m3s in the name.
            string errorFileName = string.Format("sterror-{0}{1}{2}-{3}h{4}m{5}s.xml"
                , now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
            // The folder of the last successful save choice, or the temp folder the first time.
            string savedFolder = UserSettings.Get("ErrorDialog.ErrorFolder") as string;
            string errorFolder = savedFolder != null ? savedFolder : Path.GetTempPath();
            using (SaveFileDialog savefile = new SaveFileDialog())
            {
                // The filter offers error files first, then all files.
                savefile.Filter = string.Join("|", new string[] { FileTypes.ErrorFilesFilter, FileTypes.AllFilesFilter});
                savefile.InitialDirectory = errorFolder;
                savefile.FileName = Path.Combine(errorFolder, errorFileName);
                if (savefile.ShowDialog(this) == DialogResult.OK)
                {
                    // The folder is stored before the report is written, so it is remembered even
                    // if writing fails.
                    UserSettings.Set("ErrorDialog.ErrorFolder",
                        new FileInfo(savefile.FileName).DirectoryName);
                    SaveErrorInfo(savefile.FileName);
                }
            }
        }
    }
}
