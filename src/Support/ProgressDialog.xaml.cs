/*
 * Shows a modal progress window while a delegate runs on a BackgroundWorker, and hands back how it
 * ended as a ProgressDialogResult. The static Execute overloads fix the delegate's signature and
 * all go through ExecuteInternal, which builds the dialog from settings and calls the instance
 * Execute. That method starts the worker, then blocks in ShowDialog; progress events update the
 * labels and bar, and completion records the result and closes the window. The static Report
 * helpers let the running delegate post messages and poll for the user's cancel request.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Threading;

namespace PairTradeAnalyser.Support
{
    public partial class ProgressDialog
    {
        #region Declarations

        /// <summary>
        /// Stays true from worker start until the completion callback runs; OnClosing reads it to
        /// refuse any close, including the window's own close button, while work is running.
        /// </summary>
        private volatile Boolean _isBusy;

        private BackgroundWorker _worker;
        #endregion
        #region Properties

        public String Label
        {
            get { return this.TextLabel.Text; }
            set { this.TextLabel.Text = value; }
        }

        public String SubLabel
        {
            get { return this.SubTextLabel.Text; }
            set { this.SubTextLabel.Text = value; }
        }

        internal ProgressDialogResult Result { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// A null settings argument falls back to WithLabelOnly. The progress bar is pushed down 38
        /// instead of 22 to clear the sub-label, and keeps 74 free on its right when the cancel
        /// button is shown.
        /// </summary>
        public ProgressDialog(ProgressDialogSettings settings)
        {
            InitializeComponent();
            if (settings == null)
                settings = ProgressDialogSettings.WithLabelOnly;
            Double marginTop;
            if (settings.ShowSubLabel)
            {
                marginTop = 38;
                this.Height = 110;
                this.SubTextLabel.Visibility = Visibility.Visible;
            }
            else
            {
                marginTop = 22;
                this.Height = 100;
                this.SubTextLabel.Visibility = Visibility.Collapsed;
            }
            Double marginRight;
            if (settings.ShowCancelButton)
            {
                marginRight = 74;
                this.CancelButton.Visibility = Visibility.Visible;
            }
            else
            {
                marginRight = 0;
                this.CancelButton.Visibility = Visibility.Collapsed;
            }
            this.ProgressBar.Margin = new Thickness(0, marginTop, marginRight, 0);
            this.ProgressBar.IsIndeterminate = settings.ShowProgressBarIndeterminate;

        }
        #endregion

       

        #region Private Method
        /// <summary>
        /// Runs the worker and returns only after the dialog closes; the value returned is whatever
        /// the completion handler captured, which it stores before posting the close.
        /// </summary>
        internal ProgressDialogResult Execute(Object operation)
        {
            if (operation == null)
                throw new ArgumentNullException("operation");
            ProgressDialogResult executionResult = null;
            _isBusy = true;
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;

            _worker.DoWork += (s, e) =>
            {
              
                // Picks the call by the delegate's runtime type, passing the worker and event args
                // only to signatures that take them; Action and Func<Object> get neither, so they
                // cannot see a cancel request. Func variants store their return value in e.Result.
                // An unsupported type throws inside DoWork, which the worker reports as Error, so
                // the result shows OperationFailed.
                if (operation is Action)
                    ((Action)operation).Invoke();
                else if (operation is Action<BackgroundWorker>)
                    ((Action<BackgroundWorker>)operation).Invoke(s as BackgroundWorker);
                else if (operation is Action<BackgroundWorker, DoWorkEventArgs>)
                    ((Action<BackgroundWorker, DoWorkEventArgs>)operation).Invoke(s as BackgroundWorker, e);
                else if (operation is Func<Object>)
                    e.Result = ((Func<Object>)operation).Invoke();
                else if (operation is Func<BackgroundWorker, Object>)
                    e.Result = ((Func<BackgroundWorker, Object>)operation).Invoke(s as BackgroundWorker);
                else if (operation is Func<BackgroundWorker, DoWorkEventArgs, Object>)
                    e.Result = ((Func<BackgroundWorker, DoWorkEventArgs, Object>)operation).Invoke(s as BackgroundWorker, e);
                else
                    throw new InvalidOperationException("Operation type is not supoorted");
            };

            // Builds the result first, then posts the close back through the dispatcher at Send
            // priority; _isBusy must be cleared before Close, or OnClosing would veto it and
            // ShowDialog would never return.
            _worker.RunWorkerCompleted += (s, e) =>
            {
                executionResult = new ProgressDialogResult(e);
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new SendOrPostCallback((o) =>
                {
                    _isBusy = false;
                    this.Close();
                }), null);
            };

            // Once cancellation is requested, later reports are ignored so the wait message set by
            // the cancel button stays visible. A non-string UserState clears the sub-label, and a
            // report with 0 percent moves the bar back to 0.
            _worker.ProgressChanged += (s, e) =>
            {
                if (!_worker.CancellationPending)
                {
                    this.SubLabel = e.UserState as String ?? String.Empty;
                    this.ProgressBar.Value = e.ProgressPercentage;
                }
            };

            // Starts the worker before ShowDialog because ShowDialog blocks this method until the
            // window closes.
            _worker.RunWorkerAsync();
            this.ShowDialog();
            return executionResult;
        }

        /// <summary>
        /// Disables the button so the request is sent once. CancelAsync only sets
        /// CancellationPending; the operation has to poll it, for example through
        /// CheckForPendingCancellation, and stop itself.
        /// </summary>
        private void OnCancelButtonClick(Object sender, RoutedEventArgs e)
        {
            if (_worker != null && _worker.WorkerSupportsCancellation)
            {
                this.SubLabel = "Please wait while process will be cancelled...";
                this.CancelButton.IsEnabled = false;
                _worker.CancelAsync();
            }
        }

        private void OnClosing(Object sender, CancelEventArgs e)
        {
            e.Cancel = _isBusy;
        }

        #endregion

        #region Static methods
        internal static ProgressDialogResult Execute(Window owner, String label, Action operation)
        {
            return ExecuteInternal(owner, label, operation, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Action operation, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operation, settings);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Action<BackgroundWorker> operation)
        {
            return ExecuteInternal(owner, label, operation, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Action<BackgroundWorker> operation, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operation, settings);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Action<BackgroundWorker, DoWorkEventArgs> operation)
        {
            return ExecuteInternal(owner, label, operation, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Action<BackgroundWorker, DoWorkEventArgs> operation, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operation, settings);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<Object> operationWithResult)
        {
            return ExecuteInternal(owner, label, operationWithResult, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<Object> operationWithResult, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operationWithResult, settings);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<BackgroundWorker, Object> operationWithResult)
        {
            return ExecuteInternal(owner, label, operationWithResult, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<BackgroundWorker, Object> operationWithResult, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operationWithResult, settings);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<BackgroundWorker, DoWorkEventArgs, Object> operationWithResult)
        {
            return ExecuteInternal(owner, label, operationWithResult, null);
        }

        internal static ProgressDialogResult Execute(Window owner, String label, Func<BackgroundWorker, DoWorkEventArgs, Object> operationWithResult, ProgressDialogSettings settings)
        {
            return ExecuteInternal(owner, label, operationWithResult, settings);
        }

        /// <summary>
        /// Runs a plain Action and routes the result to one callback, checked in the order
        /// cancelled, failed, success. A missing callback falls through: a cancelled run with no
        /// cancelledOperation goes to successOperation, as does a failed run with no
        /// failureOperation.
        /// </summary>
        internal static void Execute(Window owner, String label, Action operation, Action<ProgressDialogResult> successOperation,
            Action<ProgressDialogResult> failureOperation = null, Action<ProgressDialogResult> cancelledOperation = null)
        {
            var result = ExecuteInternal(owner, label, operation, null);
            if (result.Cancelled && cancelledOperation != null)
                cancelledOperation.Invoke(result);
            else if (result.OperationFailed && failureOperation != null)
                failureOperation.Invoke(result);
            else if (successOperation != null)
                successOperation.Invoke(result);
        }

        /// <summary>
        /// The label is only replaced when non-empty, so null or empty keeps TextLabel's existing
        /// text.
        /// </summary>
        internal static ProgressDialogResult ExecuteInternal(Window owner, String label, Object operation, ProgressDialogSettings settings)
        {

            var dialog = new ProgressDialog(settings);
            dialog.Owner = owner;
            if (!String.IsNullOrEmpty(label))
                dialog.Label = label;
            return dialog.Execute(operation);

           
        }
        #endregion

        #region Report ability
        /// <summary>
        /// Sets e.Cancel when the worker supports cancellation and a cancel is pending, which makes
        /// the completed result report Cancelled. Returns e.Cancel itself, so a flag already set by
        /// the operation also yields true.
        /// </summary>
        internal static Boolean CheckForPendingCancellation(BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (worker.WorkerSupportsCancellation)
            {
                if (worker.CancellationPending)
                    e.Cancel = true;
            }
            return e.Cancel;
        }

        /// <summary>
        /// These overloads skip reporting when WorkerReportsProgress is off, since ReportProgress
        /// would throw. Message-only forms send 0 percent, which resets a determinate bar to 0.
        /// </summary>
        internal static void Report(BackgroundWorker worker, String message)
        {
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(0, message);
        }

        internal static void Report(BackgroundWorker worker, String format, params Object[] arg)
        {
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(0, String.Format(format, arg));
        }

        internal static void Report(BackgroundWorker worker, Int32 percentProgress, String message)
        {
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(percentProgress, message);
        }

        internal static void Report(BackgroundWorker worker, Int32 percentProgress, String format, params Object[] arg)
        {
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(percentProgress, String.Format(format, arg));
        }

        /// <summary>
        /// Returns true, without reporting, once a cancel is pending; the caller should then return
        /// from its work. Otherwise it reports and returns false.
        /// </summary>
        internal static bool ReportWithCancellationCheck(BackgroundWorker worker, DoWorkEventArgs e, String message)
        {
            if (CheckForPendingCancellation(worker, e))
                return true;
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(0, message);
            return false;
        }

        internal static Boolean ReportWithCancellationCheck(BackgroundWorker worker, DoWorkEventArgs e, String format, params Object[] arg)
        {
            if (CheckForPendingCancellation(worker, e))
                return true;
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(0, String.Format(format, arg));
            return false;
        }

        internal static Boolean ReportWithCancellationCheck(BackgroundWorker worker, DoWorkEventArgs e, Int32 percentProgress, String message)
        {
            if (CheckForPendingCancellation(worker, e))
                return true;
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(percentProgress, message);
            return false;
        }

        internal static Boolean ReportWithCancellationCheck(BackgroundWorker worker, DoWorkEventArgs e, Int32 percentProgress, String format, params Object[] arg)
        {

            if (CheckForPendingCancellation(worker, e))
                return true;
            if (worker.WorkerReportsProgress)
                worker.ReportProgress(percentProgress, String.Format(format, arg));
            return false;
        }
        #endregion
    }



    internal class ProgressDialogResult
    {
        #region Properties
        public Object Result { get; private set; }

        public Boolean Cancelled { get; private set; }

        public Exception Error { get; private set; }

        /// <summary>
        /// Error is set only when the run was not cancelled, so OperationFailed and Cancelled are
        /// never both true.
        /// </summary>
        public bool OperationFailed { get { return Error != null; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Holds exactly one outcome. Cancelled is checked before Error, so a cancelled run that
        /// also threw shows as cancelled with no Error; Result is read only in the last branch
        /// because RunWorkerCompletedEventArgs.Result throws when the run was cancelled or failed.
        /// </summary>
        public ProgressDialogResult(RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                Cancelled = true;
            else if (e.Error != null)
                Error = e.Error;
            else
                Result = e.Result;
        }
        #endregion


    }
}
