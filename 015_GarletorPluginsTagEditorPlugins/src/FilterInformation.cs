using System;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;
using Garletor.Interop.ConfigurablePlugins;

namespace Garletor.Plugins.TagEditorPlugins
{
#if GARLETOR_BUILD
    internal class FilterInformation : IFilterInformation
#else
    public class FilterInformation : IFilterInformation
#endif
    {
        private Guid _id;
        private String _name;
        private ftFilterType _filter;
        private String _filename;
        private String _filterId;

        public FilterInformation(IFileTypeInformation projectApiFilter)
		{
            _id = projectApiFilter.Guid;
            _name = projectApiFilter.FileTypeName;
            switch (projectApiFilter.FilterType.FilterType)
            {
                case FileFilterType.Filter.DocumentInsideInline:
                    _filter = ftFilterType.ftDocumentInsideInline;
                    break;
                case FileFilterType.Filter.InlineInsideDocument:
                    _filter = ftFilterType.ftInlineInsideDocument;
                    break;
                case FileFilterType.Filter.MachineReadableEnglishInsideInline:
                    _filter = ftFilterType.ftMachineReadableEnglishInsideInline;
                    break;
                case FileFilterType.Filter.NoTags:
                    _filter = ftFilterType.ftNoTags;
                    break;
                case FileFilterType.Filter.WholeFileAsOneInline:
                    _filter = ftFilterType.ftWholeFileAsOneInline;
                    break;
                case FileFilterType.Filter.XmlToHtml:
                    _filter = ftFilterType.ftXmlToHtml;
                    break;
                case FileFilterType.Filter.InlineInsideDocumentCaseSensitive:
                    _filter = ftFilterType.ftInlineInsideDocumentCaseSensitive;
                    break;
                case FileFilterType.Filter.MachineReadableEnglishInsideInlineCaseSensitive:
                    _filter = ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive;
                    break;
                case FileFilterType.Filter.UserDefinedTagsMiniFilter:
                case FileFilterType.Filter.RTFExporter:
                case FileFilterType.Filter.TagSettings:
                    _filter = ftFilterType.ftXml;
                    break;
                case FileFilterType.Filter.PlainText:
                    _filter = ftFilterType.ftPlainText;
                    break;
                case FileFilterType.Filter.FrameMaker:
                    _filter = ftFilterType.ftFrameMaker;
                    break;
                case FileFilterType.Filter.FrameMaker62:
                    _filter = ftFilterType.ftFrameMaker62;
                    break;
                default:
                    throw new Exception();
            }
            if (projectApiFilter.FilterType.RequiresFilterDefinition)
            {
                _filename = projectApiFilter.FilterDefinition.LocalFilePath;
            }
            else if (projectApiFilter.FilterType.RequiresTagSettings)
            {
                _filename = projectApiFilter.TagSettings.LocalFilePath;
            }
            _filterId = GetFilterId(projectApiFilter);
		}

        private String GetFilterId(IFileTypeInformation projectApiFilter)
        {
            if (IsBuiltinFileType)
            {
                return FilterType.ToString("G");
            }
            if (RequiresFilterDefinition || RequiresTagSettings)
            {
                return projectApiFilter.FilterName;
            }

            return _name;
        }

        public string Guid
        {
            get 
            {
                return _id.ToString("B");
            }
        }

        public string FileTypeName
        {
            get
            {
                return _name;
            }
        }

        public string FilterId
        {
            get
            {
                return _filterId;
            }
        }

        public string FilterFileName
        {
            get
            {
                return _filename;
            }
        }

        public ftFilterType FilterType
        {
            get
            {
                return _filter;
            }
        }

        public bool IsBuiltinFileType
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsSupported
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                        return true;
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool IsTtxFormat
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                        return false;

                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                        return true;
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool IsRtfFormat
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                        return true;

                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool RequiresXconvert
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                        return false;
                    case ftFilterType.ftWholeFileAsOneInline:
                        return true;
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                        return false;
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                        return true;
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool RequiresStagger
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftWholeFileAsOneInline:
                        return false;
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                        return true;
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool RequiresFilterDefinition
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                        return false;
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                        return true;
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool RequiresMsWord
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                        return true;

                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftXml:
                    case ftFilterType.ftWholeFileAsOneInline:
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;

                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }
        }

        public bool RequiresTagSettings
        {
            get
            {
                switch (_filter)
                {
                    case ftFilterType.ftInlineInsideDocument:
                    case ftFilterType.ftDocumentInsideInline:
                    case ftFilterType.ftMachineReadableEnglishInsideInline:
                    case ftFilterType.ftNoTags:
                    case ftFilterType.ftPlainText:
                    case ftFilterType.ftXmlToHtml:
                    case ftFilterType.ftFrameMaker:
                    case ftFilterType.ftFrameMaker62:
                    case ftFilterType.ftWholeFileAsOneInline:
                        return false;
                    case ftFilterType.ftXml:
                        return true;
                    case ftFilterType.ftInlineInsideDocumentCaseSensitive:
                    case ftFilterType.ftMachineReadableEnglishInsideInlineCaseSensitive:
                    case ftFilterType.ftNoTagsLocalStorage:
                        return false;
                    default:
                        throw new Exception("Bug! Unexpected filter type value: " + _filter);
                }
            }   
        }

        public override bool Equals(object obj)
        {
            IFilterInformation filter = obj as IFilterInformation;
            if (filter == null) return false;
            return (filter.FilterType == _filter);
        }

        public override int GetHashCode()
        {
            return _filter.GetHashCode();
        }

        public override string ToString()
        {
            return _filter.ToString();
        }
    }
}
