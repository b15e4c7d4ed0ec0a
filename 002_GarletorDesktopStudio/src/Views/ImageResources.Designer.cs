#pragma warning disable 1591

namespace Garletor.Desktop.Studio.Views {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ImageResources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ImageResources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Desktop.Studio.Views.ImageResources", typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_ChangeStatus_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_ChangeStatus_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_CreateProjectPackage_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_CreateProjectPackage_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_CreateReturnPackage_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_CreateReturnPackage_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_Explore_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_Explore_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_Finalize_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_Finalize_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_OpenFile_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_OpenFile_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_OpenTagEditor_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_OpenTagEditor_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_OpenWith_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_OpenWith_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_UpdateTM_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_UpdateTM_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_Verify_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_Verify_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesContextMenu_VerifySTags_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesContextMenu_VerifySTags_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon FilesView_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesView_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon HomeView_Icon {
            get {
                object obj = ResourceManager.GetObject("HomeView_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon NewProject_Icon {
            get {
                object obj = ResourceManager.GetObject("NewProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon OpenPackage_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenPackage_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap package_open {
            get {
                object obj = ResourceManager.GetObject("package_open", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_CalculateProject_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_CalculateProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_CompleteProject_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_CompleteProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_CreateProjectPackage_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_CreateProjectPackage_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_CreateReturnPackage_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_CreateReturnPackage_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_DetachProject_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_DetachProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_FinalizeProject_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_FinalizeProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_ProjectSettings_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_ProjectSettings_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectsContextMenu_VerifyProject_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsContextMenu_VerifyProject_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ProjectView_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectView_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon Report_Icon {
            get {
                object obj = ResourceManager.GetObject("Report_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Icon ReportsView_Icon {
            get {
                object obj = ResourceManager.GetObject("ReportsView_Icon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}

#pragma warning restore 1591
