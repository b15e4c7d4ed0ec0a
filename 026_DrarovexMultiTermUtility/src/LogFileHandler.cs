/*
 * Writes an XML log file. Open starts the document and a logRoot element, the write methods add
 * child elements, and Close ends both and closes the file, so calls must come in that order.
 * WriteMessage is virtual and empty here.
 */
namespace Drarovex.MultiTerm.Utility
{
	using System;
	using System.Xml;
	using System.Text;


	public class LogFileHandler
	{
		protected XmlTextWriter LogWriter;

		public LogFileHandler(string fileName)
		{
			LogWriter = new XmlTextWriter(fileName, Encoding.UTF8);
		}

		public void Open()
		{
			LogWriter.WriteStartDocument();
			LogWriter.WriteStartElement("logRoot");
		}

		public void Close()
		{
			LogWriter.WriteEndElement();
			
			LogWriter.WriteEndDocument();
			LogWriter.Close();
		}

		public virtual void WriteMessage(params object[] paramList)
		{
		}

		public void WriteCopyrightInfo(string info)
		{
			LogWriter.WriteStartElement("copyright");
			LogWriter.WriteString(info);
			LogWriter.WriteEndElement();
		}

		/// <summary>
		/// The duration is formatted as a time of day, e.g. 1 h 5 min 3 s gives "01:05:03". Whole
		/// days are dropped, and a negative span throws.
		/// </summary>
		public void WriteTime(DateTime startTime, DateTime endTime)
		{
			TimeSpan duration = endTime - startTime;
			DateTime spanTime = new DateTime(duration.Ticks);
			
			LogWriter.WriteStartElement("startTime");
			LogWriter.WriteString(startTime.ToShortTimeString());
			LogWriter.WriteEndElement();
			LogWriter.WriteStartElement("endTime");
			LogWriter.WriteString(endTime.ToShortTimeString());
			LogWriter.WriteEndElement();
			LogWriter.WriteStartElement("duration");
			LogWriter.WriteString(spanTime.ToString("HH:mm:ss"));
			LogWriter.WriteEndElement();

		}
	}
}
