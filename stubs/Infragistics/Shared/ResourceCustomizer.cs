// Stand-in for the commercial control suite's ResourceCustomizer: replacement texts for the
// strings that a control shows in its own user interface.
using System.Collections.Generic;

namespace Infragistics.Shared
{
    public class ResourceCustomizer
    {
        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public void SetCustomizedString(string name, string value)
        {
            _strings[name] = value;
        }

        /// <summary>The text set for <paramref name="name"/>, else <paramref name="defaultText"/>.</summary>
        internal string GetString(string name, string defaultText)
        {
            string text;
            return _strings.TryGetValue(name, out text) && text != null ? text : defaultText;
        }
    }
}
