/*
 * Shows a small marquee dialog that displays each progress message and closes itself when the work
 * completes. One constructor follows a BackgroundWorker's ProgressChanged and RunWorkerCompleted
 * events, the other a SystemReport's progress and completed events. Either way
 * CurrentActionChanged puts the message text into the label, and ActionDone closes the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Ixvivel.Common.Interactive;

namespace Ixvivel.Common.ErrorManager
{
	internal partial class frmSend : Form
	{

		private readonly BackgroundWorker _worker;
		
		public frmSend(BackgroundWorker worker)
		{
			_worker = worker;
			this.InitializeComponent();
			// Must run after _worker is assigned, because Initialize subscribes to that worker's
			// events.
			this.Initialize();
		}

		/// <summary>
		/// Follows a report's generation. The handlers are attached here, before
		/// GenerateReportAsync hands the report's events to its worker.
		/// </summary>
		public frmSend(SystemReport report)
		{
			this.InitializeComponent();
			report.GenerateReportProgress += this.CurrentActionChanged;
			report.GenerateReportCompleted += this.ActionDone;
		}

		private void Initialize()
		{
			_worker.ProgressChanged += new ProgressChangedEventHandler(this.CurrentActionChanged);
			_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ActionDone);
		}

		private void CurrentActionChanged(object sender, ProgressChangedEventArgs e)
		{
			// Each progress report must carry a non-null UserState, since its ToString result
			// becomes the label text.
			lblCurrentAction.Text = e.UserState.ToString();
		}

		private void ActionDone(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			this.Close();
		}
	}
}
