using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Studio.Settings;
using Garletor.ProjectApi.Settings;
using Xunit;
using ProjectSettings = Garletor.ProjectApi.Settings.Settings;

namespace Garletor.Tests.Settings
{
    /// <summary>
    /// Drives SettingsControl as the new project wizard's settings pane does: project mode, a TM,
    /// settings read from the stored XML, and the XML written back from Settings.
    /// </summary>
    public class SettingsControlTests
    {
        /// <summary>
        /// The enum values Merge and UpdateTM are never edited, and the first test checks they are
        /// written back unchanged.
        /// </summary>
        const string TmXml = "<TranslationMemorySettings><ProjectSettings><TextFields/><AttributeFields/></ProjectSettings><FilterSettings><TextFields/><AttributeFields/></FilterSettings>"
            + "<NonTranslatableParagraphs Count=\"1\"><Style Name=\"Code\"/></NonTranslatableParagraphs><TranslationMemoryOptions>"
            + "<General MinMatchValue=\"70\" MaxHits=\"5\" DisplayTime=\"true\" CopySourceOnNoMatch=\"true\" StripTagsFromTarget=\"false\" UpdateAttributesForUsedTranslations=\"Merge\" UpdateAttributesForChangedTranslations=\"LeaveUnchanged\"/>"
            + "<Penalties Formatting=\"1\" Attribute=\"1\" Placeable=\"0\" Alignment=\"0\" MachineTranslation=\"0\" MultipleTranslations=\"0\" ApplyPlaceablePenaltyOnSourceTagDifference=\"false\"/>"
            + "<Substitution SubstituteDates=\"false\" SubstituteTimes=\"false\" SubstituteNumbers=\"false\" SubstituteMeasurements=\"false\" MeasurementSystem=\"Metric\"/>"
            + "<Concordance MinMatchValue=\"30\" MaxHits=\"10\" SearchFirstInReferenceTM=\"false\" ApplyCurrentFilterSettings=\"false\" DisplayTUInformation=\"false\"/>"
            + "<Tools StripUnusedFonts=\"false\" StripWorkbenchStyles=\"false\" StripUnusedStyles=\"false\" AlwaysAddNewTUWhenTargetsDiffer=\"false\" TranslateMinMatch=\"70\" SegmentUnknownSentences=\"false\" UpdateChangedTranslations=\"UpdateTM\" UseWordWorkflow=\"false\"/>"
            + "<ExportSegments DoExportFrequentSegments=\"false\" ExportFrequentSegmentsFormat=\"tmaMemoryFormatTwb7x\" ExportFrequentSegmentsMinOccurrences=\"2\" DoExportUnknownSegments=\"false\" ExportUnknownSegmentsFormat=\"tmaMemoryFormatTwb7x\" ExportUnknownSegmentsMaxMatchValue=\"50\"/>"
            + "</TranslationMemoryOptions><TermRecognitionOptions Enable=\"true\" MinMatchValue=\"70\" SearchDepth=\"50\"/>"
            + "<TranslatedTextColours><Source>Unchanged</Source><Target100Match>Green</Target100Match><TargetFuzzyMatch>Yellow</TargetFuzzyMatch></TranslatedTextColours></TranslationMemorySettings>";
        const string XTranslateXml = "<XTranslateSettings><XUnitColour Enable=\"false\" Colour=\"0\"/><Options RestoreSourceForNotTransferredUnits=\"false\" IgnoreDisplayFormatting=\"false\"/></XTranslateSettings>";
        /// <summary>
        /// Both the FrameMaker and InterLeaf parts use this fragment. It sets only EnableBold, so
        /// the reset test's italics and small caps flags cannot come from this XML.
        /// </summary>
        const string STaggerType = "<Application LineBreakBeforeHr=\"Insert\" SmartQuotes=\"Text\" MarkerPlaceholders=\"Insert\" SourceMarkerLength=\"20\"/><Verifier EnableBold=\"true\"/>";
        const string STaggerXml = "<STaggerSettings><STaggerFSettings Type=\"FrameMaker\">" + STaggerType + "</STaggerFSettings><STaggerISettings Type=\"InterLeaf\">" + STaggerType + "</STaggerISettings></STaggerSettings>";

