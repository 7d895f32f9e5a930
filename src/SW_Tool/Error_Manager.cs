/*
 * Keeps a per-day log file open for appending and writes each message to it, stamped with the time
 * and the caller's file, method and line, while also echoing it to the console.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace SW_Tool {
  class Error_Manager {

    private StreamWriter logFile;

    internal Error_Manager() {
      try {
        this.logFile = new StreamWriter(Program.localApplicationPath + @"Log" + DateTime.Now.ToString("yyyyMMdd") + Program.fileEnding, true, Encoding.Default);
        this.WriteLog(Application.ProductName + " " + DateTime.Now.ToString("yyyy/MM/dd"));
      }
      catch(Exception exception) {
        throw exception;
      }
    }

    /// <summary>
    /// Write all exceptions into the actual log file.
    /// </summary>
    /// <param name="message"></param>
    internal void WriteLog(string message) {
      try {
        // Frame 1 is the method that called WriteLog; its file name and line come from debug
        // symbols and come out empty and 0 without them.
        StackFrame stackFrame = new StackFrame(1, true);
        string file = Path.GetFileName(stackFrame.GetFileName());
        string method = stackFrame.GetMethod().Name;
        int line = stackFrame.GetFileLineNumber();
        string logMessage = DateTime.Now.ToString("HH:mm:ss") + ": " + file + ": " + method + "_" + line.ToString() + "  " + message;
        new System.Threading.Thread(new System.Threading.ThreadStart(delegate () {
          System.Console.WriteLine(logMessage);
          return;
        })) { IsBackground = true }.Start();
        this.logFile.WriteLine(logMessage);
        this.logFile.Flush();
      }
      catch(Exception ex) {
        MessageBox.Show("WriteLog: " + ex.Message, "Error Manager");
      }
    }
  }
}
