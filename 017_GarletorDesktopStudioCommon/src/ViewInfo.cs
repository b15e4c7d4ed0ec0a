/*
 * Describes one view: its display text, group, help id, shortcut, license requirement and whether
 * it needs a current project, together with a cached ViewBase instance. The shorter constructors
 * chain to the full one and default the required rights to an empty array and the licensed feature
 * to None. ShouldShow combines the rights, license and project checks. GetView creates the view
 * once by reflection from TypeName, passes this ViewInfo to the view's constructor, and returns
 * the same instance on later calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
    public class ViewInfo
    {
        #region Private Data

        private string _name;
        private string _description;
        private string _tooltip;
        private LinkType _linkType;
        private string _typeName;
        private int _groupId;
        private string _groupName;
        private Icon _groupIcon;
        private bool _isProjectSpecific;
        private string[] _requiredRights;
        private uint _helpId;
        private Keys _shortcut;
        /// <summary>
        /// The only descriptive field that can change after construction, through
        /// RequiredlicensedFeature.
        /// </summary>
        private LicensedFeature _requiredLicensedFeature;
        /// <summary>
        /// Starts as an empty string; only the StatusMessage property changes it.
        /// </summary>
        private string _statusMessage;
        private ViewBase _view;

        #endregion

        #region Construction and Destruction

        public ViewInfo(
            string name,
            string description,
            string tooltip,
            LinkType linkType,
            string typeName,
            int groupId,
            string groupName,
            Icon groupIcon,
            bool isProjectSpecific,
            uint helpId,
            Keys shortcut,
            string[] requiredRights,
            LicensedFeature requiredLicensedFeature)
        {
            _name = name;
            _description = description;
            _tooltip = tooltip;
            _linkType = linkType;
            _typeName = typeName;

            _groupId = groupId;
            _groupName = groupName;
            _groupIcon = groupIcon;
            _isProjectSpecific = isProjectSpecific;
            _helpId = helpId;
            _shortcut = shortcut;
            _requiredRights = requiredRights;
            _requiredLicensedFeature = requiredLicensedFeature;
            _statusMessage = "";
        }

        /// <summary>
        /// Leaves the licensed feature at LicensedFeature.None.
        /// </summary>
        public ViewInfo(
            string name,
            string description,
            string tooltip,
            LinkType linkType,
            string typeName,
            int groupId, 
            string groupName, 
            Icon groupIcon, 
            bool isProjectSpecific, 
            uint helpId, 
            Keys shortcut,
            string[] requiredRights)
            : 
            this(
            name, 
            description, 
            tooltip,
            linkType, 
            typeName, 
            groupId, 
            groupName, 
            groupIcon, 
            isProjectSpecific, 
            helpId, 
            shortcut, 
            requiredRights, 
            LicensedFeature.None)
        { }

        /// <summary>
        /// Uses an empty rights array, then chains to the constructor above, which adds
        /// LicensedFeature.None.
        /// </summary>
        public ViewInfo(
            string name,
            string description,
            string tooltip,
            LinkType linkType,
            string typeName,
            int groupId, 
            string groupName, 
            Icon groupIcon, 
            bool isProjectSpecific, 
            uint helpId, 
            Keys shortcut) 
            : 
            this(
            name, 
            description, 
            tooltip,
            linkType, 
            typeName, 
            groupId, 
            groupName, 
            groupIcon, 
            isProjectSpecific, 
            helpId, 
            shortcut, 
            new string[0]) 
        { }

        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public string ToolTip
        {
            get
            {
                return _tooltip;
            }
        }

        public LinkType LinkType
        {
            get
            {
                return _linkType;
            }
        }

        public string TypeName
        {
            get
            {
                return _typeName;
            }
        }

        public int GroupId
        {
            get
            {
                return _groupId;
            }
        }
        
        public string GroupName
        {
            get
            {
                return _groupName;
            }
        }

        public Icon GroupIcon
        {
            get
            {
                return _groupIcon;
            }
        }
        
        public bool IsProjectSpecific
        {
            get
            {
                return _isProjectSpecific;
            }
        }
        
        public uint HelpId
        {
            get
            {
                return _helpId;
            }
        }

        public Keys Shortcut
        {
            get
            {
                return _shortcut;
            }
        }

        public LicensedFeature RequiredlicensedFeature
        {
            get
            {
                return _requiredLicensedFeature;
            }
            set
            {
                _requiredLicensedFeature = value;
            }
        }

        /// <summary>
        /// Returns true without reading _requiredRights, so ShouldShow depends only on the license
        /// and project conditions.
        /// </summary>
        public bool HasRequiredRights
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Defers to Licensing.HasFeature for the stored feature, which is None unless one was
        /// given or set later.
        /// </summary>
        public bool HasRequiredLicensedFeature
        {
            get
            {
                return Licensing.HasFeature(_requiredLicensedFeature);
            }
        }

        /// <summary>
        /// For example, a project-specific view whose feature is licensed is hidden while there is
        /// no current project. A view that is not project-specific shows whenever its license check
        /// passes. The property is virtual, so subclasses can change the rule.
        /// </summary>
        public virtual bool ShouldShow
        {
            get
            {
                return HasRequiredRights && HasRequiredLicensedFeature &&
                    (ServerManager.HasCurrentProject || (!IsProjectSpecific));
            }
        }
        
        /// <summary>
        /// True once GetView has created the instance; nothing here clears it afterwards.
        /// </summary>
        public bool IsViewCreated
        {
            get
            {
                return !(_view == null);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The lock on this instance stops concurrent callers from creating two views. Type.GetType
        /// needs a name it can resolve, usually assembly-qualified. The type must have a public
        /// constructor that accepts this ViewInfo, or the creation fails.
        /// </summary>
        public ViewBase GetView()
        {
            lock (this)
            {
                if (_view == null)
                {
                    Type type = Type.GetType(TypeName);
                    _view = (ViewBase)Activator.CreateInstance(type, new object[] { this });
                }
            }

            return _view;
        }

        #endregion

        #region Properties

        public string StatusMessage
        {
            get
            {
                return _statusMessage;
            }
            set
            {
                _statusMessage = value;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns Name, so controls and code that turn items into text show the view's name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
