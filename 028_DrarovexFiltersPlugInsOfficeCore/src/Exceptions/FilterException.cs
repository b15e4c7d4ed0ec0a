using System;

namespace Drarovex.Filters.PlugIns.OfficeCore.Exceptions
{
    /// <summary>
    /// Base of the filters' exceptions. The message is shown with a prefix that each subclass
    /// chooses, so the host can tell the kind of failure from the text.
    /// </summary>
    public class FilterException : Exception
    {
        public FilterException()
        {
        }

        public FilterException(string message)
            : base(message)
        {
        }

        public FilterException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public override string Message
        {
            get { return GetMessagePrefix() + base.Message; }
        }

        protected virtual string GetMessagePrefix()
        {
            return "Filter error:\r\n";
        }
    }
}
