/*
 * Drives a data-loading state machine for a WinForms user control through the DataStatus property,
 * and raises events around each change. Setting DataStatus first posts BeforeDataStatusChanging to
 * the UI thread. Preparing then runs PrepareData on a new thread, Prepared moves straight on to
 * Loading, and Loading queues LoadData and marks a refresh as pending. AfterDataStatusChanged is
 * posted last. Failures set the shared error flag and move the status to PreparingFailed or
 * LoadingFailed. While SuspendError is true they are written to Trace rather than rethrown.
 */
using CydeDor;
using HelperLibrary;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
namespace CydeDor
{
    /// <seealso cref="System.Windows.Forms.UserControl" />
    /// <seealso cref="CydeDor.IAsyncLoadData" />
    public class AsyncLoadDataUControl : UserControl, IAsyncLoadData
    {
        /// <summary>
        /// The data status
        /// </summary>
        AsyncLoadDataStatus dataStatus;
        /// <summary>
        /// The error
        /// </summary>
        bool error;

        /// <summary>
        /// Occurs before [data status changing].
        /// </summary>
        public event EventAsyncHandler BeforeDataStatusChanging;

        /// <summary>
        /// Occurs after [data status changed].
        /// </summary>
        public event EventAsyncHandler AfterDataStatusChanged;

        /// <summary>
        /// Occurs when [prepare data].
        /// </summary>
        public event EventAsyncHandler PrepareData;
        
        /// <summary>
        /// Occurs when [load data].
        /// </summary>
        public event EventAsyncHandler LoadData;

        /// <summary>
        /// The suspend error
        /// </summary>
        bool SuspendError = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncLoadDataUControl"/> class.
        /// </summary>
        public AsyncLoadDataUControl()
        {
            // Captured once so the Paint handler can compare the foreground window with this
            // process's main window without looking up the process on every repaint.
            thisProcess = Process.GetCurrentProcess();
        }


        /// <summary>
        /// The need refresh
        /// </summary>
        bool needRefresh = false;
        /// <summary>
        /// The this process
        /// </summary>
        Process thisProcess;

