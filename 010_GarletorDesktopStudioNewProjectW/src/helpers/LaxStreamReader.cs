/*
 * A StreamReader that detects the encoding from a byte order mark and, on every read path,
 * replaces most control characters with spaces. Peek, Read, the block reads and the string reads
 * all share one mapping, and the block reads touch only the characters actually filled.
 */
using System.IO;
using System.Text;

namespace Garletor.Desktop.Studio.NewProjectWizard.helpers
{
	public class LaxStreamReader : StreamReader
	{
		public LaxStreamReader(Stream stream) : base(stream, true)
		{
		}

		public override int Peek()
		{
			return GetCorrectCharacter(base.Peek());
		}

		public override int Read()
		{
			return GetCorrectCharacter(base.Read());
		}

		public override int ReadBlock(char[] buffer, int index, int count)
		{
			int readLength = base.ReadBlock(buffer, index, count);
			return ReadChars(buffer, index, readLength);
		}

		public override int Read(char[] buffer, int index, int count)
		{
			int readLength = base.Read(buffer, index, count);
			return ReadChars(buffer, index, readLength);
		}

		private int ReadChars(char[] buffer, int index, int readLength)
		{
			for (int i = index; i < index + readLength; i++)
			{
				buffer[i] = (char)GetCorrectCharacter(buffer[i]);
			}
			return readLength;
		}

		public override string ReadLine()
		{
			return ReadString(false);
		}

		public override string ReadToEnd()
		{
			return ReadString(true);
		}

		private string ReadString(bool toEnd)
		{
			string text = toEnd ? base.ReadToEnd() : base.ReadLine();
			if (text == null)
			{
				return null;
			}
			StringBuilder sb = new StringBuilder(text);
			for (int i = 0; i < sb.Length; i++)
			{
				sb[i] = (char)GetCorrectCharacter(sb[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Codes 1 to 8, 11, 12 and 14 to 31 become 32. Zero, tab, line feed, carriage return and
		/// the end-of-stream value -1 pass through unchanged: for example, 27 becomes 32 and 10
		/// stays 10.
		/// </summary>
		public int GetCorrectCharacter(int charInt)
		{
			if ((charInt > 0 && charInt < 9) || (charInt > 10 && charInt < 13) || (charInt > 13 && charInt < 32))
			{
				return 32;
			}
			return charInt;
		}
	}
}
