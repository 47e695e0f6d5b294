// Stand-in for the native batch renderer's view and its run: the run walks the checked tasks in
// queue order, reports four passes of progress, shows a preview, writes one blank image per task
// named by the task's naming rule, and sends each status; nothing is rendered.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BATCH_BatchWrapper;

namespace BatchRenderer
{
	/// <summary>
	/// The render view: the window it draws into and the size of its preview.
	/// </summary>
	internal class BatchRendererView
	{
		internal int ID;
		internal IntPtr Window;
		internal int Width = 320;
		internal int Height = 240;
	}

	internal class BatchRun
	{
		private const int _StepsPerPass = 5;
		private const int _StepTime = 10;
		private static readonly string[] _Passes = { "Loading", "Lighting", "Rendering", "Saving" };

		private readonly BatchApplication _Application;
		private readonly BatchRendererView _View;
		private readonly ManualResetEvent _Resume = new ManualResetEvent(true);
		private volatile bool _StopAsked;
		private bool _Paused;

		internal BatchRun(BatchApplication Application, BatchRendererView View)
		{
			_Application = Application;
			_View = View;
		}

		internal void Start()
		{
			Thread Worker = new Thread(Work);
			Worker.IsBackground = true;
			Worker.Start();
		}

		/// <summary>
		/// Pauses a running run, or resumes a paused one; returns true while paused.
		/// </summary>
		internal bool Pause()
		{
			_Paused = !_Paused;
			if (_Paused)
				_Resume.Reset();
			else
				_Resume.Set();
			return _Paused;
		}

		/// <summary>
		/// The run stops at its next step; the task being rendered waits again.
		/// </summary>
		internal void Stop()
		{
			_StopAsked = true;
			_Resume.Set();
		}

		private void Work()
		{
			Stopwatch RunTime = Stopwatch.StartNew();
			BatchTask Task;
			while (!_StopAsked && (Task = _Application.NextToRender()) != null)
			{
				_Application.SetState(Task, WCBatchTaskData.WEBatchTaskState.kLoading);
				_Application.SetState(Task, WCBatchTaskData.WEBatchTaskState.kRunning);
				Stopwatch TaskTime = Stopwatch.StartNew();

				if (!RenderPasses(Task, RunTime))
				{
					lock (_Application.Sync)
					{
						Task.ReportMessage = "Stopped";
					}
					_Application.SetState(Task, WCBatchTaskData.WEBatchTaskState.kWaiting);
					break;
				}

				SendPreview();
				WriteImage(Task);
				lock (_Application.Sync)
				{
					Task.RenderTime = (int)TaskTime.Elapsed.TotalSeconds;
					Task.RenderTicks = TaskTime.Elapsed.Ticks;
					Task.Date = DateTime.Now.ToString("g");
				}
				_Application.SetState(Task, WCBatchTaskData.WEBatchTaskState.kRendered);
				_Application.Save();
			}

			lock (_Application.Sync)
			{
				_Application.Run = null;
			}
			_Application.Save();
			WCEngine.Instance.EndProcess();
		}

		/// <summary>
		/// Sends the progress of the four passes; false when the run was stopped on the way.
		/// </summary>
		private bool RenderPasses(BatchTask Task, Stopwatch RunTime)
		{
			int StepCount = _Passes.Length * _StepsPerPass;
			for (int Step = 0; Step < StepCount; Step++)
			{
				_Resume.WaitOne();
				if (_StopAsked)
				{
					return false;
				}

				int Pass = Step / _StepsPerPass;
				RenderProgress Progress = new RenderProgress();
				Progress.mPass1Text = _Passes[0];
				Progress.mPass2Text = _Passes[1];
				Progress.mPass3Text = _Passes[2];
				Progress.mPass4Text = _Passes[3];
				Progress.mPass1Enabled = Pass >= 0;
				Progress.mPass2Enabled = Pass >= 1;
				Progress.mPass3Enabled = Pass >= 2;
				Progress.mPass4Enabled = Pass >= 3;
				Progress.mPass1SubText = PassSubText(0, Step);
				Progress.mPass2SubText = PassSubText(1, Step);
				Progress.mPass3SubText = PassSubText(2, Step);
				Progress.mPass4SubText = PassSubText(3, Step);
				Progress.mRenderPercentage = (Step + 1) * 100f / StepCount;
				Progress.mElapsedTime = RunTime.Elapsed.ToString(@"hh\:mm\:ss");
				WCBatchTaskMgr.Instance.SendProgression(Progress);

				Thread.Sleep(_StepTime);
			}
			return true;
		}

		private static string PassSubText(int Pass, int Step)
		{
			int Done = Math.Max(0, Math.Min(_StepsPerPass, Step + 1 - Pass * _StepsPerPass));
			return string.Format("{0} %", Done * 100 / _StepsPerPass);
		}

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr Object);

		/// <summary>
		/// A blank preview of the view's size, handed over as a bitmap handle.
		/// </summary>
		private void SendPreview()
		{
			using (Bitmap Preview = BlankImage(_View.Width, _View.Height))
			{
				IntPtr Handle = Preview.GetHbitmap();
				WCEngine.Instance.UpdateImage(Handle);
				try
				{
					DeleteObject(Handle);
				}
				catch (DllNotFoundException)
				{
				}
				catch (EntryPointNotFoundException)
				{
				}
			}
		}

		/// <summary>
		/// Writes the task's blank image. With the replace rule the file is named after the task
		/// and overwritten; with the indexed rule an existing file is kept and the new one gets the
		/// first free index (View.jpg, View_1.jpg, View_2.jpg…).
		/// </summary>
		private void WriteImage(BatchTask Task)
		{
			string Extension = "." + Task.OutputExtension;
			string BaseName = Path.Combine(Task.OutputPath ?? string.Empty, Task.OutputName ?? string.Empty);
			string File = BaseName + Extension;
			if (Task.NamingRule == WCBatchTaskData.WEBatchTaskNamingRules.kIndexed)
			{
				for (int Index = 1; System.IO.File.Exists(File); Index++)
				{
					File = string.Format("{0}_{1}{2}", BaseName, Index, Extension);
				}
			}

			try
			{
				using (Bitmap Image = BlankImage(Task.Width, Task.Height))
				{
					Image.Save(File, FormatOf(Task.OutputExtension));
				}
				lock (_Application.Sync)
				{
					Task.Result = WCBatchTaskData.WEBatchTaskResult.kSuccess;
					Task.OutputFileLocation = File;
					Task.ReportMessage = string.Format("Rendered to {0}", File);
				}
			}
			catch (Exception Error)
			{
				lock (_Application.Sync)
				{
					Task.Result = WCBatchTaskData.WEBatchTaskResult.kError;
					Task.OutputFileLocation = string.Empty;
					Task.ReportMessage = string.Format("{0} could not be written: {1}", File, Error.Message);
				}
			}
		}

		private static Bitmap BlankImage(int Width, int Height)
		{
			Bitmap Image = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics Drawing = Graphics.FromImage(Image))
			{
				Drawing.Clear(Color.White);
			}
			return Image;
		}

		private static ImageFormat FormatOf(string Extension)
		{
			switch ((Extension ?? string.Empty).ToLowerInvariant())
			{
				case "jpg":
				case "jpeg":
					return ImageFormat.Jpeg;
				case "bmp":
					return ImageFormat.Bmp;
				case "tif":
				case "tiff":
					return ImageFormat.Tiff;
				default:
					return ImageFormat.Png;
			}
		}
	}
}
