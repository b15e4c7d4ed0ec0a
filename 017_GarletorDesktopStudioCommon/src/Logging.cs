/*
 * Configures log4net from the application's XML configuration and exposes the shared "Synergy"
 * logger, along with a rolling file appender that writes Unicode text into the per-user local
 * application data folder.
 */
using System.IO;
using System.Windows.Forms;
using log4net.Config;
using log4net;
using log4net.Layout;
using log4net.Appender;
using System.Text;

namespace Garletor.Desktop.Studio.Common
{
 public class Logging
  {
    /// <summary>
    /// Runs once, before the logger is first read.
    /// </summary>
    static Logging()
    {
      XmlConfigurator.Configure();
    }
    
    public static ILog DefaultLog
    {
      get { return LogManager.GetLogger("Synergy"); }
    }
  }
  
  public class LocalUserAppDataFileAppender : RollingFileAppender
  {
    public LocalUserAppDataFileAppender()
    {
      Name = "RollingFile";
      AppendToFile = false;
      Encoding = Encoding.Unicode;
      File = Path.Combine(Application.LocalUserAppDataPath, "Synergy.log");
      // Rolls the file at 1MB and keeps up to five backups; because AppendToFile is false, each
      // run starts a new file.
      MaximumFileSize = "1MB";
      MaxSizeRollBackups = 5;
      Layout = new PatternLayout("%p [%d] %c - %m%n");
    }
  }
}
