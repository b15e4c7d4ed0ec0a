// Stand-in for the tag settings manager COM server (Drarovex.Interop.SettingsManager.ManagerClass).
// It keeps the list of tag settings (.ini) files in the current user's registry, and Show lets the
// user add files to or remove files from that list in a small dialog.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Drarovex.Interop.SettingsManager
{
    public interface IManager
    {
        int ParentHwnd { get; set; }
        void LoadFromRegistry();
        void SaveToRegistry();
        void Show();
    }

    public class ManagerClass : IManager
    {
        private const string SettingsKey = "Software\\Drarovex\\TagSettingsManager";
        private const string FilesValue = "SettingsFiles";

        private readonly List<string> _files = new List<string>();

        public int ParentHwnd { get; set; }

        public IList<string> SettingsFiles
        {
            get { return _files; }
        }

        public void LoadFromRegistry()
        {
            _files.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
            {
                string[] files = key == null ? null : key.GetValue(FilesValue) as string[];
                if (files != null)
                {
                    _files.AddRange(files);
                }
            }
        }

        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                key.SetValue(FilesValue, _files.ToArray(), RegistryValueKind.MultiString);
            }
        }

        /// <summary>
        /// Shows the list modally; OK keeps the changes, Cancel drops them.
        /// </summary>
        public void Show()
        {
            using (Form form = new Form())
            using (ListBox list = new ListBox())
            using (Button add = new Button())
            using (Button remove = new Button())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                form.Text = "Tag Settings";
                form.ClientSize = new System.Drawing.Size(420, 260);
                form.StartPosition = FormStartPosition.CenterParent;
                list.SetBounds(10, 10, 310, 240);
                list.Items.AddRange(_files.ToArray());
                add.Text = "Add...";
                add.SetBounds(330, 10, 80, 25);
                add.Click += delegate
                {
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.Filter = "Tag settings (*.ini)|*.ini";
                        if (dialog.ShowDialog(form) == DialogResult.OK && !list.Items.Contains(dialog.FileName))
                        {
                            list.Items.Add(dialog.FileName);
                        }
                    }
                };
                remove.Text = "Remove";
                remove.SetBounds(330, 40, 80, 25);
                remove.Click += delegate
                {
                    if (list.SelectedIndex >= 0)
                    {
                        list.Items.RemoveAt(list.SelectedIndex);
                    }
                };
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(330, 190, 80, 25);
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(330, 225, 80, 25);
                form.Controls.AddRange(new Control[] { list, add, remove, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                Control owner = ParentHwnd == 0 ? null : Control.FromHandle(new IntPtr(ParentHwnd));
                if (form.ShowDialog(owner) == DialogResult.OK)
                {
                    _files.Clear();
                    foreach (string file in list.Items)
                    {
                        _files.Add(file);
                    }
                }
            }
        }
    }
}
