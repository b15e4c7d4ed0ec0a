// Stand-in for the verification message collection type library (Drarovex.Interop.MessageCollection,
// a native COM server): the enums and interfaces its callers use, and MessagesClass, a managed list
// that keeps every message added to it.
using System.Collections;
using System.Collections.Generic;

namespace Drarovex.Interop.MessageCollection
{
    public enum teErrorLevel
    {
        teInformation = 0,
        teError = 1,
        teSevere = 2,
        teCorruptData = 3
    }

    /// <summary>
    /// What a message's paragraph/offset positions refer to.
    /// </summary>
    public enum teLocationType
    {
        teLocationTypeBilingualFile = 0,
        teTargetFile = 1,
        teLocTrans = 2,
        teCharacterLocation = 3
    }

    /// <summary>
    /// teSRText is the short name of teSegmentReferenceText, which report files may carry.
    /// </summary>
    public enum teSegmentReference
    {
        teSegmentReferenceText = 0,
        teSRText = 0,
        teSegmentReferenceMonolingualFiles = 1
    }

    public interface Message
    {
        string Text { get; }
        string Tag { get; }
        teErrorLevel ErrorLevel { get; }
        int Number { get; }
        string FileName { get; }
        int StartParagraph { get; }
        int StartOffset { get; }
        int EndParagraph { get; }
        int EndOffset { get; }
        teLocationType LocationType { get; }
        teSegmentReference SegmentReference { get; }
    }

    public interface IMessages : IEnumerable
    {
        int Count { get; }

        void Add(string Text, string Tag, teErrorLevel ErrorLevel, int Number, string FileName,
            int StartParagraph, int StartOffset, int EndParagraph, int EndOffset,
            teLocationType LocationType, teSegmentReference SegmentReference);
    }

    public interface Messages : IMessages
    {
    }

    public class MessagesClass : Messages
    {
        private readonly List<Message> _messages = new List<Message>();

        public int Count
        {
            get { return _messages.Count; }
        }

        public void Add(string Text, string Tag, teErrorLevel ErrorLevel, int Number, string FileName,
            int StartParagraph, int StartOffset, int EndParagraph, int EndOffset,
            teLocationType LocationType, teSegmentReference SegmentReference)
        {
            _messages.Add(new MessageClass(Text, Tag, ErrorLevel, Number, FileName, StartParagraph,
                StartOffset, EndParagraph, EndOffset, LocationType, SegmentReference));
        }

        public IEnumerator GetEnumerator()
        {
            return _messages.GetEnumerator();
        }

        private sealed class MessageClass : Message
        {
            public MessageClass(string text, string tag, teErrorLevel errorLevel, int number, string fileName,
                int startParagraph, int startOffset, int endParagraph, int endOffset,
                teLocationType locationType, teSegmentReference segmentReference)
            {
                Text = text;
                Tag = tag;
                ErrorLevel = errorLevel;
                Number = number;
                FileName = fileName;
                StartParagraph = startParagraph;
                StartOffset = startOffset;
                EndParagraph = endParagraph;
                EndOffset = endOffset;
                LocationType = locationType;
                SegmentReference = segmentReference;
            }

            public string Text { get; private set; }
            public string Tag { get; private set; }
            public teErrorLevel ErrorLevel { get; private set; }
            public int Number { get; private set; }
            public string FileName { get; private set; }
            public int StartParagraph { get; private set; }
            public int StartOffset { get; private set; }
            public int EndParagraph { get; private set; }
            public int EndOffset { get; private set; }
            public teLocationType LocationType { get; private set; }
            public teSegmentReference SegmentReference { get; private set; }
        }
    }
}