        /// <summary>
        /// Handles the Paint event of the AsyncLoadDataUControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void AsyncLoadDataUControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // A reload happens only after a Loading transition has set needRefresh. It also
                // needs one of three things: a paint event argument, this process's main window
                // being in front, or the application running as a service.
                if (needRefresh)
                    if (e != null || User32.GetForegroundWindow() == thisProcess.MainWindowHandle || EIOBoardData.Actions.ApplicationType == CydeDor.EIOBoardApplicationType.Service)
                    {
                        // Clearing the flag first means one pending refresh triggers at most one
                        // reload from painting.
                        needRefresh = false;
                        OnLoadData();
                    }
            }
            catch (Exception ex)
            {
                error = true;
                // With SuspendError true, the exception is only traced. Otherwise it is rethrown
                // as a PException wrapping the original.
                if (!SuspendError)
                    throw new PException(ex.Message, ex);
                Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Asyncs the load data u control_ before data status changing.
        /// </summary>
        private void AsyncLoadDataUControl_BeforeDataStatusChanging()
        {
            try
            {
                // BeginInvoke queues the subscribers to run later on the UI thread, so the
                // DataStatus setter does not wait for them.
                if (BeforeDataStatusChanging != null && BeforeDataStatusChanging.Method != null)
                    BeginInvoke(BeforeDataStatusChanging);
            }
            catch (Exception ex)
            {
                error = true;
                if (!SuspendError)
                    throw new PException(ex.Message, ex);
                Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Asyncs the load data u control_ after data status changed.
        /// </summary>
        private void AsyncLoadDataUControl_AfterDataStatusChanged()
        {
            try
            {
                if (AfterDataStatusChanged != null && AfterDataStatusChanged.Method != null)
                    BeginInvoke(AfterDataStatusChanged);
            }
            catch (Exception ex)
            {
                error = true;
                if (!SuspendError)
                    throw new PException(ex.Message, ex);
                Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Gets the data status.
        /// </summary>
        /// <value>
        /// The data status.
        /// </value>
        public AsyncLoadDataStatus DataStatus 
        {
            get => dataStatus;
            set {
                // Assigning the current status again, or assigning it at design time, does
                // nothing, and no events are raised.
                if (value != dataStatus && !DesignMode)
                {
                    error = false;
                    // BeginInvoke needs a live window handle, so the before-change notification is
                    // skipped until the handle exists and after disposal.
                    if (!IsDisposed && IsHandleCreated)
                        BeginInvoke(new MethodInvoker(AsyncLoadDataUControl_BeforeDataStatusChanging));
                    // error was reset just above. If it is true by this point, the status stays as
                    // it was and no after-change notification is posted.
                    if (error)
                        return;
                    try
                    {
                        dataStatus = value;
                        switch (dataStatus)
                        {
                            case AsyncLoadDataStatus.Preparing:
                            {
                                OnPrepareData();
                                break;
                            }
                            case AsyncLoadDataStatus.Prepared:
                            {
                                // Re-entering the setter makes Prepared pass straight through. For
                                // example, setting Prepared posts Before, the nested call posts
                                // Before and After for Loading, and then the outer call posts
                                // After, leaving DataStatus at Loading.
                                DataStatus = AsyncLoadDataStatus.Loading;
                                break;
                            }
                            case AsyncLoadDataStatus.Loading:
                            {
                                // Marks a pending reload for the Paint handler to consume,
                                // alongside the immediate OnLoadData call below.
                                needRefresh = true;
                                OnLoadData();
                                break;
                            }
                            default:
                            {
                                dataStatus = value;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        error = true;
                        if (!SuspendError)
                            throw new PException(ex.Message, ex);
                        Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    }
                    // Posted even when the switch above caught an exception, provided the handle
                    // is still usable.
                    if (!IsDisposed && IsHandleCreated)
                        BeginInvoke(new MethodInvoker(AsyncLoadDataUControl_AfterDataStatusChanged));
                }
            }
        }

        /// <summary>
        /// Called when [prepare data].
        /// </summary>
        public void OnPrepareData()
        {
            try
            {
                if (PrepareData != null && PrepareData.Method != null)
                {
                    // Copying the delegate to a local fixes the set of subscribers the worker
                    // thread will invoke, even if handlers are added or removed afterwards.
                    EventAsyncHandler handler = PrepareData;
                    new Thread(() =>
                    {
                        try
                        {
                            handler.Invoke();
                        }
                        catch (Exception threadEx)
                        {
                            error = true;
                            // Runs on the worker thread. Setting DataStatus here posts the status
                            // notifications back to the UI thread through BeginInvoke.
                            DataStatus = AsyncLoadDataStatus.PreparingFailed;
                            Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(threadEx));
                        }
                    }) { Name = "Prepare BoardPane" }.Start();
                }
            }
            catch (Exception ex)
            {
                error = true;
                // Reached only if starting the thread or reading the event fails, not when a
                // PrepareData handler throws; those errors are handled inside the thread.
                DataStatus = AsyncLoadDataStatus.PreparingFailed;
                if (!SuspendError)
                    throw new PException(ex.Message, ex);
                Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Called when [load data].
        /// </summary>
        public void OnLoadData()
        {
            try
            {
                // BeginInvoke returns once LoadData is queued, so exceptions thrown by its
                // subscribers are raised later on the UI thread, not in this catch. This catch
                // handles failures to queue the call and marks the status LoadingFailed.
                if (LoadData != null && LoadData.Method != null)
                    BeginInvoke(LoadData);
            }
            catch (Exception ex)
            {
                error = true;
                DataStatus = AsyncLoadDataStatus.LoadingFailed;
                if (!SuspendError)
                    throw new PException(ex.Message, ex);
                Trace.WriteLine("[UI Exception]: " + AdvMessageBox.PrintExceptionRec(ex));

            }
        }


    }
}
