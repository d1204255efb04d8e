/*
 * Scrolls one line of text across the printer's customer display on a background thread. Text,
 * speed and delay are set under a lock. Start launches the thread, and the thread takes one
 * snapshot of those values, waits the delay, then shows a window of display width that moves one
 * character per step. End clears the work flag, waits up to 200 ms, then aborts the thread.
 * Changes made after Start do not reach a thread that is already running.
 */
using Pos.Data;
using System;
using System.Threading;

namespace ThermalSeller
{
  internal delegate void DisplayLines(string line1, string line2);
  internal delegate void Stop();
  public delegate void NotifyProgress(Int32 value);
  public delegate void NotifyText(string text);

  public class cDisplayMessages
  {
    private static readonly log4net.ILog m_log = log4net.LogManager.GetLogger(typeof(cDisplayMessages));
    private Thread ToDisplay;
    private VirtualPrinter Printer;
    private DisplayLines dlgToDisplay;
    private object locker;
    private bool work;
    private string hybridText;
    private Int32 Timeout;
    private Int32 Delay;

    public cDisplayMessages(VirtualPrinter Printer)
    {
      this.Printer = Printer;
      locker = new Object();
      dlgToDisplay = new DisplayLines(Printer.DisplayMessage);
    }

    public void SetMessageText(string line)
    {
      lock (locker)
      {
        // The text is padded on both sides with one display width of spaces, so it scrolls in from
        // blank and out to blank. Line breaks and tabs become spaces so the text fits on one line.
        // For example, width 20 and "Hi" give 42 characters.
        hybridText = new string(' ', Printer.DisplayMaxLength) + line.Replace("\r", "").Replace("\n", " ").Replace("\t", " ") + new String(' ', Printer.DisplayMaxLength);
      }
    }
    public void SetSpeed(Int32 speed)
    {
      lock (locker)
      {
        // Milliseconds per scroll step, e.g. speed 4 gives 200 ms.
        Timeout = speed * 50;
      }
    }
    public void SetDelay(Int32 delay)
    {
      lock (locker)
      {
        Delay = delay;
      }
    }

    private void DisplayMessages()
    {
      Int32 j = 0;
      Int32 t = 0, d = 0;
      String message = "";

      lock (locker)
      {
        d = Delay;
        message = hybridText;
        t = Timeout;

      }

      Thread.Sleep(d);
      try
      {
        while (true)
        {
          string line = message.Substring(j, Printer.DisplayMaxLength);
          Printer.DisplayMessage(line, "");
          j++;

          lock (locker) { if (!work) { return; } }
          // Wraps the window start, e.g. with 42 characters and width 20 the start goes 0 to 20
          // and then back to 0.
          if (j == message.Length - Printer.DisplayMaxLength - 1) j = 0;

          Thread.Sleep(t);
        }
      }
      catch (ThreadAbortException) { return; }
      catch (Exception e) { m_log.Error(e.GetType() + "\n" + e.Message + "\n" + e.StackTrace); }
    }
  
    public void Start()
    {
      ToDisplay = new Thread(DisplayMessages);
      // The thread is started only when the display has a width, because a width of 0 leaves
      // nothing to scroll.
      if (Printer.DisplayMaxLength > 0)
      {
        work = true;
        ToDisplay.Start();
      }
    }

    public void End()
    {
      lock (locker) { work = false; }
      if (ToDisplay.IsAlive)
      {
        // Allows up to 200 ms for the loop to see the cleared flag before it is forced to stop.
        if (!ToDisplay.Join(200)) { ToDisplay.Abort(); }
      }
      else { ToDisplay.Abort(); }
    }
  }
}
