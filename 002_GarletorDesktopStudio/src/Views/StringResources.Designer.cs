using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;

namespace Garletor.Desktop.Studio.Views {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Desktop.Studio.Views.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DetailControl_Loading {
            get {
                return ResourceManager.GetString("DetailControl_Loading", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_NoFileSelected {
            get {
                return ResourceManager.GetString("FileDetailControl_NoFileSelected", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_PieChart_CharacterCounts {
            get {
                return ResourceManager.GetString("FileDetailControl_PieChart_CharacterCounts", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_PieChart_WordCounts {
            get {
                return ResourceManager.GetString("FileDetailControl_PieChart_WordCounts", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_ProjectX {
            get {
                return ResourceManager.GetString("FileDetailControl_ProjectX", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_StatusNa {
            get {
                return ResourceManager.GetString("FileDetailControl_StatusNa", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_StatusX {
            get {
                return ResourceManager.GetString("FileDetailControl_StatusX", resourceCulture);
            }
        }
        
        internal static string FileDetailControl_WordsNa {
            get {
                return ResourceManager.GetString("FileDetailControl_WordsNa", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_ChangeStatus {
            get {
                return ResourceManager.GetString("FilesContextMenu_ChangeStatus", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_ChangeStatus_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_ChangeStatus_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_ChangeStatus_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_ChangeStatus_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateProjectPackage {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateProjectPackage", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateProjectPackage_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateProjectPackage_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateProjectPackage_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateProjectPackage_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateReturnPackage {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateReturnPackage", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateReturnPackage_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateReturnPackage_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_CreateReturnPackage_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_CreateReturnPackage_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Explore {
            get {
                return ResourceManager.GetString("FilesContextMenu_Explore", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Explore_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_Explore_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Explore_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_Explore_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Finalize {
            get {
                return ResourceManager.GetString("FilesContextMenu_Finalize", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Finalize_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_Finalize_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Finalize_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_Finalize_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenFile {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenFile", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenFile_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenFile_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenFile_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenFile_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenTagEditor {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenTagEditor", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenTagEditor_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenTagEditor_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenTagEditor_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenTagEditor_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenWith {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenWith", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenWith_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenWith_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_OpenWith_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_OpenWith_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_UpdateTM {
            get {
                return ResourceManager.GetString("FilesContextMenu_UpdateTM", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_UpdateTM_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_UpdateTM_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_UpdateTM_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_UpdateTM_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Verify {
            get {
                return ResourceManager.GetString("FilesContextMenu_Verify", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Verify_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_Verify_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_Verify_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_Verify_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_VerifySTags {
            get {
                return ResourceManager.GetString("FilesContextMenu_VerifySTags", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_VerifySTags_StatusLine {
            get {
                return ResourceManager.GetString("FilesContextMenu_VerifySTags_StatusLine", resourceCulture);
            }
        }
        
        internal static string FilesContextMenu_VerifySTags_ToolTip {
            get {
                return ResourceManager.GetString("FilesContextMenu_VerifySTags_ToolTip", resourceCulture);
            }
        }
        
        internal static string FilesView_CreateProjectPackage_ReleaseOwnership {
            get {
                return ResourceManager.GetString("FilesView_CreateProjectPackage_ReleaseOwnership", resourceCulture);
            }
        }
        
        internal static string FilesView_CreateReturnPackage_AlreadyReturned {
            get {
                return ResourceManager.GetString("FilesView_CreateReturnPackage_AlreadyReturned", resourceCulture);
            }
        }
        
        internal static string FilesView_CreateReturnPackage_SentOut {
            get {
                return ResourceManager.GetString("FilesView_CreateReturnPackage_SentOut", resourceCulture);
            }
        }
        
        internal static string FilesView_Description {
            get {
                return ResourceManager.GetString("FilesView_Description", resourceCulture);
            }
        }
        
        internal static string FilesView_Name {
            get {
                return ResourceManager.GetString("FilesView_Name", resourceCulture);
            }
        }
        
        internal static string FilesView_ToolTip {
            get {
                return ResourceManager.GetString("FilesView_ToolTip", resourceCulture);
            }
        }
        
        internal static string HomeView_Description {
            get {
                return ResourceManager.GetString("HomeView_Description", resourceCulture);
            }
        }
        
        internal static string HomeView_Name {
            get {
                return ResourceManager.GetString("HomeView_Name", resourceCulture);
            }
        }
        
        internal static string HomeView_ToolTip {
            get {
                return ResourceManager.GetString("HomeView_ToolTip", resourceCulture);
            }
        }
        
        internal static string MasterDetailControl_FilesTitle {
            get {
                return ResourceManager.GetString("MasterDetailControl_FilesTitle", resourceCulture);
            }
        }
        
        internal static string MasterDetailControl_ProjectsTitle {
            get {
                return ResourceManager.GetString("MasterDetailControl_ProjectsTitle", resourceCulture);
            }
        }
        
        internal static string MasterDetailControl_ShowFiles {
            get {
                return ResourceManager.GetString("MasterDetailControl_ShowFiles", resourceCulture);
            }
        }
        
        internal static string MasterDetailControl_ShowProjects {
            get {
                return ResourceManager.GetString("MasterDetailControl_ShowProjects", resourceCulture);
            }
        }
        
        internal static string ProjectDetailControl_Characters {
            get {
                return ResourceManager.GetString("ProjectDetailControl_Characters", resourceCulture);
            }
        }
        
        internal static string ProjectDetailControl_DueDate {
            get {
                return ResourceManager.GetString("ProjectDetailControl_DueDate", resourceCulture);
            }
        }
        
        internal static string ProjectDetailControl_Files {
            get {
                return ResourceManager.GetString("ProjectDetailControl_Files", resourceCulture);
            }
        }
        
        internal static string ProjectDetailControl_NoProjectSelected {
            get {
                return ResourceManager.GetString("ProjectDetailControl_NoProjectSelected", resourceCulture);
            }
        }
        
        internal static string ProjectDetailControl_Words {
            get {
                return ResourceManager.GetString("ProjectDetailControl_Words", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_CompletedAt {
            get {
                return ResourceManager.GetString("ProjectInformation_CompletedAt", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Count {
            get {
                return ResourceManager.GetString("ProjectInformation_Count", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_CreatedAt {
            get {
                return ResourceManager.GetString("ProjectInformation_CreatedAt", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_CreatedBy {
            get {
                return ResourceManager.GetString("ProjectInformation_CreatedBy", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_CustomerEmail {
            get {
                return ResourceManager.GetString("ProjectInformation_CustomerEmail", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_CustomerName {
            get {
                return ResourceManager.GetString("ProjectInformation_CustomerName", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Description {
            get {
                return ResourceManager.GetString("ProjectInformation_Description", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_DueDate {
            get {
                return ResourceManager.GetString("ProjectInformation_DueDate", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Name {
            get {
                return ResourceManager.GetString("ProjectInformation_Name", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Server {
            get {
                return ResourceManager.GetString("ProjectInformation_Server", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_SourceLanguage {
            get {
                return ResourceManager.GetString("ProjectInformation_SourceLanguage", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_StartedAt {
            get {
                return ResourceManager.GetString("ProjectInformation_StartedAt", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Status {
            get {
                return ResourceManager.GetString("ProjectInformation_Status", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_TargetLanguages {
            get {
                return ResourceManager.GetString("ProjectInformation_TargetLanguages", resourceCulture);
            }
        }
        
        internal static string ProjectInformation_Today {
            get {
                return ResourceManager.GetString("ProjectInformation_Today", resourceCulture);
            }
        }
        
        internal static string ProjectsCalendar_ProjectsDueToolTip {
            get {
                return ResourceManager.GetString("ProjectsCalendar_ProjectsDueToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CalculateProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CalculateProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CalculateProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CalculateProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CalculateProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CalculateProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CompleteProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CompleteProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CompleteProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CompleteProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CompleteProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CompleteProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateProjectPackage {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateProjectPackage", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateProjectPackage_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateProjectPackage_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateProjectPackage_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateProjectPackage_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateReturnPackage {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateReturnPackage", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateReturnPackage_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateReturnPackage_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_CreateReturnPackage_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_CreateReturnPackage_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_DetachProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_DetachProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_DetachProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_DetachProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_DetachProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_DetachProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_FinalizeProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_FinalizeProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_FinalizeProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_FinalizeProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_FinalizeProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_FinalizeProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_ProjectSettings {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_ProjectSettings", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_ProjectSettings_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_ProjectSettings_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_ProjectSettings_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_ProjectSettings_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_SetCurrentProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_SetCurrentProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_SetCurrentProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_SetCurrentProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_SetCurrentProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_SetCurrentProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_VerifyProject {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_VerifyProject", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_VerifyProject_StatusLine {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_VerifyProject_StatusLine", resourceCulture);
            }
        }
        
        internal static string ProjectsContextMenu_VerifyProject_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsContextMenu_VerifyProject_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsView_ConfirmProjectArchive {
            get {
                return ResourceManager.GetString("ProjectsView_ConfirmProjectArchive", resourceCulture);
            }
        }
        
        internal static string ProjectsView_ConfirmProjectCompletion {
            get {
                return ResourceManager.GetString("ProjectsView_ConfirmProjectCompletion", resourceCulture);
            }
        }
        
        internal static string ProjectsView_Description {
            get {
                return ResourceManager.GetString("ProjectsView_Description", resourceCulture);
            }
        }
        
        internal static string ProjectsView_FilesByStatus {
            get {
                return ResourceManager.GetString("ProjectsView_FilesByStatus", resourceCulture);
            }
        }
        
        internal static string ProjectsView_Name {
            get {
                return ResourceManager.GetString("ProjectsView_Name", resourceCulture);
            }
        }
        
        internal static string ProjectsView_Projects {
            get {
                return ResourceManager.GetString("ProjectsView_Projects", resourceCulture);
            }
        }
        
        internal static string ProjectsView_PropertyList_Property {
            get {
                return ResourceManager.GetString("ProjectsView_PropertyList_Property", resourceCulture);
            }
        }
        
        internal static string ProjectsView_PropertyList_Value {
            get {
                return ResourceManager.GetString("ProjectsView_PropertyList_Value", resourceCulture);
            }
        }
        
        internal static string ProjectsView_ShowList {
            get {
                return ResourceManager.GetString("ProjectsView_ShowList", resourceCulture);
            }
        }
        
        internal static string ProjectsView_ShowTimeline {
            get {
                return ResourceManager.GetString("ProjectsView_ShowTimeline", resourceCulture);
            }
        }
        
        internal static string ProjectsView_ToolTip {
            get {
                return ResourceManager.GetString("ProjectsView_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectsView_WordcountsByStatus {
            get {
                return ResourceManager.GetString("ProjectsView_WordcountsByStatus", resourceCulture);
            }
        }
        
        internal static string ProjectView_Description {
            get {
                return ResourceManager.GetString("ProjectView_Description", resourceCulture);
            }
        }
        
        internal static string ProjectView_Name {
            get {
                return ResourceManager.GetString("ProjectView_Name", resourceCulture);
            }
        }
        
        internal static string ProjectView_ToolTip {
            get {
                return ResourceManager.GetString("ProjectView_ToolTip", resourceCulture);
            }
        }
        
        internal static string ProjectView_Translated {
            get {
                return ResourceManager.GetString("ProjectView_Translated", resourceCulture);
            }
        }
        
        internal static string ProjectView_Untranslated {
            get {
                return ResourceManager.GetString("ProjectView_Untranslated", resourceCulture);
            }
        }
        
        internal static string ReportsView_Description {
            get {
                return ResourceManager.GetString("ReportsView_Description", resourceCulture);
            }
        }
        
        internal static string ReportsView_GroupByLanguages {
            get {
                return ResourceManager.GetString("ReportsView_GroupByLanguages", resourceCulture);
            }
        }
        
        internal static string ReportsView_GroupByReportTypes {
            get {
                return ResourceManager.GetString("ReportsView_GroupByReportTypes", resourceCulture);
            }
        }
        
        internal static string ReportsView_Name {
            get {
                return ResourceManager.GetString("ReportsView_Name", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportMenu {
            get {
                return ResourceManager.GetString("ReportsView_ReportMenu", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportMenu_SaveAs {
            get {
                return ResourceManager.GetString("ReportsView_ReportMenu_SaveAs", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsByLanguage {
            get {
                return ResourceManager.GetString("ReportsView_ReportsByLanguage", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsByType {
            get {
                return ResourceManager.GetString("ReportsView_ReportsByType", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsList_CreatedAt {
            get {
                return ResourceManager.GetString("ReportsView_ReportsList_CreatedAt", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsList_CreatedBy {
            get {
                return ResourceManager.GetString("ReportsView_ReportsList_CreatedBy", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsList_Language {
            get {
                return ResourceManager.GetString("ReportsView_ReportsList_Language", resourceCulture);
            }
        }
        
        internal static string ReportsView_ReportsList_ReportName {
            get {
                return ResourceManager.GetString("ReportsView_ReportsList_ReportName", resourceCulture);
            }
        }
        
        internal static string ReportsView_ToolTip {
            get {
                return ResourceManager.GetString("ReportsView_ToolTip", resourceCulture);
            }
        }
        
        internal static string ReportsViewSideBarControl_MultipleLanguages {
            get {
                return ResourceManager.GetString("ReportsViewSideBarControl_MultipleLanguages", resourceCulture);
            }
        }
        
        internal static string StartView_DueFiles_Title {
            get {
                return ResourceManager.GetString("StartView_DueFiles_Title", resourceCulture);
            }
        }
        
        internal static string StartView_DueProjects_Title {
            get {
                return ResourceManager.GetString("StartView_DueProjects_Title", resourceCulture);
            }
        }
        
        internal static string StartView_NoRecentItem {
            get {
                return ResourceManager.GetString("StartView_NoRecentItem", resourceCulture);
            }
        }
        
        internal static string StartView_RSS_Loading {
            get {
                return ResourceManager.GetString("StartView_RSS_Loading", resourceCulture);
            }
        }
        
        internal static string VerifyFiles_NoFilesToVerify {
            get {
                return ResourceManager.GetString("VerifyFiles_NoFilesToVerify", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_ContextTM {
            get {
                return ResourceManager.GetString("WordCountInformation_ContextTM", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Fuzzy {
            get {
                return ResourceManager.GetString("WordCountInformation_Fuzzy", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Fuzzy1 {
            get {
                return ResourceManager.GetString("WordCountInformation_Fuzzy1", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Fuzzy2 {
            get {
                return ResourceManager.GetString("WordCountInformation_Fuzzy2", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Fuzzy3 {
            get {
                return ResourceManager.GetString("WordCountInformation_Fuzzy3", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Fuzzy4 {
            get {
                return ResourceManager.GetString("WordCountInformation_Fuzzy4", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Match100 {
            get {
                return ResourceManager.GetString("WordCountInformation_Match100", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_NoMatch {
            get {
                return ResourceManager.GetString("WordCountInformation_NoMatch", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Repetitions {
            get {
                return ResourceManager.GetString("WordCountInformation_Repetitions", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Total {
            get {
                return ResourceManager.GetString("WordCountInformation_Total", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Translated {
            get {
                return ResourceManager.GetString("WordCountInformation_Translated", resourceCulture);
            }
        }
        
        internal static string WordCountInformation_Untranslated {
            get {
                return ResourceManager.GetString("WordCountInformation_Untranslated", resourceCulture);
            }
        }
    }
}
