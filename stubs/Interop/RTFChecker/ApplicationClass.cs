// Stand-in for the RTF checker COM server (Drarovex.Interop.RTFChecker.ApplicationClass), which tells a
// workbench RTF (an RTF segmented by the translation workbench, TW4Win) from any other RTF. It looks for
// the workbench's own character styles, whose names start with "tw4win", in the file's style sheet.
using System;
using System.IO;
using System.Text;

namespace Drarovex.Interop.RTFChecker
{
    public class ApplicationClass
    {
        private const string WorkbenchStylePrefix = "tw4win";

        public string InputFilePath { get; set; }

        public bool IsWbRtf { get; private set; }

        public void Run()
        {
            string rtf = File.ReadAllText(InputFilePath, Encoding.GetEncoding(28591));
            IsWbRtf = false;
            int start = rtf.IndexOf("{\\stylesheet", StringComparison.Ordinal);
            if (start < 0)
            {
                return;
            }
            int depth = 0;
            int end = start;
            for (; end < rtf.Length; end++)
            {
                if (rtf[end] == '\\')
                {
                    end++;
                }
                else if (rtf[end] == '{')
                {
                    depth++;
                }
                else if (rtf[end] == '}' && --depth == 0)
                {
                    break;
                }
            }
            IsWbRtf = rtf.Substring(start, end - start).IndexOf(WorkbenchStylePrefix, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