        /// <summary>
        /// Each call builds fresh settings, so no two controls share objects.
        /// </summary>
        static ProjectSettings Load()
        {
            ProjectSettings s = new ProjectSettings();
            s.TranslationMemorySettings = SettingsUtil.DeserializeTranslationMemorySettings(TmXml);
            s.XTranslateSettings = SettingsUtil.DeserializeXTranslateSettings(XTranslateXml);
            s.STaggerSettings = SettingsUtil.DeserializeSTaggerSettings(STaggerXml);
            return s;
        }

        static T Field<T>(object o, string name)
        {
            // GetField returns null for an unknown name, so a renamed private field fails here
            // with a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static SettingsControl Show(Form form, SettingsMode mode)
        {
            SettingsControl control = new SettingsControl();
            // The mode is set before the settings because it decides which pages the tree has, as
            // the last test shows.
            control.Mode = mode;
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            control.TM = new TMDefinition();
            control.Settings = Load();
            form.Show();
            return control;
        }

        /// <summary>The tree node with these texts, or null.</summary>
        static TreeNode Find(SettingsControl control, params string[] path)
        {
            // Nodes are matched by displayed text, level by level; if two siblings share a text,
            // the last one wins.
            TreeNodeCollection nodes = Field<TreeView>(control, "_treeView").Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                // This reset makes a missing level return null instead of the parent node.
                node = null;
                foreach (TreeNode n in nodes)
                    if (n.Text == text)
                        node = n;
                if (node == null)
                    return null;
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>Selects the tree node with these texts and returns the editor it shows.</summary>
        static Control Open(SettingsControl control, params string[] path)
        {
            TreeNode node = Find(control, path);
            Assert.NotNull(node);
            // Selecting the node is what swaps the shown editor, which is then read back from
            // _currentControl.
            node.TreeView.SelectedNode = node;
            return Field<Control>(control, "_currentControl");
        }

        [Fact]
        public void EditedPagesAreSavedToTheStoredXml()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);

                Control penalties = Open(control, "Translation Memory Settings", "Translation Memory Options", "Penalties");
                // Text is set rather than Value, as typing would, so the page must pick up the
                // parsed number.
                Field<NumericUpDown>(penalties, "_formattingNumericUpDown").Text = "7";
                Control substitution = Open(control, "Translation Memory Settings", "Translation Memory Options", "Substitution and Localisation");
                Field<Garletor.Desktop.Common.CheckGroupBox>(substitution, "_substituteNumbersCheckGroupBox").Checked = true;
                Control colours = Open(control, "Translation Memory Settings", "Translated Text Colours");
                // The enum value chosen here is written out by its name, "Red".
                Field<ComboBox>(colours, "_sourceComboBox").SelectedValue = Colour.Red;
                Control verifier = Open(control, "SmartTag sgml/xml Settings", "FrameMaker", "Verification");
                Field<CheckBox>(verifier, "_enableItalicsCheckBox").Checked = true;

                // Reading Settings must gather the edits from every page opened earlier, not only
                // from the page shown last.
                ProjectSettings saved = control.Settings;
                string tmXml = SettingsUtil.SerializeTranslationMemorySettings(saved.TranslationMemorySettings);
                string staggerXml = SettingsUtil.SerializeSTaggerSettings(saved.STaggerSettings);

                Assert.Contains("Formatting=\"7\"", tmXml);
                Assert.Contains("SubstituteNumbers=\"true\"", tmXml);
                Assert.Contains("<Source>Red</Source>", tmXml);
                Assert.Contains("UpdateAttributesForUsedTranslations=\"Merge\"", tmXml);
                Assert.Contains("UpdateChangedTranslations=\"UpdateTM\"", tmXml);
                Assert.Contains("EnableItalics=\"true\"", staggerXml);
                // The Type attribute read from the XML must still be written after the edit.
                Assert.Contains("Type=\"FrameMaker\"", staggerXml);
                Assert.Equal(7, SettingsUtil.DeserializeTranslationMemorySettings(tmXml).TranslationMemoryOptions.Penalties.Formatting);
            }
        }

        [Fact]
        public void NonTranslatableParagraphsOpenWithoutStylesAndKeepAnAddedOne()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                ProjectSettings settings = control.Settings;
                // A null style list is what the default settings give, so the page must open with
                // it and Add must create the list.
                settings.TranslationMemorySettings.NonTranslatableParagraphs.Style = null; // as read from the default settings
                control.Settings = settings;

                Control page = Open(control, "Translation Memory Settings", "Non-Translatable Paragraphs");
                Field<TextBox>(page, "_styleTextBox").Text = "Heading";
                Field<Button>(page, "_addButton").PerformClick();

