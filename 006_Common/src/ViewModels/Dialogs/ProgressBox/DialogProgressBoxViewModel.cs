/*
 * Progress dialog that polls a shared ProgressEstimation on a background worker and pushes the
 * percentage, the time-left text and message updates into bound properties. The first read of
 * TimeEstimation starts the worker. The worker loops until the window is closed or the estimates
 * report done, and either exit clears the started flag, so the next read starts a new worker.
 * Callers can register threads to abort and callbacks to run when the window is closed early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using Common.ViewModels.Dialogs.MessageBox;
using Common.ViewModels.Dialogs.ProgressBox.Builders;

namespace Common.ViewModels.Dialogs.ProgressBox
{
    public class DialogProgressBoxViewModel : MessageBoxDialogViewModel
    {
        private int progressValue;
        public int ProgressValue
        {
            get => progressValue;
            set
            {
                if (progressValue == value)
                    return;
                progressValue = value;
                OnPropertyChanged("TimeEstimation");
                OnPropertyChanged();
                // Below 100 percent the message ends with an ellipsis; at 100 it does not.
                MessageStringBuilder.IsEllipsisAtEnd(progressValue < 100);
            }
        }

        private string messageTime;

        public string MessageTime
        {
            get => messageTime;
            set
            {
                if (messageTime == value)
                    return;
                messageTime = value;
                OnPropertyChanged();
            }
        }

        #region BackGroundWorker

        private readonly ProgressEstimation timeEstimation = new ProgressEstimation();
        public IProgressEstimation TimeEstimation
        {
            get
            {
                // Lazy start: a dialog whose TimeEstimation is never read never runs the worker or
                // its stopwatch.
                if (!backGroundWorkerSet)
                {
                    SetupBackGroundWorker();
                    backGroundWorkerSet = true;
                }
                // Re-linked on every read, so estimates defined after this read pick up this
                // dialog's message builder.
                timeEstimation.DialogMessageBuilder = MessageStringBuilder;
                return timeEstimation;
            }
        }
     
        private readonly List<Thread> threads = new List<Thread>();
        public void AddThreadToKillOnFinish(Thread thread)
        {
            threads.Add(thread);
        }
        
        private readonly List<Func<bool>> methods = new List<Func<bool>>();
        public void AddMethodToCallOnCancel(Func<bool> method)
        {
            methods.Add(method);
        }
        
        private BackgroundWorker backgroundWorker;
        private Stopwatch watch;
        private bool backGroundWorkerSet;

        private void SetupBackGroundWorker()
        {
            watch = Stopwatch.StartNew();
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += DialogProgress;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.RunWorkerAsync();
        }

        private void DialogProgress(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                ProgressValue = timeEstimation.GetEstimatedPercentageDone();
                MessageTime = timeEstimation.GetStringEstimatedCompileTimeLeft();
                MessageStringBuilder.Update();
                
                Thread.Sleep(1);

                // Fallback stop: no estimate has been defined and more than one second has passed
                // since the worker started.
                var hasPassedOneSecond = !timeEstimation.IsDefined && 1000 < watch.ElapsedMilliseconds;
                
                if (CloseWindow)
                {
                    e.Cancel = true;
                    KillThreadsCallMethods();
                    backGroundWorkerSet = false;
                    return;
                }
                // A done signal must still hold 500 ms later before the bar is forced to 100. The
                // one-second flag is computed before this wait and is not recomputed.
                if (timeEstimation.CancelBackGroundWorker() || hasPassedOneSecond)
                {
                    Thread.Sleep(500);
                    if (timeEstimation.CancelBackGroundWorker() || hasPassedOneSecond)
                    {
                        ProgressValue = 100;
                        MessageTime = string.Empty;
                        MessageStringBuilder.Update();
                        e.Cancel = true;
                        backGroundWorkerSet = false;
                        return;
                    }
                }
                (sender as BackgroundWorker)?.ReportProgress(0);
            }
        }

        private void KillThreadsCallMethods()
        {
            try
            {
                // Nothing is cancelled if progress already shows 100.
                if (ProgressValue > 99)
                    return;
                // Callbacks run before threads are aborted. An exception from any of them ends the
                // loop, so later callbacks and aborts are skipped.
                foreach (var method in methods)
                {
                    method();
                }
                foreach (var thread in threads)
                {
                    thread.Abort();
                }
            }
            catch
            {
                //Catches any
            }
        }

        #endregion
    }
}
