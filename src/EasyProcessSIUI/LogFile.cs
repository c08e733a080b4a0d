/*
 * Appends timestamped lines to a file by adding a text-writer listener to the process-wide Trace
 * listeners. LogMessage goes through Trace, so every other registered listener also gets each
 * line. Dispose flushes the listener, unregisters it and closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;

namespace EasyProcessSIUI
{
    public class LogFile : IDisposable
    {
        private FileStream m_objStream;
        private TextWriterTraceListener m_objTraceListener;

        public LogFile(string logFilename)
        {
            // FileMode.Append creates the file if it is absent and keeps any existing content.
            m_objStream = new FileStream(logFilename, FileMode.Append);
            m_objTraceListener = new TextWriterTraceListener(m_objStream);

            Trace.Listeners.Add(m_objTraceListener);
        }

        public void LogMessage(string message)
        {
            Trace.WriteLine(String.Format("{0}: {1}",
                DateTime.Now.ToString(), message));
            Trace.Flush();
        }

        public void Dispose()
        {
            m_objTraceListener.Flush();
            // Removing the listener before Close stops later Trace output from reaching it.
            Trace.Listeners.Remove(m_objTraceListener);
            m_objTraceListener.Close();
        }
    }

}