                Assert.Contains("<Style Name=\"Heading\"", SettingsUtil.SerializeTranslationMemorySettings(control.Settings.TranslationMemorySettings));
            }
        }

        [Fact]
        public void ATimePatternCanBeTyped()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                Control page = Open(control, "Translation Memory Settings", "Translation Memory Options", "Substitution and Localisation");
                ComboBox pattern = Field<ComboBox>(page, "_timePatternComboBox");
                // The short, incomplete pattern typed first must not stick; the last text typed is
                // the one saved.
                pattern.Text = "h";
                pattern.Text = "h.mm tt";

                Assert.Contains("TimePattern=\"h.mm tt\"", SettingsUtil.SerializeTranslationMemorySettings(control.Settings.TranslationMemorySettings));
            }
        }

        [Fact]
        public void ExportCheckBoxesAreSaved()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                Control page = Open(control, "Translation Memory Settings", "Translation Memory Options", "Export Segments");
                Field<Garletor.Desktop.Common.CheckGroupBox>(page, "_exportFrequentSegmentsCheckGroupBox").Checked = true;
                Field<Garletor.Desktop.Common.CheckGroupBox>(page, "_exportUnknownSegmentsCheckGroupBox").Checked = true;

                string tmXml = SettingsUtil.SerializeTranslationMemorySettings(control.Settings.TranslationMemorySettings);

                Assert.Contains("DoExportFrequentSegments=\"true\"", tmXml);
                Assert.Contains("DoExportUnknownSegments=\"true\"", tmXml);
            }
        }

        [Fact]
        public void EveryPageOpens()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                int pages = OpenAll(control, Field<TreeView>(control, "_treeView").Nodes);

                // Project mode has 15 pages with an editor, so adding or removing a page changes
                // this count.
                Assert.Equal(15, pages);
            }
        }

        static int OpenAll(SettingsControl control, TreeNodeCollection nodes)
        {
            int pages = 0;
            foreach (TreeNode node in nodes)
            {
                // Every node is selected, including grouping nodes without an editor.
                node.TreeView.SelectedNode = node;
                // Every node's Tag holds a SettingsCategory; only nodes with an editor count as
                // pages.
                if (((SettingsCategory)node.Tag).HasEditor)
                {
                    Assert.Same(((SettingsCategory)node.Tag).Editor, Field<Control>(control, "_currentControl"));
                    pages++;
                }
                pages += OpenAll(control, node.Nodes);
            }
            return pages;
        }

        [Fact]
        public void ResetRestoresTheDefaultVerifierFlags()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                Control verifier = Open(control, "SmartTag sgml/xml Settings", "InterLeaf", "Verification");
                Field<CheckBox>(verifier, "_enableBoldCheckBox").Checked = false;
                Field<CheckBox>(verifier, "_enableTabCheckBox").Checked = true;

                // Reset brings back the defaults regardless of the edits: bold, italics and small
                // caps on, tab off, and the check boxes show them too.
                Field<Button>(verifier, "_resetButton").PerformClick();

                STaggerSettingsTypeVerifier flags = control.Settings.STaggerSettings.STaggerISettings.Verifier;
                Assert.True(flags.EnableBold && flags.EnableItalics && flags.EnableSmallCaps);
                Assert.False(flags.EnableTab);
                Assert.True(Field<CheckBox>(verifier, "_enableItalicsCheckBox").Checked);
            }
        }

        [Fact]
        public void ReadOnlyDisablesEveryEditorShown()
        {
            using (Form form = new Form())
            {
                SettingsControl control = Show(form, SettingsMode.Project);
                Control general = Open(control, "Translation Memory Settings", "Translation Memory Options", "General");
                // Setting ReadOnly must disable the page already shown and also pages opened
                // afterwards.
                control.ReadOnly = true;

                Assert.False(general.Enabled);
                Assert.False(Open(control, "XTranslate Settings").Enabled);
            }
        }

        [Fact]
        public void OnlyProjectModeShowsTheProjectPage()
        {
            using (Form form = new Form())
            using (Form projectForm = new Form())
            {
                // Two forms keep both modes live at once.
                SettingsControl system = Show(form, SettingsMode.System);
                SettingsControl project = Show(projectForm, SettingsMode.Project);

                // Find is used here, not Open, because Open asserts that the node exists.
                Assert.Null(Find(system, "Translation Memory Settings", "Project and Filter Settings"));
                Assert.NotNull(Open(project, "Translation Memory Settings", "Project and Filter Settings"));
            }
        }
    }
}
