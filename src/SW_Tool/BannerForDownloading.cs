using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace SW_Tool
{
	/// <summary>
	/// Class for the dialog for downloading the new version of the application
	/// </summary>
	public partial class BannerForDownloading : Form
	{
		private WebClient Client;
		private int client_Error_counter;

		/// <summary>
		/// Initializes a new instance of the <see cref="SW_Tool.BannerForDownloading"/> class. Starts the dialog for downloading the new version.
		/// </summary>
		/// <param name="LogoName">Logo name.</param>
		/// <param name="message">Message.</param>
		public BannerForDownloading(string LogoName, string message)
		{
			InitializeComponent();
			// The path is customizationPath and LogoName joined as they are, with no separator
			// added.
			pictureBoxLogo.BackgroundImage = Image.FromFile(Program.customizationPath + LogoName);
			// the logo's file and handle are released when the banner closes
			FormClosed += (sender, e) => pictureBoxLogo.BackgroundImage.Dispose();
			UpdateControls();
		}

        /// <summary>
        /// Called when the download completes
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Asynchronous operation.</param>
		private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			if (e.Cancelled == true)
			{
				Client.Dispose();
				Client = null;
				DialogResult = DialogResult.Cancel;
				return;
			}
			if (e.Error != null)
			{
				client_Error_counter += 1;
				// Gives up on the fifth failure; until then the same client retries the same URL
				// into the same file.
				if (client_Error_counter >= 5)
				{
					DialogResult = DialogResult.Cancel;
					return;
				}
				Client.DownloadFileAsync(new Uri(Program.configMng.URLForDownloading), Program.localApplicationPath + Program.configMng.applicationName + ".exe");
				return;
			}
			// Reached only when the download was neither cancelled nor failed.
			Process.Start(Program.localApplicationPath + Program.configMng.applicationName + ".exe");
			DialogResult = DialogResult.OK;
			Client = null;
		}

		/// <summary>
		/// Each time the download continues, it calculates how much downloaded and displays.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Asynchronous operation.</param>
		void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			double receive, total;
			receive = e.BytesReceived;
			total = e.TotalBytesToReceive;
			// TotalBytesToReceive is -1 when the size is unknown, so the bar is left as is rather
			// than dividing by zero or a negative total.
			if (total <= 0)
			{
				return;
			}
			// Clamped because a Value above the bar's Maximum of 100 throws; e.g. 512 of 2048
			// bytes gives 25.
			double percentage = Math.Min(receive / total * 100, 100);
			progressBarDownload.Value = (int)percentage;
		}
        /// <summary>
        /// Loads the dialog and starts the download asynchronously
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Parameters to change behaviour.</param>
		private void BannerForDownloading_Load(object sender, EventArgs e)
		{
			Client = new WebClient();
			Client.DownloadFileCompleted += Client_DownloadFileCompleted;
			Client.DownloadProgressChanged += Client_DownloadProgressChanged;
			Client.DownloadFileAsync(new Uri(Program.configMng.URLForDownloading), Program.localApplicationPath + Program.configMng.applicationName + ".exe");
		}

        /// <summary>
        /// If the "cancel" button clicked cancel the download
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Parameters to change behaviour.</param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// CancelAsync raises DownloadFileCompleted with Cancelled set, and that handler
			// disposes the client.
			Client.CancelAsync();
			DialogResult = DialogResult.Cancel;
		}

		void UpdateControls()
		{
			labelDownloadWait.Text = Program.languageMng.messages_DownloadingWait;
			buttonCancel.Text = Program.languageMng.sendToTaxxi_cancelButton;
		}
	}
}
