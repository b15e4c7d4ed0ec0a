/*
 * Shows a set of reports in a tree, grouped either by language or by task template, depending on
 * which radio button is checked. Assigning Reports rebuilds the tree at once, and switching the
 * radio buttons rebuilds it again with the other grouping. Report nodes hold their IReport in Tag,
 * while group nodes hold none. Selecting a node raises SelectedReportChanged, except while a
 * rebuild is running, which the _isLoading flag suppresses. Images are added to the shared image
 * list on first use, keyed by LCID string or by a single report key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Views.Reports
{
    public partial class ReportsViewSideBarControl : UserControl
    {
        public event EventHandler SelectedReportChanged;

        public ReportsViewSideBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null both when nothing is selected and when a group node is selected, because a
        /// group node's Tag is not an IReport.
        /// </summary>
        public IReport SelectedReport
        {
            get {
                if (_tree.SelectedNode == null)
                {
                    return null;
                }

                return _tree.SelectedNode.Tag as IReport;
            }

            set {
                // If no node holds the given report, the current selection stays as it is. Passing
                // null matches the first node whose Tag is not an IReport, which is a group node.
                FindReport(_tree.Nodes, value);
            }
        }

        /// <summary>
        /// Searches depth first and compares references. The break only ends the loop at the
        /// current level, so after a match inside a recursive call the outer loops go on through
        /// the remaining siblings. Setting SelectedNode fires AfterSelect, which raises
        /// SelectedReportChanged.
        /// </summary>
        private void FindReport(TreeNodeCollection _nodes, IReport _report)
        {
           foreach( TreeNode node in _nodes)
           {
               if (_report == node.Tag as IReport)
               {
                   node.TreeView.SelectedNode = node;
                   break;
               }
               else if (node.Nodes.Count > 0)
                   FindReport(node.Nodes, _report);

           }
        }

        public IReport[] ChildReports
        {
            get
            {
                // A report node has no children, so this returns null unless a group node with at
                // least one report is selected.
                if(_tree.SelectedNode == null || _tree.SelectedNode.Nodes.Count == 0)
                {
                    return null;
                }
                // Convert the child nodes into IReports
                List<IReport> childReports = new List<IReport>();
                foreach(TreeNode childNode in _tree.SelectedNode.Nodes)
                {
                    childReports.Add(childNode.Tag as IReport);
                }

                return childReports.ToArray();
            }
        }

        public IReport[] Reports
        {
            get { return _reports; }
            set
            {
                // The array is stored before LoadReports runs, because the loaders read _reports.
                _reports = value;
                LoadReports();
            }
        }

       /// <summary>
       /// Selects the first child report in the first node
       /// </summary>
        public void SelectFirstReport()
        {
            // Selecting the first report under the first group goes through SelectedNode, so
            // SelectedReportChanged is raised. An empty tree or an empty first group leaves the
            // selection unchanged.
            if (_tree.Nodes.Count>0) // Check if we have anything to show
            {
                TreeNode rootNode = _tree.Nodes[0];
                if (rootNode.Nodes.Count>0)
                {
                    TreeNode childNode = rootNode.Nodes[0];
                    _tree.SelectedNode = childNode;
                }
            }
        }

        private void LoadReports()
        {
            if (_languagesRadioButton.Checked)
            {
                _groupBoxReports.Text = StringResources.ReportsView_GroupByLanguages;
                LoadReportsByLanguages();
            }
            else
            {
                _groupBoxReports.Text = StringResources.ReportsView_GroupByReportTypes;
                LoadReportsByTypes();
            }
        }

        private void LoadReportsByLanguages()
        {
            // Clearing and refilling the tree can change the selection, so the flag stops those
            // changes from raising SelectedReportChanged.
            _isLoading = true;
            _tree.Nodes.Clear();

            Dictionary<int, TreeNode> languages = new Dictionary<int, TreeNode>();

            foreach (IReport report in _reports)
            {
                Garletor.Core.Globalization.Language projectSourceLanguage =
                    report.Task.Project.SourceLanguage;

                // Reports in the project's source language get the key 0 and share the "multiple
                // languages" group. For example, with source LCID 1033, a 1033 report maps to 0
                // and a 1031 report stays 1031.
                int lcid = (report.Language.Lcid == projectSourceLanguage.Lcid)
                               ? 0
                               : report.Language.Lcid;
                ITaskTemplate taskTemplate = report.Task.TaskTemplate;

                TreeNode node;
                // Each key gets one group node, created by its first report, so groups appear in
                // the order their first reports occur in _reports.
                if (!languages.TryGetValue(lcid, out node))
                {
                    node = new TreeNode(lcid == 0 ? StringResources.ReportsViewSideBarControl_MultipleLanguages : Languages.GetDisplayName(lcid));
                    node.ImageKey = GetFlagImageKey(lcid);
                    node.SelectedImageKey = node.ImageKey;
                    languages[lcid] = node;
                    _tree.Nodes.Add(node);
                }

                TreeNode reportNode = new TreeNode();

                reportNode.Text = taskTemplate.Name;

                // Display a comment text if there is one..
                if (report.Comment != null && report.Comment.Length > 0)
                    reportNode.Text += " [" + report.Comment + "]";

                reportNode.ToolTipText = taskTemplate.Description;
                reportNode.ImageKey = GetReportTypeImageKey(taskTemplate);
                reportNode.SelectedImageKey = reportNode.ImageKey;
                reportNode.Tag = report;
                node.Nodes.Add(reportNode);
            }

            _tree.ExpandAll();
            _isLoading = false;
        }

        private void LoadReportsByTypes()
        {
            _isLoading = true;
            _tree.Nodes.Clear();

            Dictionary<Guid, TreeNode> templateNodes = new Dictionary<Guid, TreeNode>();

            foreach (IReport report in _reports)
            {
                Garletor.Core.Globalization.Language projectSourceLanguage =
                    report.Task.Project.SourceLanguage;

                int lcid = (report.Language.Lcid == projectSourceLanguage.Lcid)
                               ? 0
                               : report.Language.Lcid;
                ITaskTemplate taskTemplate = report.Task.TaskTemplate;
                Guid templateGuid = taskTemplate.Guid;

                TreeNode node;
                // Groups are keyed by template Guid, not by name, so two templates with the same
                // name still get separate group nodes.
                if (!templateNodes.TryGetValue(templateGuid, out node))
                {
                    node = new TreeNode();
                    node.Text = taskTemplate.Name;
                    node.ToolTipText = taskTemplate.Description;
                    node.ImageKey = GetReportTypeImageKey(taskTemplate);
                    node.SelectedImageKey = node.ImageKey;
                    templateNodes[templateGuid] = node;
                    _tree.Nodes.Add(node);
                }

                // Under a template group, each report is labelled by its language instead, with
                // the same key 0 rule as in the language grouping.
                TreeNode reportNode = new TreeNode((lcid == 0 ? StringResources.ReportsViewSideBarControl_MultipleLanguages : Languages.GetDisplayName(lcid)));

                // Display a comment text if there is one..
                if (report.Comment != null && report.Comment.Length > 0)
                    reportNode.Text += " [" + report.Comment + "]";

                reportNode.ImageKey = GetFlagImageKey(lcid);
                reportNode.SelectedImageKey = reportNode.ImageKey;
                reportNode.Tag = report;
                node.Nodes.Add(reportNode);
            }

            _tree.ExpandAll();
            _isLoading = false;
        }

        private string GetFlagImageKey(int lcid)
        {
            // The key is the LCID as a decimal string. Each flag is fetched once and then reused,
            // and key "0" serves the multiple languages entry.
            string key = lcid.ToString();

            if (!_imageList.Images.ContainsKey(key))
            {
                _imageList.Images.Add(key, Languages.GetFlag(lcid));
            }

            return key;
        }

        private string GetReportTypeImageKey(ITaskTemplate taskTemplate)
        {
            // Every report node shares this one key, so the icon is converted to a 23 by 17 bitmap
            // only once.
            string key = "report";

            if (!_imageList.Images.ContainsKey(key))
                _imageList.Images.Add(key, Util.IconToBitmap(ImageResources.Report_Icon, 23, 17));

            return key;
        }

        private void OnSelectedReportChanged()
        {
            if (SelectedReportChanged != null)
                SelectedReportChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// _reports holds the array given to Reports. _isLoading is true only while
        /// LoadReportsByLanguages or LoadReportsByTypes is running.
        /// </summary>
        IReport[] _reports;
        bool _isLoading;

        private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_isLoading)
                OnSelectedReportChanged();
        }

        private void _languagesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires when this button is checked and when it is unchecked, so
            // switching to the other radio button in the same group box also rebuilds the tree.
            LoadReports();
        }
    }
}
