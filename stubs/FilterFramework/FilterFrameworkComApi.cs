// Stand-in for Drarovex.Interop.FilterFrameworkComApi, the filter host's streaming API (a COM type
// library that cannot be had). Plain managed types: a filter component is initialised with the
// next component's IEvents and passes tags, texts and custom information on through it.
namespace Drarovex.Interop.FilterFrameworkComApi
{
    public enum ffValue
    {
        ffvDEFAULT = 0,
        ffvON = 1,
        ffvOFF = 2,
        ffvApplies = 3,
        ffvDontCare = 4,
        ffvDoesNotApplies = 5,
    }

    public enum ffTagEdge
    {
        ffTagEdgeBeside = 0,
        ffTagEdgeInside = 1,
    }

    public enum ffTagHandling
    {
        ffTagHandlingClean = 0,
        ffTagHandlingRemove = 1,
    }

    /// <summary>One tag of the stream, e.g. "&lt;cf bold=\"on\"&gt;".</summary>
    public class TagProperties
    {
        public string TagContent { get; set; } = "";
        public string DisplayText { get; set; } = "";
        public ffTagEdge StartEdge { get; set; }
        public ffTagEdge EndEdge { get; set; }
        public ffTagHandling TagHandling { get; set; }
        /// <summary>Display formatting of the tag; null when the tag has none.</summary>
        public object Formatting { get; set; }
    }

    /// <summary>The coclass of <see cref="TagProperties"/>.</summary>
    public class TagPropertiesClass : TagProperties
    {
    }

    public class TextProperties
    {
        public string Text { get; set; } = "";
    }

    /// <summary>Information a component passes on unchanged; its content means nothing to the filters.</summary>
    public class CustomInfoProperties
    {
    }

    /// <summary>The component that feeds a filter component.</summary>
    public interface IInput
    {
    }

    /// <summary>The events a component receives from the one before it.</summary>
    public interface IEvents
    {
        void Tag(TagProperties tagProperties);
        void Text(TextProperties textProperties);
        void CustomInfo(CustomInfoProperties customInfoProperties);
        void EndOfInput();
    }

    /// <summary>What the host calls on a component it created by its ProgId.</summary>
    public interface IFilterComponent
    {
        /// <returns>The events interface the host (or the previous component) sends to.</returns>
        IEvents Initialise(int Lcid, string Settings, string ScanInfo, IInput Input, IEvents Output);
    }
}
