/*
 * Appends timestamped lines to a log file. The constructor creates the file if it is absent, and
 * both write methods append to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace TelroRen.Logging
{
    public class PluginLogger
    {
        private readonly string _logfile;

        public PluginLogger(string filepath)
        {
            if (!File.Exists(filepath))
            {
                // CreateText makes an empty file; closing it at once releases the handle so later
                // appends can open the file.
                var sw = File.CreateText(filepath);
                sw.Close();
            } 
            _logfile = filepath;
        }

        public void LogToFile(string message)
        {
            // Each entry is the local time with milliseconds, a colon, the message and a newline.
            string line = string.Format(
                "{0}: {1}{2}",
                DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.fff"),
                message,
                Environment.NewLine);
            File.AppendAllText(_logfile, line);
        }

        public void LogToFile(IEnumerable<string> message)
        {
            // Writes each string as its own line, with no timestamp.
            File.AppendAllLines(_logfile, message);
        }
    }
}
