/*
 * Runs one Remote Desktop Services action against a named host through the Cassia library: listing
 * sessions or processes, logging off or disconnecting a session, showing a message box in a
 * session, or killing a process. Main installs exception handlers, configures NLog, then picks the
 * action from the argument count and the first argument. Each action opens its own remote server
 * connection, which the using block disposes when the action ends. Results go to standard output
 * as pipe-separated lines, while failures are logged and reported through the exit code.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Cassia;
using Ixvivel.Common.Logging;

using NLog;

namespace Ixvivel.RdpManager.SessionHelper
{
  class Program
  {
    static readonly Logger Log = LogManager.GetCurrentClassLogger();

    static void Main(string[] args)
    {      
      #region exceptions
      // With CatchException mode, exceptions on Windows Forms threads go to OnThreadException, and
      // the AppDomain handler receives any other uncaught exception.
      Application.ThreadException += OnThreadException;
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
      #endregion

      // Logging must be configured before dispatch, because every action and error path below
      // writes to Log.
      LogBase.ConfigurateNLog(LogConfig.File);

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // The argument count selects the group and the first argument selects the action. A valid
      // count with an unrecognised switch matches nothing, so the process ends with code 0 and
      // logs nothing. For example, "/killprocess srv01 4711" has three arguments and calls
      // KillProcess("srv01", 4711).
      if (args.Length == 2)
      {
        if (args[0].Equals("/getsessions"))
        {
          GetSessions(args[1]);
        }

        if (args[0].Equals("/getprocesses"))
        {
          GetProcesses(args[1]);
        }
      }
      else if (args.Length == 3)
      {
        if (args[0].Equals("/logoffsession"))
        {
          // Int32.Parse runs before the action's try block, so a non-numeric id throws here
          // instead of producing exit code 100.
          LogoffSession(args[1], Int32.Parse(args[2]));
        }

        if (args[0].Equals("/disconnectsession"))
        {
          DisconnectSession(args[1], Int32.Parse(args[2]));
        }

        if (args[0].Equals("/getuserprocesses"))
        {
          GetUserProcesses(args[1], Int32.Parse(args[2]));
        }

        if (args[0].Equals("/killprocess"))
        {
          KillProcess(args[1], Int32.Parse(args[2]));
        }
      }
      else if (args.Length == 5)
      {
        if (args[0].Equals("/sendmessage"))
        {
          // Arguments are host, session id, caption and message text. SendMessage passes them to
          // MessageBox with the text first and the caption second.
          SendMessage(args[1], Int32.Parse(args[2]), args[3], args[4]);
        }
      }
      else
      {
        Log.Error("Falsche Parameteranzahl {0}", args.Length);
        Environment.Exit(1);
      }
    }

    static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      Log?.Fatal("UnhandledException");
      Application.Exit();
    }

    static void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
      Log?.Fatal(e.Exception, "ThreadException");
      Application.Exit();
    }

    static void LogoffSession(string hostname, int sessionId)
    {
      try
      {
        Log.Info("Try to logoff session ({0}) on host: {1}", sessionId, hostname);
        var termServer = new TerminalServicesManager();

        // Open must succeed before the session is looked up. The using block disposes the server
        // connection even when the action throws.
        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var session = server.GetSession(sessionId);

          // An unknown session id is ignored and the process exits with code 0, unlike
          // GetUserProcesses, which exits with 90.
          if (session != null)
          {
            session.Logoff();
          }
        }


      }
      catch (Exception ex)
      {
        Log.Error(ex, "LogoffSession fehlgeschlagen");
        // Code 100 marks any exception during the remote call, whether it came from connecting,
        // the lookup or the logoff itself.
        Environment.Exit(100);
      }
    }

    static void DisconnectSession(string hostname, int sessionId)
    {
      try
      {
        Log.Info("Try to disconnect session ({0}) on host: {1}", sessionId, hostname);
        var termServer = new TerminalServicesManager();

        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var session = server.GetSession(sessionId);

          if (session != null)
          {
            session.Disconnect();
          }
        }


      }
      catch (Exception ex)
      {
        Log.Error(ex, "DisconnectSession fehlgeschlagen");
        Environment.Exit(100);
      }
    }

    static void SendMessage(string hostname, int sessionId, string caption, string msg)
    {
      try
      {
        Log.Info("Try to send message to session ({0}) on host: {1}", sessionId, hostname);
        var termServer = new TerminalServicesManager();

        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var session = server.GetSession(sessionId);

          if (session != null)
          {
            // The icon is fixed to Information, and the message box opens in the target session on
            // the remote host.
            session.MessageBox(msg, caption, RemoteMessageBoxIcon.Information);
          }
        }
      }
      catch (Exception ex)
      {
        Log.Error(ex, "SendMessage failed");
        Environment.Exit(100);
      }
    }


    static void GetSessions(string hostname)
    {
      try
      {
        Log.Info("Get Sessions for host: {0}", hostname);
        var termServer = new TerminalServicesManager();

        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var sessions = server.GetSessions();

          foreach (var session in sessions)
          {
            // Each line holds twelve fields in a fixed order, from client address to window
            // station name, so a consumer that splits on '|' depends on this order.
            Console.WriteLine("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}",
                              session.ClientIPAddress,
                              session.ClientName,
                              session.ConnectTime,
                              session.ConnectionState,
                              session.DisconnectTime,
                              session.DomainName,
                              session.IdleTime,
                              session.LastInputTime,
                              session.LoginTime,
                              session.SessionId,
                              session.UserName,
                              session.WindowStationName);


          }
        }

      }
      catch (Exception ex)
      {
        Log?.Error(ex, "GetSessions failed");
        Environment.Exit(100);
      }

    }

    static void GetProcesses(string hostname)
    {
      try
      {
        Log.Info("Get processes for host: {0}", hostname);
        var termServer = new TerminalServicesManager();

        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var processes = server.GetProcesses();

          foreach (var process in processes)
          {
            // Each line has the format ProcessId|ProcessName|SessionId and covers every session on
            // the host.
            Console.WriteLine("{0}|{1}|{2}", process.ProcessId, process.ProcessName, process.SessionId);
          }

        }

      }
      catch (Exception ex)
      {
        Log.Error(ex, "GetProcesses fehlgeschlagen");
        Environment.Exit(100);
      }
    }

    /// <summary>
    /// The value in userId is passed to GetSession, so it is treated as a session id.
    /// </summary>
    static void GetUserProcesses(string hostname, int userId)
    {
      try
      {
        Log.Info("Get processes for user ({0}) host: {1}", userId, hostname);
        var termServer = new TerminalServicesManager();

        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var session = server.GetSession(userId);
          if(session == null)
          {
            Log.Error("Sitzung nicht gefunden! Server: {0} | Sitzung: {1}",hostname, userId);
            // Exiting here with code 90 keeps the null session from being used on the next line.
            Environment.Exit(90);
          }
          var processes = session.GetProcesses();

          foreach (var process in processes)
          {
            // The output format matches GetProcesses, so the same parser can read both, but these
            // lines are limited to one session.
            Console.WriteLine("{0}|{1}|{2}", process.ProcessId, process.ProcessName, process.SessionId);
          }

        }

      }
      catch (Exception ex)
      {
        Log.Error(ex, "GetUserProcesses failed");
        Environment.Exit(100);
      }
    }

    static void KillProcess(string hostname, int processId)
    {
      try
      {
        Log.Info("Kill process ({0}) on host: {1}", processId, hostname);
        var termServer = new TerminalServicesManager();
        
        using (ITerminalServer server = termServer.GetRemoteServer(hostname))
        {
          server.Open();

          var process = server.GetProcess(processId);          
          if (process == null)
          {
            Log.Error("Prozess nicht gefunden! Server: {0} | Prozess ID: {1}", hostname, processId);
            // Exit code 80 is specific to a process id that the host does not report, which the
            // caller can tell apart from code 100.
            Environment.Exit(80);
          }
          process.Kill();
        }

      }
      catch (Exception ex)
      {
        Log.Error(ex, "KillProcess fehlgeschlagen");
        Environment.Exit(100);
      }
    }

  }

}
