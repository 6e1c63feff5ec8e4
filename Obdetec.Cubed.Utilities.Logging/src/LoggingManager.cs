using System;
using System.IO;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Utilities.Logging
{
    /// <summary>
    /// Class manages the writer for logs.
    /// </summary>
    public class LoggingManager
    {
        private string _logpath;
        private LoggingLevels _loglevel;

        private string ErrorLogPath
        {
            // The file name is the local date, with month and day not zero-padded, so a
            // single-digit month or day gives a single-digit segment. Each call reads the clock
            // again, so entries roll over to a new file when the local day changes.
            get { return _logpath + "\\" + string.Concat(DateTime.Now.Year.ToString(), "-", DateTime.Now.Month.ToString(), "-", DateTime.Now.Day.ToString(), ".errors.log"); }
        }

        private string EventLogPath
        {
            // This uses the same dated naming as the error log, but with the ".events.log" suffix,
            // so events and errors for one day go to separate files.
            get { return _logpath + "\\" + string.Concat(DateTime.Now.Year.ToString(), "-", DateTime.Now.Month.ToString(), "-", DateTime.Now.Day.ToString(), ".events.log"); }
        }

        /// <summary>
        /// Paramaterless constructor forces logging off and log path is disaabled.
        /// </summary>
        public LoggingManager()
        {
            // With the level set to Disabled, every Write call returns without touching the disk, so
            // the empty path is never used to build a file name.
            _loglevel = LoggingLevels.Disabled;
            _logpath = string.Empty;
        }

        /// <summary>
        /// Constructor using the server settings.
        /// </summary>
        /// <param name="settings"></param>
        public LoggingManager(ServerSettings settings)
        {
            _loglevel = settings.LogLevel;
            _logpath = settings.LogDirectory;
        }

        /// <summary>
        /// Constructor using the string equalivants of <see cref="Obdetec.Cubed.Structures.LoggingLevels"/> and string.
        /// </summary>
        /// <param name="loglevel"></param>
        /// <param name="logpath"></param>
        public LoggingManager(string loglevel, string logpath)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name it does
            // not know. It also accepts a numeric string, even one that matches no named level.
            _loglevel = (LoggingLevels)Enum.Parse(typeof(LoggingLevels), loglevel);
            _logpath = logpath;
        }

        /// <summary>
        /// Constructor using the <see cref="Obdetec.Cubed.Structures.LoggingLevels"/> and string.
        /// </summary>
        /// <param name="loglevel"></param>
        /// <param name="logpath"></param>
        public LoggingManager(LoggingLevels loglevel, string logpath)
        {
            _loglevel = loglevel;
            _logpath = logpath;
        }

        /// <summary>
        /// Writes a message to the log depending on the status of the current log settings.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="message"></param>
        /// <param name="logtype"></param>
        public void Write(string header, string message, LoggingTypes logtype)
        {
            switch (logtype)
            {
                case LoggingTypes.Event:
                    // Events are written from the Medium level up. The Low level drops them.
                    if (_loglevel >= LoggingLevels.Medium)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Event]-----";
                        newmessage += Environment.NewLine;
                        // A null header throws here before anything is written. The header is
                        // upper-cased so it stands out under the separator line.
                        newmessage += header.ToUpper();
                        newmessage += Environment.NewLine;
                        newmessage += message;
                        newmessage += Environment.NewLine;

                        // File.AppendAllText creates the day's file if it is missing and appends
                        // to it otherwise. It does not create the log folder, so that folder must
                        // already exist.
                        File.AppendAllText(EventLogPath, newmessage);
                    }
                    break;
                case LoggingTypes.MinorError:
                    if (_loglevel >= LoggingLevels.Low)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Error]-----";
                        newmessage += Environment.NewLine;
                        newmessage += header.ToUpper();
                        newmessage += Environment.NewLine;
                        newmessage += message;
                        newmessage += Environment.NewLine;

                        File.AppendAllText(ErrorLogPath, newmessage);
                    }
                    break;
                case LoggingTypes.MajorError:
                    // Critical errors are written at every level but Disabled. They
                    // share the error file and carry the same "[Error]" tag as ordinary errors, so
                    // the two cannot be told apart in the log.
                    if (_loglevel != LoggingLevels.Disabled)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Error]-----";
                        newmessage += Environment.NewLine;
                        newmessage += header.ToUpper();
                        newmessage += Environment.NewLine;
                        newmessage += message;
                        newmessage += Environment.NewLine;

                        File.AppendAllText(ErrorLogPath, newmessage);
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes an exception to the log depending on the status of the current log settings.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="logtype"></param>
        public void Write(Exception ex, LoggingTypes logtype)
        {
            switch (logtype)
            {
                case LoggingTypes.Event:
                    if (_loglevel >= LoggingLevels.Medium)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Event]-----";
                        newmessage += Environment.NewLine;
                        // The exception's message is written first, followed by the full text from
                        // ToString, which repeats the message and adds the type and stack trace.
                        newmessage += ex.Message;
                        newmessage += Environment.NewLine;
                        newmessage += ex.ToString();
                        newmessage += Environment.NewLine;

                        File.AppendAllText(EventLogPath, newmessage);
                    }
                    break;
                case LoggingTypes.MinorError:
                    if (_loglevel >= LoggingLevels.Low)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Error]-----";
                        newmessage += Environment.NewLine;
                        newmessage += ex.Message;
                        newmessage += Environment.NewLine;
                        newmessage += ex.ToString();
                        newmessage += Environment.NewLine;

                        File.AppendAllText(ErrorLogPath, newmessage);
                    }
                    break;
                case LoggingTypes.MajorError:
                    // This follows the same level rule as the critical-error case in the
                    // header-and-message overload.
                    if (_loglevel != LoggingLevels.Disabled)
                    {
                        string newmessage = "------------------------------------[" + DateTime.Now.ToString() + "]----[Error]-----";
                        newmessage += Environment.NewLine;
                        newmessage += ex.Message;
                        newmessage += Environment.NewLine;
                        newmessage += ex.ToString();
                        newmessage += Environment.NewLine;

                        File.AppendAllText(ErrorLogPath, newmessage);
                    }
                    break;
            }
        }
    }
}
