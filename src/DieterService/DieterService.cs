/*
 * Runs as a Windows service that launches a daemon executable from a fixed install folder when
 * started, records its process id and force-kills that process when stopped. The id stays -1 until
 * a launch yields a process, so stopping then does nothing.
 */
using System.ServiceProcess;
using System.Diagnostics;
using System.ComponentModel;

namespace DieterService
{
    public class DieterService : ServiceBase
    {
        private int _processId = -1;
        private IContainer components = null;

        public DieterService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            var startInfo = new ProcessStartInfo
            {
                WorkingDirectory = @"C:\Program Files\Dieter\",
                FileName = @"C:\Program Files\Dieter\DieterDaemon.exe"
            };

            var process = Process.Start(startInfo);
            // With no process object, the service stops itself rather than keep running without
            // its daemon.
            if (process == null)
            {
                Stop();
                return;
            }

            _processId = process.Id;
        }

        protected override void OnStop()
        {
            if (_processId == -1)
                return;

            // /f ends the daemon forcibly.
            Process.Start("taskkill", "/f /pid " + _processId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "DieterService";
        }
    }
}
