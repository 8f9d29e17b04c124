/*
 * Detects which of two fingerprint reader models is attached and uses it to log users in by
 * fingerprint. For the P4000 model, the native library pushes events into callbacks:
 * AsyncCallbackP4000 starts a verify or an image capture on each touch, and VerifyCallbackP4000
 * and AcquireImageCallbackP4000 handle the results. For the P5200 model, a dedicated background
 * thread loops, alternately detecting touch and lift, and calls Verify itself. Both paths move UI
 * work onto the client's login control thread, show or close a fingerprint form whose border
 * colour gives the outcome, post BiometricLogin with the matched template index on success, and
 * fall back to keyboard login after repeated failures. Begin must run before anything else.
 * BeginEnrollUsers and EndEnrollUsers pause and resume listening through a nesting counter, and
 * Dispose tears everything down once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using Misc.Threads;
using Misc.Intellispec;
using Selmerix.Localization;
using MiscLib;

namespace UserManagementLib
{
    /// <summary>
    /// Owns the native reader wrappers, their callback delegates, the P5200 polling thread and the
    /// fingerprint form. The owner supplies the user database and the login actions; the client
    /// supplies the UI control and the login permission flags.
    /// </summary>
    public class BiometricListener : IDisposable
    {
        /// <summary>
        /// Result of reader detection; None means neither reader could be initialized and opened.
        /// </summary>
        public enum eBioReaderModel
        {
            P4000,
            P5200,
            None
        };

        /// <summary>
        /// Before DetermineFingerReaderModel has run, the model is still null, and a null nullable
        /// compared with None by != yields true. Query this only after Begin.
        /// </summary>
        public bool HasBiometricReader
        {
            get { return m_BioReaderModel_ != eBioReaderModel.None; }
        }
        /// <summary>
        /// This and IsP5200FingerReader return false until detection has run, because a null model
        /// equals neither value.
        /// </summary>
        public bool IsP4000FingerReader()
        {
            return m_BioReaderModel_ == eBioReaderModel.P4000;
        }
        public bool IsP5200FingerReader()
        {
            return m_BioReaderModel_ == eBioReaderModel.P5200;
        }
        /// <summary>
        /// Detection creates both wrapper objects whatever model it finds, so this is non-null
        /// after Begin even on a P5200 setup, and null again after Dispose.
        /// </summary>
        public ATDotNet GetP4000Authentec()
        {
            return m_Authentec;
        }

        /// <summary>
        /// Enrollment is tracked as a nesting depth. BeginEnrollUsers increments it and
        /// EndEnrollUsers decrements it, so any positive value means at least one enrollment is
        /// still open.
        /// </summary>
        private bool BiometricEnrollIsActive
        {
            get { return m_ctrBiometricEnrollBegin > 0; }
        }
        /// <summary>
        /// Fetched from the owner on every access, so the user and template counts read during one
        /// touch come from the owner's current database.
        /// </summary>
        private UserDatabaseV2 _UserDatabase
        {
            get { return m_owner.UserDatabase; }
        }
        public AuthentecP5200 GetP5200Authentec()
        {
            return m_AuthentecP5200;
        }

        /// <summary>
        /// Signature used by ValidateLogin to re-enter itself on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void ValidateLoginCallback(int pResult);

        /// <summary>
        /// Nullable so that "not yet probed" differs from None; once DetermineFingerReaderModel
        /// sets it, it is not changed again.
        /// </summary>
        eBioReaderModel? m_BioReaderModel_ = null;
        /// <summary>
        /// Guards creation and disposal of m_formFingerPrint, which the UI thread reaches on behalf
        /// of the reader thread and the native callbacks.
        /// </summary>
        readonly object m_lockFingerPrint = new object();

        #region Constructor/Destructor


        /// <summary>
        /// Only stores the two references; no hardware is touched until Begin.
        /// </summary>
        public BiometricListener(UserLogin owner, IBiometricClient client)
        {
            m_owner = owner;
            m_client = client;
        }

        /// <summary>
        /// m_isDisposed turns repeat calls into no-ops, so the native shutdown sequence runs at
        /// most once.
        /// </summary>
        public void Dispose()
        {
            if (!m_isDisposed)
            {
                m_isDisposed = true;

                ShutdownBiometricLogin();
            }
        }

        #endregion Constructor/Destructor

        #region Private Methods
        /// <summary>
        /// All cross-thread UI work goes through the client's LoginControl. The cast throws unless
        /// it is a WinForms Control, and BeginInvoke needs its window handle to exist.
        /// </summary>
        private IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            return ((Control)m_client.LoginControl).BeginInvoke(method, args);
        }
        /// <summary>
        /// Unlike BeginInvoke, this blocks the calling reader or callback thread until the UI
        /// thread has run the delegate.
        /// </summary>
        private object Invoke(Delegate method, params object[] args)
        {
            return ((Control)m_client.LoginControl).Invoke(method, args);
        }
        private bool InvokeRequired
        {
            get { return ((Control)m_client.LoginControl).InvokeRequired; }
        }

        /// <summary>
        /// Checked at the top of VerifyCallbackP4000; while it is false, every P4000 verify message
        /// is released unprocessed.
        /// </summary>
        private bool LoginAllowed()
        {
            return m_client.LoginAllowed;
        }
        /// <summary>
        /// Posted asynchronously, so the reader thread is not held while the keyboard login runs.
        /// </summary>
        private void DoPasswordLogin()
        {
            BeginInvoke(new Action(m_owner.DoKeyboardLogIn));
        }

        #endregion Private Methods

        #region public methods

        /// <summary>
        /// Users are loaded first, so the database is populated before the reader is initialized
        /// and the touch handlers start reading template counts from it.
        /// </summary>
        public void Begin()
        {
            m_owner.EnsureInitializeUsers();
            InitializeBiometricLogin();
        }
        public void End()
        {
        }

        /// <summary>
        /// Clears the strike count, so the next user gets the full number of attempts before the
        /// keyboard fallback.
        /// </summary>
        internal void NotifyUserChanged()
        {
            m_BiometricFailureCount = 0;
        }

        /// <summary>
        /// Used when a touch cannot be verified. It grabs on the detect operation and frees the
        /// returned template at once, then shows the form with a red border and no image.
        /// </summary>
        private void DisplayFailedBioGrab()
        {
            AuthentecP5200.Tr("ABSVerify no user to validate\n");
            IntPtr arrTemplate;
            m_AuthentecP5200.Grab(m_pDetectOperation, 0, out arrTemplate, 8);
            m_AuthentecP5200.Free(arrTemplate);

            UpdateFingerPrintWindow(IntPtr.Zero, Color.Red);
        }
        /// <summary>
        /// Sleeps 500 ms on the calling thread first. If keyboard login is already up, it only
        /// closes the form. Otherwise each call adds a strike: counts 1 and 2 do nothing, and the
        /// third consecutive failure (3 &gt; 2) closes the form, resets the count to 0 and posts
        /// the keyboard login.
        /// </summary>
        private void ManualLoginFallThru()
        {
            Thread.Sleep(500);
            if (m_owner.KeyboardLoginActive)
            {
                CloseFingerPrintWindow();
            }
            else
            {
                ++m_BiometricFailureCount;
                if (m_BiometricFailureCount > 2)
                {
                    CloseFingerPrintWindow();
                    m_BiometricFailureCount = 0;
                    DoPasswordLogin();
                }
            }
        }
        /// <summary>
        /// Enrollment depth read by BiometricEnrollIsActive and by both touch handlers.
        /// </summary>
        int m_ctrBiometricEnrollBegin = 0;
        /// <summary>
        /// Body of the P5200 reader thread. Each pass polls, with zero timeout, a machine-wide
        /// named shutdown event and this object's exit event, and loops only while neither is
        /// signalled. It alternates between waiting for a touch, which leads to a verify, and
        /// waiting for a lift, which closes the form.
        /// </summary>
        private void AsyncFingerReadThreadProc()
        {
            Thread.CurrentThread.Name = "AsyncFingerReadThread";
            TraceLine("AsyncFingerReadThread started");

            try
            {
                // A named event is shared by name across processes, so any holder of a handle with
                // this name can stop the loop by setting it.
                EventWaitHandle whShutdownEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, "Selmerix_IntellispecShutDown");
                EventWaitHandle[] whEvents = new EventWaitHandle[2] { whShutdownEvent, m_whAsyncFingerReadExitEvent };
                int retcode;
                // True means the next detection waits for a touch, false means it waits for a
                // lift. It flips only after a successful detection, so a failed or timed-out
                // detection retries the same direction.
                bool direction = true;
                while (WaitHandle.WaitAny(whEvents, 0) == AuthentecP5200.WAIT_TIMEOUT)
                {
                    UInt32 mode = direction ? AuthentecP5200.ABS_FLAG_DETECT_TOUCH : AuthentecP5200.ABS_FLAG_DETECT_LIFT;
                    // Detection uses the detect operation built in InitializeBiometricLogin, which
                    // has a timeout of 0.
                    retcode = m_AuthentecP5200.DetectFinger(m_pDetectOperation, mode, 0);
                    switch (retcode)
                    {
                        // BeginEnrollUsers and ShutdownBiometricLogin call CancelOperation(1). The
                        // thread then parks here with no timeout until shutdown, exit, or the
                        // continue event that EndEnrollUsers sets. Because that event is
                        // auto-reset, one Set releases one parked wait.
                        case AuthentecP5200.ABS_CANCELED:
                            AuthentecP5200.Tr("ABSDetectFinger cancelled\n");
                            WaitHandle.WaitAny(new WaitHandle[] { whShutdownEvent, m_whAsyncFingerReadExitEvent, m_whContinueAsyncReadEvent });
                            break;
                        default:
                            // Any other non-OK code skips the whole block and leaves direction
                            // unchanged.
                            if (retcode == AuthentecP5200.ABS_OK)
                            {
                                string seq = (direction) ? "touch" : "lift";
                                AuthentecP5200.Tr("ABSDetectFinger finger " + seq + " detected");

                                if (direction)
                                {
                                    // Example: 0 users and no enrollment gives a red border only,
                                    // with no strike. 3 users with 0 templates gives a red border
                                    // plus a strike through ManualLoginFallThru. Users with
                                    // templates, or an enrollment in progress while no users
                                    // exist, go on to verify.
                                    if ((!BiometricEnrollIsActive && _UserDatabase.UserCount == 0) || (_UserDatabase.UserCount > 0 && _UserDatabase.TemplateCount == 0))
                                    {
                                        DisplayFailedBioGrab();
                                        if (_UserDatabase.UserCount > 0 && _UserDatabase.TemplateCount == 0)
                                        {
                                            ManualLoginFallThru();
                                        }
                                    }
                                    else
                                    {
                                        // do a verify
                                        int arrIndex = 0;
                                        // The array is sized from TemplateCount and filled by the
                                        // database. It is freed right after Verify whatever the
                                        // result, and arrIndex receives the matched position.
                                        IntPtr[] arrTemplate = new IntPtr[_UserDatabase.TemplateCount];
                                        _UserDatabase.GetTemplateArray(ref arrTemplate);
                                        retcode = m_AuthentecP5200.Verify(m_pVerifyOperation, (uint)_UserDatabase.TemplateCount, arrTemplate, ref arrIndex, AuthentecP5200.ABS_FLAG_PARTIAL_NONE);
                                        _UserDatabase.FreeTemplateArray(ref arrTemplate);
                                        // continue skips the direction toggle, so after a verify
                                        // timeout the next detection again waits for a touch
                                        // rather than a lift.
                                        if (retcode == AuthentecP5200.ABS_TIMEOUT)
                                        {
                                            AuthentecP5200.Tr("ABSVerify timeout");
                                            CloseFingerPrintWindow();
                                            continue;
                                        }
                                        else if (retcode == (int)AuthentecP5200.ABS_OK)
                                        {
                                            // ValidateLogin hops to the UI thread with a blocking
                                            // Invoke, so this thread waits until the login has
                                            // been posted.
                                            ValidateLogin(arrIndex);
                                        }
                                        else
                                        {
                                            // A non-match shows red and counts a strike, like a
                                            // touch with no templates.
                                            DisplayFailedBioGrab();
                                            ManualLoginFallThru();
                                        }
                                    }
                                }
                                else
                                {
                                    // The lift half of the cycle: the form is closed once the
                                    // finger leaves the sensor.
                                    CloseFingerPrintWindow();
                                }
                                // Reached only for ABS_OK detections; timeouts and cancellations
                                // never flip it.
                                direction = !direction;
                            }
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                TraceLine("AsyncFingerReadThread KILLED!");
            }
            catch (Exception ex)
            {
                // DefaultExceptionHandler decides whether to rethrow. When it returns false, the
                // thread logs and leaves the loop, and P5200 detection stops until a new listener
                // is started.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
                TraceLine("AsyncFingerReadThread exception.");
            }

            TraceLine("AsyncFingerReadThread exits.");
        }
        /// <summary>
        /// Re-enters itself on the UI thread when called from the reader thread. Index -1 is
        /// treated as a failed attempt. Any other index shows a green border, resets the strike
        /// count and posts BiometricLogin with that index.
        /// </summary>
        private void ValidateLogin(int pResult)
        {
            if (InvokeRequired)
            {
                Invoke(new ValidateLoginCallback(ValidateLogin), pResult);
            }
            else
            {
                if (pResult != -1)
                {
                    UpdateFingerPrintWindow(IntPtr.Zero, Color.Green);
                    // Pumps pending messages so the green border is painted before the 250 ms
                    // sleep blocks the UI thread.
                    System.Windows.Forms.Application.DoEvents();

                    Thread.Sleep(250);
                    m_BiometricFailureCount = 0;
                    BeginInvoke(new Action<int>(BiometricLogin), pResult);
                }
                else
                {
                    ManualLoginFallThru();
                }
            }
        }

        #region Biometric Login

        /// <summary>
        /// Probes the reader once, then wires up that model. P4000 relies on library callbacks;
        /// P5200 relies on two native operation structures and a polling thread. With no reader,
        /// nothing is set up.
        /// </summary>
        private void InitializeBiometricLogin()
        {
            DetermineFingerReaderModel();
            if (IsP4000FingerReader())
            {
                // The delegates are kept in fields because the garbage collector does not see
                // native references to them; an uncollected field keeps each one alive while the
                // library holds its pointer.
                m_asyncP4000CallBackProc = new ATDotNet.ATCallbackProc(AsyncCallbackP4000);
                m_verifyP4000CallBackProc = new ATDotNet.ATCallbackProc(VerifyCallbackP4000);
                m_acquireImageP4000CallBackProc = new ATDotNet.ATCallbackProc(AcquireImageCallbackP4000);
                // A registration failure shows a localized error dialog with the return code, but
                // initialization continues regardless.
                short retcode = m_Authentec.SetAsyncEventNotification(m_asyncP4000CallBackProc, new IntPtr(1));
                if (retcode != 0)
                {
                    RecursiveMsgList text = new RecursiveMsgList();
                    text.Add(Selmerix.Localization.Msg.F(Str.R0.Dflt, (Literal)"ERR: ATSetAsyncEventNotification"));
                    text.Add(SpacingMsg.NewLine);
                    text.Add(Selmerix.Localization.Msg.F(Str.Error_Code_eq_0xR0 ,retcode));
                    PopupDialogLib.PMessageBox.Show(text, Msg.F(Str.Error.Dflt));
                }
            }
            else if (IsP5200FingerReader())
            {
                // One delegate serves both operations, and its field keeps it alive, because
                // Marshal.GetFunctionPointerForDelegate does not root the delegate.
                m_asyncP5200CallBackProc = new AuthentecP5200.CallbackProc(AsyncCallbackP5200);

                // The detect and verify operations differ only in Timeout, 0 versus 1000. Both
                // carry OperationID 1, the same value passed to CancelOperation elsewhere.
                m_detectOp = new AuthentecP5200.ABS_OPERATION();
                m_detectOp.OperationID = 1;
                m_detectOp.Context = IntPtr.Zero;
                m_detectOp.Timeout = 0;
                m_detectOp.Flags = 1;
                m_detectOp.Callback = Marshal.GetFunctionPointerForDelegate(m_asyncP5200CallBackProc);
                m_pDetectOperation = Marshal.AllocHGlobal(Marshal.SizeOf(m_detectOp));
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure whose fields could be freed.
                Marshal.StructureToPtr(m_detectOp, m_pDetectOperation, false);

                m_verifyOp = new AuthentecP5200.ABS_OPERATION();
                m_verifyOp.OperationID = 1;
                m_verifyOp.Context = IntPtr.Zero;
                m_verifyOp.Timeout = 1000;
                m_verifyOp.Flags = 1;
                m_verifyOp.Callback = Marshal.GetFunctionPointerForDelegate(m_asyncP5200CallBackProc);
                m_pVerifyOperation = Marshal.AllocHGlobal(Marshal.SizeOf(m_verifyOp));
                Marshal.StructureToPtr(m_verifyOp, m_pVerifyOperation, false);

                // The thread is created before the events but started only after both exist, so
                // its first WaitAny never sees a null handle.
                m_threadAsyncFingerRead = new Thread(AsyncFingerReadThreadProc);
                m_whAsyncFingerReadExitEvent = new ManualResetEvent(false);
                m_whContinueAsyncReadEvent = new AutoResetEvent(false);
                m_threadAsyncFingerRead.Start();
            }
        }
        /// <summary>
        /// Tries the P4000 first through Init and OpenSensor. Only if that fails does it try the
        /// P5200 through Initialize and Open. The result is cached, so later calls return the first
        /// answer without touching hardware.
        /// </summary>
        private eBioReaderModel DetermineFingerReaderModel()
        {
            if (!m_BioReaderModel_.HasValue)
            {
                eBioReaderModel? model = null;

                m_Authentec = new ATDotNet();
                m_AuthentecP5200 = new AuthentecP5200();

                if (m_Authentec.Init() == 0 && m_Authentec.OpenSensor(String.Empty, 1) == 0)
                {
                    model = eBioReaderModel.P4000;
                }

                if (model != eBioReaderModel.P4000
                    && m_AuthentecP5200.Initialize() == 0
                    && m_AuthentecP5200.Open() == 0)
                {
                    model = eBioReaderModel.P5200;
                }

                // Neither probe succeeded, so None is cached and HasBiometricReader turns false.
                m_BioReaderModel_ = model ?? eBioReaderModel.None;
            }

            return m_BioReaderModel_.Value;
        }
        /// <summary>
        /// Closes the form, then shuts down each wrapper that exists. Detection creates both, so
        /// both branches run once Begin has been called. The wait handles are closed last because
        /// the P5200 thread waits on them until ThreadHelper.ShutDownThread returns.
        /// </summary>
        private void ShutdownBiometricLogin()
        {
            CloseFingerPrintWindow();
            if (m_Authentec != null)
            {
                // The transaction is aborted and the callback unregistered before the sensor
                // closes, so no further events arrive into a closing library.
                m_Authentec.AbortTransaction();
                m_Authentec.SetAsyncEventNotification(null, IntPtr.Zero);
                m_Authentec.CloseSensor();
                m_Authentec.Close();
                m_Authentec = null;
            }
            if (m_AuthentecP5200 != null)
            {
                // The detect operation is cancelled first, so a pending DetectFinger returns and
                // the loop can notice the exit event passed to ShutDownThread.
                m_AuthentecP5200.CancelOperation(1);

                ThreadHelper.ShutDownThread(m_threadAsyncFingerRead, m_whAsyncFingerReadExitEvent, 5000, 5000, false);
                
                m_AuthentecP5200.Close();
                m_AuthentecP5200.Terminate();

                m_AuthentecP5200 = null;
            }
            if (m_whAsyncFingerReadExitEvent != null)
            {
                m_whAsyncFingerReadExitEvent.Close();
            }
            if (m_whContinueAsyncReadEvent != null)
            {
                m_whContinueAsyncReadEvent.Close();
            }
        }
        /// <summary>
        /// Native callback shared by the detect and verify operations. It only logs progress and
        /// refreshes the form; the verify outcome itself comes from Verify's return value in the
        /// reader thread.
        /// </summary>
        public void AsyncCallbackP5200(AuthentecP5200.ABS_OPERATION p_operation, UInt32 msg, IntPtr data)
        {
            try
            {
                switch (msg)
                {
                    case AuthentecP5200.ABS_GRABIMAGE_SUCCESSFUL:
                        {
                            AuthentecP5200.ABS_PROCESS_SUCCESS_DATA psuccessdata =
                                (AuthentecP5200.ABS_PROCESS_SUCCESS_DATA)Marshal.PtrToStructure(data,
                                 typeof(AuthentecP5200.ABS_PROCESS_SUCCESS_DATA));
                            if (psuccessdata.SampleImage != IntPtr.Zero)
                            {
                                // check the img size
                                AuthentecP5200.ABS_IMAGE_HEADER sampleHeader =
                                    (AuthentecP5200.ABS_IMAGE_HEADER)Marshal.PtrToStructure(psuccessdata.SampleImage,
                                     typeof(AuthentecP5200.ABS_IMAGE_HEADER));
                                // The full image is read only when the header matches the expected
                                // constants, because UpdateFingerPrintWindow copies exactly
                                // ABS_IMAGE_WIDTH × ABS_IMAGE_HEIGHT pixels for a P5200 image.
                                if (sampleHeader.Height == AuthentecP5200.ABS_IMAGE_HEIGHT &&
                                    sampleHeader.Width == AuthentecP5200.ABS_IMAGE_WIDTH)
                                {
                                    AuthentecP5200.ABS_IMAGE sample =
                                       (AuthentecP5200.ABS_IMAGE)Marshal.PtrToStructure(psuccessdata.SampleImage,
                                        typeof(AuthentecP5200.ABS_IMAGE));

                                    AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                        " Process ID: " + psuccessdata.ProcessID + sample.Dump());
                                    // Passes the native pointer rather than the managed copy.
                                    // UpdateFingerPrintWindow uses a blocking Invoke, so this
                                    // callback does not return until the pixels have been read.
                                    UpdateFingerPrintWindow(psuccessdata.SampleImage, Color.Blue);
                                }
                                else
                                {
                                    AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                        " Process ID: " + psuccessdata.ProcessID +
                                        " Error reported width or height error");
                                }
                            }
                            else
                            {
                                AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                    " Process ID: " + psuccessdata.ProcessID);
                            }
                            break;
                        }
                    case AuthentecP5200.ABS_GRABIMAGE_FAILED:
                        {
                            AuthentecP5200.ABS_PROCESS_DATA pdata =
                                (AuthentecP5200.ABS_PROCESS_DATA)Marshal.PtrToStructure(data,
                                 typeof(AuthentecP5200.ABS_PROCESS_DATA));
                            AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                " Process ID: " + pdata.ProcessID);
                            // Only this process ID turns the border red; failures with any other
                            // ID are only logged.
                            if (pdata.ProcessID == 3)
                            {
                                UpdateFingerPrintWindow(IntPtr.Zero, Color.Red);
                            }
                            break;
                        }
                    case AuthentecP5200.ABS_DETECTFINGER_SUCCESS:
                        {
                            AuthentecP5200.ABS_PROCESS_DATA pdata =
                                (AuthentecP5200.ABS_PROCESS_DATA)Marshal.PtrToStructure(data,
                                 typeof(AuthentecP5200.ABS_PROCESS_DATA));
                            AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                " Process ID: " + pdata.ProcessID);
                            break;
                        }
                    case AuthentecP5200.ABS_VERIFY_SUCCESSFUL:
                        {
                            AuthentecP5200.ABS_PROCESS_DATA pdata =
                                (AuthentecP5200.ABS_PROCESS_DATA)Marshal.PtrToStructure(data,
                                 typeof(AuthentecP5200.ABS_PROCESS_DATA));
                            AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                " Process ID: " + pdata.ProcessID);
                            break;
                        }
                    case AuthentecP5200.ABS_SWIPEFINGER:
                        AuthentecP5200.Tr("   swipe the finger");
                        break;
                    case AuthentecP5200.ABS_KEEPFINGER:
                        AuthentecP5200.Tr("   keep finger on the sensor");
                        break;
                    case AuthentecP5200.ABS_GRAB_PREVIEW:
                        AuthentecP5200.Tr("AsyncCallbackP5200: " + AuthentecP5200.DecodeMsg(msg));
                        break;
                    case AuthentecP5200.ABS_CLEANSENSOR:
                        AuthentecP5200.Tr("   clean the sensor");
                        break;
                    // Ignored here; the reader thread reads the match from Verify's return code
                    // and arrIndex.
                    case AuthentecP5200.ABS_VERIFY_RESULT:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed unless the handler asks for a rethrow, so by default a
                // managed error does not travel back into the native caller.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Main P4000 event callback. A touch signals the named "BiometricTouch" event, marks the
        /// finger present, and starts either a verify against all templates or a plain image
        /// capture. A lift clears the flag and closes the form. Each message is released back to
        /// the library after handling.
        /// </summary>
        private void AsyncCallbackP4000(IntPtr callerDWord, IntPtr apiMessagePtr)
        {
            bool bMessageAcknowledge = false;
            try
            {
                ATDotNet.tsAT_API_MSG sMsg = (ATDotNet.tsAT_API_MSG)Marshal.PtrToStructure(apiMessagePtr, typeof(ATDotNet.tsAT_API_MSG));
                if (bMessageAcknowledge)
                {
                    DebugOut.TraceLine("AsyncCallbackP4000: " + ATDotNet.ConvertAT_APICode(sMsg.uiMessageType));
                }

                switch ((uint)sMsg.uiMessageType)
                {
                    case ATDotNet.tsAT_API_MSG.EVENT_FINGER_TOUCH:
                        {
                            // Constructing a named handle opens the existing event when one
                            // already has this name; Set releases one waiter, and disposing closes
                            // only this handle.
                            using (EventWaitHandle handled = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
                            {
                                handled.Set();
                            }
                            m_fingerPresent = true;
                            try
                            {
                                // Verify needs at least one user and no open enrollment. During
                                // enrollment or with an empty database, the touch only captures an
                                // image to display.
                                if (!BiometricEnrollIsActive && _UserDatabase.UserCount > 0)
                                {
                                    //   Verify
                                    // allocate memory for the array of pointers
                                    IntPtr ptUsers = Marshal.AllocHGlobal(_UserDatabase.TemplateCount * IntPtr.Size);

                                    _UserDatabase.GetTemplateList(ref ptUsers);
                                    // The verify outcome arrives later as messages to
                                    // VerifyCallbackP4000.
                                    short retcode = m_Authentec.BeginVerify(m_verifyP4000CallBackProc, new IntPtr(1), ptUsers, (uint)_UserDatabase.TemplateCount);
                                    Marshal.FreeHGlobal(ptUsers);
                                    if (retcode != 0)
                                    {
                                        DebugOut.TraceLine("AuthenTec::BeginVerify failed with code: " + ATDotNet.ConvertATResultCode(retcode));
                                        m_Authentec.AbortTransaction();
                                        return;
                                    }
                                }
                                else
                                {
                                    // The captured image is delivered to
                                    // AcquireImageCallbackP4000.
                                    short retcode = m_Authentec.BeginAcquireImage(m_acquireImageP4000CallBackProc, new IntPtr(1), 0 /*fPIV*/, IntPtr.Zero);
                                    if (retcode != 0)
                                    {
                                        DebugOut.TraceLine("AuthenTec::BeginAcquireImage failed with code: " + ATDotNet.ConvertATResultCode(retcode));
                                        m_Authentec.AbortTransaction();
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                                {
                                    throw;
                                }
                            }
                            break;
                        }
                    case ATDotNet.tsAT_API_MSG.EVENT_FINGER_LIFT:
                        m_fingerPresent = false;
                        CloseFingerPrintWindow();
                        break;
                }

                if (bMessageAcknowledge)
                {
                    DebugOut.TraceLine("ReleaseMessage : AsyncCallback");
                }
                // Every message pointer handed to a callback is returned through ReleaseMessage
                // after its case has run.
                m_Authentec.ReleaseMessage(apiMessagePtr);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Capture callback. An acquired image is shown with a red border. The final result code
        /// ends the capture, and the form closes here only if the finger has already lifted;
        /// otherwise the lift event closes it.
        /// </summary>
        private void AcquireImageCallbackP4000(IntPtr callerDWord, IntPtr apiMessagePtr)
        {
            try
            {
                ATDotNet.tsAT_API_MSG sMsg = (ATDotNet.tsAT_API_MSG)Marshal.PtrToStructure(apiMessagePtr, typeof(ATDotNet.tsAT_API_MSG));
                switch ((uint)sMsg.uiMessageType)
                {
                    case ATDotNet.tsAT_API_MSG.EVENT_IMAGE_ACQUIRED:
                        DebugOut.TraceLine("UFPW #1"); 
                        UpdateFingerPrintWindow(sMsg.pMessageData, Color.Red);
                        break;
                    case ATDotNet.tsAT_API_MSG.API_RESULT_CODE:
                        //need to call this or the continuum open if finger present at a login screen issue remains!
                        m_Authentec.EndAcquireImage(IntPtr.Zero);
                        if (!m_fingerPresent)
                        {
                            CloseFingerPrintWindow();
                        }
                        break;
                }

                m_Authentec.ReleaseMessage(apiMessagePtr);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates and shows the form on first use. Its only caller already holds m_lockFingerPrint
        /// and runs on the UI thread; Monitor locks are re-entrant, so the nested lock does not
        /// deadlock.
        /// </summary>
        private FormBiometricLogin GetFingerPrintWindow()
        {
            lock (m_lockFingerPrint)
            {
                if (m_formFingerPrint == null)
                {
                    m_formFingerPrint = new FormBiometricLogin();
                    m_formFingerPrint.TopLevel = true;
                    m_formFingerPrint.Show();
                }
                return m_formFingerPrint;
            }
        }
        /// <summary>
        /// Off the UI thread it posts itself without waiting, so reader and callback threads are
        /// never blocked on a close. The form is disposed and the field nulled under the lock, so
        /// the next update builds a fresh form.
        /// </summary>
        private void CloseFingerPrintWindow()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(CloseFingerPrintWindow));
            }
            else
            {
                lock (m_lockFingerPrint)
                {
                    if (m_formFingerPrint != null)
                    {
                        m_formFingerPrint.Dispose();
                        m_formFingerPrint = null;
                    }
                }
            }
        }

        /// <summary>
        /// Logs any non-zero code tagged with its source and returns false; the shown callers
        /// ignore the return and carry on.
        /// </summary>
        private static bool ProcessAuthenTecResultCode(string source, short result)
        {
            if (result != 0)
            {
                DebugOut.TraceLine("Authentec returns error code " + ATDotNet.ConvertATResultCode(result) + "[" + source + "]");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the UI thread through a blocking Invoke, so native image pointers from callbacks
        /// stay valid until it finishes. A zero pointer changes only the border colour, creating
        /// the form if needed. Otherwise the image is decoded according to the reader model.
        /// </summary>
        private unsafe void UpdateFingerPrintWindow(IntPtr pMessageData, Color borderColor)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IntPtr, Color>(UpdateFingerPrintWindow), pMessageData, borderColor);
            }
            else
            {
                using (EventWaitHandle handled = new EventWaitHandle(false, EventResetMode.AutoReset, "BiometricTouch"))
                {
                    handled.Set();
                }

                lock (m_lockFingerPrint)
                {
                    FormBiometricLogin tempForm = GetFingerPrintWindow();
                    if (pMessageData != IntPtr.Zero)
                    {
                        if (IsP4000FingerReader())
                        {
                            {
                                short width = 0;
                                short height = 0;
                                // bRelease is false, so pMessageData is neither freed nor zeroed
                                // and stays valid for the size and pixel calls that follow.
                                ReconstructImage(ref pMessageData, false);
                                short result = m_Authentec.GetImageXYSizes(pMessageData, ref height, ref width);
                                ProcessAuthenTecResultCode("UpdateFingerPrintWindow::GetImageXYSizes", result);

                                
                                // If GetImageXYSizes fails, width and height stay 0, the Bitmap
                                // constructor throws ArgumentException, and the calling callback's
                                // catch handles it.
                                Bitmap pixelMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                                result = m_Authentec.CopyImagePixels(ref pixelMap, pMessageData);
                                ProcessAuthenTecResultCode("UpdateFingerPrintWindow::CopyImagePixes", result);
                                tempForm.FingerImage.Image = ProcessImage(ref pixelMap);
                            }
                        }
                        else
                        {
                            AuthentecP5200.ABS_IMAGE img =
                                (AuthentecP5200.ABS_IMAGE)Marshal.PtrToStructure(pMessageData,
                                typeof(AuthentecP5200.ABS_IMAGE));

                            // The bitmap takes the header's dimensions, while the loop writes
                            // exactly ABS_IMAGE_WIDTH × ABS_IMAGE_HEIGHT pixels.
                            // AsyncCallbackP5200 forwards only images whose header equals those
                            // constants, so the write stays in bounds.
                            Bitmap pixelMap = new Bitmap((Int16)img.Width, (Int16)img.Height, PixelFormat.Format32bppArgb);
                            BitmapData bmData = pixelMap.LockBits(new Rectangle(0, 0,
                                pixelMap.Width, pixelMap.Height),
                                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                            for (int i = 0; i < (int)AuthentecP5200.ABS_IMAGE_WIDTH * (int)AuthentecP5200.ABS_IMAGE_HEIGHT; ++i)
                            {
                                uint px = img.ImageData[i];
                                // Each grey sample becomes a tinted opaque pixel. For a sample of
                                // 100: the byte at bits 16–23 is 50, at bits 8–15 is 70, and the
                                // low byte is 105, giving 0xFF324669. A sample of 255 gives 127,
                                // 147 and 182, so no byte overflows.
                                uint alpha = (px / 2) << 16;
                                uint red = (px / 2 + 20) << 8;
                                uint green = px / 2 + 55;
                                px = 0xff000000 | alpha | red | green;
                                Marshal.WriteInt32(bmData.Scan0, i * 4, (int)px);
                            }
                            pixelMap.UnlockBits(bmData);

                            tempForm.FingerImage.Image = pixelMap;
                        }
                    }
                    // Applied whether or not an image was drawn, so colour-only calls still
                    // repaint the frame.
                    tempForm.BorderColor = borderColor;
                }
            }
        }
        /// <summary>
        /// Verify callback. It drops messages while the client disallows login. Otherwise it shows
        /// previews, finishes the verify when the library asks for verify info, and aborts on a
        /// reported failure. The listed enrollment and progress events fall through and are only
        /// released.
        /// </summary>
        private void VerifyCallbackP4000(IntPtr callerDWord, IntPtr apiMessagePtr)
        {
            bool bMessageAcknowledge = false;
            try
            {
                if (!LoginAllowed())
                {
                    if (bMessageAcknowledge)
                    {
                        TraceLine("ReleaseMessage : VerifyCallbackP4000");
                    }
                    m_Authentec.ReleaseMessage(apiMessagePtr);
                    return;
                }
                ATDotNet.tsAT_API_MSG sMsg = (ATDotNet.tsAT_API_MSG)Marshal.PtrToStructure(apiMessagePtr, typeof(ATDotNet.tsAT_API_MSG));
                switch ((uint)sMsg.uiMessageType)
                {
                    case ATDotNet.tsAT_API_MSG.EVENT_IMAGE_ACQUIRED_PREVIEW:
                        DebugOut.TraceLine("UFPW #2"); 
                        UpdateFingerPrintWindow(sMsg.pMessageData, Color.DodgerBlue);
                        break;
                    case ATDotNet.tsAT_API_MSG.EVENT_NEED_VERIFY_INFO:
                        try
                        {
                            ATDotNet.tsAT_VERIFY_RESULTS_W results = new ATDotNet.tsAT_VERIFY_RESULTS_W();
                            // Each structure carries its own marshaled size in uiStructureSize,
                            // and both output buffers are sized by the library's size queries
                            // before EndVerify fills them.
                            results.uiStructureSize = (uint)Marshal.SizeOf(results);
                            int iSize = m_Authentec.GetImageBufferSize();
                            results.pImageItem = Marshal.AllocHGlobal(iSize);
                            ATDotNet.tsAT_RETURN_TEMPLATE returnTemplate = new ATDotNet.tsAT_RETURN_TEMPLATE();
                            returnTemplate.uiStructureSize = (uint)Marshal.SizeOf(returnTemplate);
                            iSize = m_Authentec.GetReferenceTemplateSize(IntPtr.Zero);
                            returnTemplate.pTemplateBfr = Marshal.AllocHGlobal(iSize);
                            returnTemplate.uiTemplateBfrSize = (uint)iSize;
                            returnTemplate.uiTemplateSize = 0;
                            returnTemplate.uwTemplateQuality = 0;
                            short retcode = m_Authentec.EndVerify(ref results, ref returnTemplate);
                            Marshal.FreeHGlobal(results.pImageItem);
                            Marshal.FreeHGlobal(returnTemplate.pTemplateBfr);
                            // Only 1 counts as a match. On success, green shows for 200 ms, the
                            // form closes, strikes reset and the matched template index is posted
                            // to BiometricLogin. Any other value shows red and adds a strike.
                            if (retcode == 1)
                            {
                                DebugOut.TraceLine("UFPW #3"); 
                                UpdateFingerPrintWindow(IntPtr.Zero, Color.Green);
                                Thread.Sleep(200);
                                CloseFingerPrintWindow();
                                m_BiometricFailureCount = 0;
                                BeginInvoke(new Action<int>(BiometricLogin), (int)results.uiMatchedTemplateIndex);
                            }
                            else
                            {
                                DebugOut.TraceLine("UFPW #4"); 
                                UpdateFingerPrintWindow(IntPtr.Zero, Color.Red);
                                ManualLoginFallThru();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                            {
                                throw;
                            }
                        }
                        break;
                    case ATDotNet.tsAT_API_MSG.EVENT_VERIFY_FAILED:
                        // The transaction is aborted before the form closes, so the reader is idle
                        // again for the next touch.
                        m_Authentec.AbortTransaction();
                        CloseFingerPrintWindow();
                        break;
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_COMPLETED_SUCCESS:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_COMPLETED_FAILURE:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_ADD_TEMPLATE:
                    case ATDotNet.tsAT_API_MSG.EVENT_PASS_DUPLICATE_INFO:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_IMAGES_ACQUIRED:
                    case ATDotNet.tsAT_API_MSG.EVENT_NEED_VERIFY_INFO2:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_ADD_TEMPLATE2:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_IMAGE_ACQUIRED:
                    case ATDotNet.tsAT_API_MSG.EVENT_SWIPE_FINGER:
                    case ATDotNet.tsAT_API_MSG.EVENT_KEEP_FINGER:
                    case ATDotNet.tsAT_API_MSG.EVENT_ENROLL_NEXT_STEP:
                    case ATDotNet.tsAT_API_MSG.EVENT_VERIFY_SUCCEED:
                    case ATDotNet.tsAT_API_MSG.EVENT_RETAIN_GRADED_RESULT:
                    case ATDotNet.tsAT_API_MSG.EVENT_IMAGE_QUALITY_WARNING:
                        break;
                }

                if (bMessageAcknowledge)
                {
                    DebugOut.TraceLine("ReleaseMessage : VerifyCallbackP4000");
                }
                m_Authentec.ReleaseMessage(apiMessagePtr);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Builds the full image into a temporary buffer, then crops or centres it into a 192×425
        /// bitmap prefilled white. With bRelease true, pImageItem must have come from AllocHGlobal;
        /// it is freed and zeroed. The temporary buffer is freed on every path.
        /// </summary>
        private void ReconstructImage(ref IntPtr pImageItem, bool bRelease)
        {
            int iMaxImageSize = 0;
            short finalImageWidth = 0, finalImageHeight = 0;
            m_Authentec.GetMaxFullImageSize(pImageItem, ref iMaxImageSize);
            IntPtr pFullImage = Marshal.AllocHGlobal(iMaxImageSize);
            m_Authentec.CreateFullImage(pImageItem, ref finalImageWidth, ref finalImageHeight, pFullImage);
            if (bRelease)
            {
                Marshal.FreeHGlobal(pImageItem);
                pImageItem = IntPtr.Zero;
            }

            // A zero width or height skips drawing entirely; the temporary buffer is still freed
            // below.
            if (finalImageWidth > 0 && finalImageHeight > 0)
            {
                int pixelMapWidth = 192;
                int pixelMapHeight = 425;

                int imgHtLimit = Math.Min(pixelMapHeight, finalImageHeight) - 1;
                int imgWdLimit = Math.Min(pixelMapWidth, finalImageWidth);

                int totalPixelMapSize = pixelMapWidth * pixelMapHeight;
                // Per row, the source skips the columns wider than 192 and the destination skips
                // the columns narrower than 192. Example: a 256-wide source skips 64 source bytes
                // per row; a 160-wide source skips 32 destination pixels.
                int finalImageIncrementRow = (finalImageWidth < pixelMapWidth) ? 0 : finalImageWidth - pixelMapWidth;
                int finalImageIncrementCol = (finalImageWidth > pixelMapWidth) ? 0 : pixelMapWidth - finalImageWidth;

                int finalImagePtrIndex = 0;
                // Worked example for 256×500: the start is (500−425)·3/4·256 = 56·256 = 14336,
                // plus (256−192)/3 = 21, giving 14357. So the crop sits three quarters of the way
                // down the excess height and one third of the way across the excess width.
                if (finalImageHeight > pixelMapHeight)
                {
                    finalImagePtrIndex = (finalImageHeight - pixelMapHeight) * 3 / 4 * finalImageWidth;
                }
                if (finalImageWidth > pixelMapWidth)
                {
                    finalImagePtrIndex = finalImagePtrIndex + (finalImageWidth - pixelMapWidth) / 3;
                }

                int pixelMapPtrIndex = 0;
                // Worked example for 160×400: the destination start is (425−400)/2·192 = 12·192 =
                // 2304, plus (192−160)/2 = 16, giving 2320, which centres the smaller image.
                if (finalImageHeight < pixelMapHeight)
                {
                    pixelMapPtrIndex = (pixelMapHeight - finalImageHeight) / 2 * pixelMapWidth;
                }
                if (finalImageWidth < pixelMapWidth)
                {
                    pixelMapPtrIndex = pixelMapPtrIndex + (pixelMapWidth - finalImageWidth) / 2;
                }

                Bitmap pixelMap = new Bitmap(pixelMapWidth, pixelMapHeight, PixelFormat.Format32bppArgb);
                BitmapData bmData = pixelMap.LockBits(new Rectangle(0, 0,
                        pixelMapWidth, pixelMapHeight),
                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

                // -1 is 0xFFFFFFFF, opaque white, so the margins around a smaller image stay
                // white.
                int clearValue = -1;
                for (int pixelIndex = 0; pixelIndex < totalPixelMapSize; pixelIndex++)
                {
                    int clearImageData = clearValue;
                    Marshal.WriteInt32(bmData.Scan0, pixelIndex * 4, (int)clearImageData);
                }

                // imgHtLimit is one less than the smaller height, so a 500-high source copies 424
                // rows, not 425.
                for (int i = 0; i < imgHtLimit; i++)
                {
                    for (int k = 0; k < imgWdLimit; k++)
                    {
                        // The same grey byte goes into all three low bytes, producing an opaque
                        // grey pixel.
                        int imageData = Marshal.ReadByte(pFullImage, finalImagePtrIndex);
                        uint alpha = Convert.ToUInt32(imageData) << 16;
                        uint red = Convert.ToUInt32(imageData) << 8;
                        uint green = Convert.ToUInt32(imageData);
                        imageData = (int)(0xff000000 | alpha | red | green);

                        Marshal.WriteInt32(bmData.Scan0, pixelMapPtrIndex * 4, (int)imageData);

                        finalImagePtrIndex++;
                        pixelMapPtrIndex++;

                    }
                    finalImagePtrIndex = finalImagePtrIndex + finalImageIncrementRow;
                    pixelMapPtrIndex = pixelMapPtrIndex + finalImageIncrementCol;
                }

                pixelMap.UnlockBits(bmData);
            }

            Marshal.FreeHGlobal(pFullImage);
        }
        /// <summary>
        /// Recolours the bitmap in place with the same halve-and-offset tint used for P5200
        /// samples, applied to each byte, and returns the same instance. Example: 0xFF808080
        /// becomes bytes 64, 84 and 119, giving 0xFF405477.
        /// </summary>
        private static Bitmap ProcessImage(ref Bitmap pixelMap)
        {
            BitmapData bmData = pixelMap.LockBits(new Rectangle(0, 0,
                pixelMap.Width, pixelMap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            for (int i = 0; i < pixelMap.Width * pixelMap.Height; i++)
            {
                uint px = (uint)Marshal.ReadInt32(bmData.Scan0, i * 4);
                uint alpha = (((px & 0x00FF0000) >> 16) / 2) << 16;
                uint red = (((px & 0x0000FF00) >> 8) / 2 + 20) << 8;
                uint green = (px & 0x000000FF) / 2 + 55;
                px = 0xff000000 | alpha | red | green;
                Marshal.WriteInt32(bmData.Scan0, i * 4, (int)px);
            }
            pixelMap.UnlockBits(bmData);
            return pixelMap;
        }

        /// <summary>
        /// Runs on the UI thread via BeginInvoke. The index is passed to the owner only if the
        /// client allows asynchronous login or the keyboard login is open; otherwise the match is
        /// dropped silently.
        /// </summary>
        private void BiometricLogin(int TemplateIndex)
        {
            try
            {
                bool KeyboardLoginIsUp = m_owner.KeyboardLoginActive;
                bool AllowLogin = m_client.AsynchronousLoginAllowed || KeyboardLoginIsUp;
                if (AllowLogin)
                {
                    m_owner.BiometricLogin(TemplateIndex);
                }
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Every call raises the depth and silences the reader, even when nested. P4000 unregisters
        /// its touch callback. P5200 cancels the detect operation, which parks the reader thread in
        /// its cancel branch.
        /// </summary>
        public void BeginEnrollUsers()
        {
            m_ctrBiometricEnrollBegin++;
            if (IsP4000FingerReader())
            {
                m_Authentec.SetAsyncEventNotification(null, IntPtr.Zero);
            }
            else if (IsP5200FingerReader())
            {
                m_AuthentecP5200.CancelOperation(1);
            }
        }
        /// <summary>
        /// Listening resumes only when the depth returns to 0. Example: Begin, Begin, End leaves 1
        /// and nothing resumes; the second End resumes. An End without a matching Begin drives the
        /// depth negative, so no later End reaches 0.
        /// </summary>
        public void EndEnrollUsers()
        {
            m_ctrBiometricEnrollBegin--;
            if (m_ctrBiometricEnrollBegin == 0)
            {
                if (IsP4000FingerReader())
                {
                    m_Authentec.SetAsyncEventNotification(m_asyncP4000CallBackProc, new IntPtr(1));
                }
                else if (IsP5200FingerReader())
                {
                    // The auto-reset continue event releases the reader thread parked after the
                    // cancelled detection, and it goes back to waiting for a touch.
                    m_whContinueAsyncReadEvent.Set();
                }
            }
        }

        /// <summary>
        /// Consecutive failed attempts since the last success or user change. ManualLoginFallThru
        /// raises it, and success, the keyboard fallback and NotifyUserChanged reset it.
        /// </summary>
        int m_BiometricFailureCount = 0;

        #endregion Biometric Login
        #endregion public methods

        #region Private Members

        /// <summary>
        /// The owner provides the user database, the login actions and the keyboard-login state;
        /// the client provides the UI control and the login permission flags.
        /// </summary>
        UserLogin m_owner = null;
        IBiometricClient m_client = null;

        private AuthentecP5200 m_AuthentecP5200 = null;
        private ATDotNet m_Authentec = null;

        /// <summary>
        /// Held in fields for the object's lifetime, so the native library's callback pointers keep
        /// pointing at live delegates.
        /// </summary>
        private ATDotNet.ATCallbackProc m_asyncP4000CallBackProc;
        private ATDotNet.ATCallbackProc m_verifyP4000CallBackProc;
        private ATDotNet.ATCallbackProc m_acquireImageP4000CallBackProc;

        private AuthentecP5200.CallbackProc m_asyncP5200CallBackProc = null;
        private Thread m_threadAsyncFingerRead = null;
        /// <summary>
        /// The exit event is manual-reset, so once set it stays visible to every poll in the loop.
        /// The continue event is auto-reset, so one Set releases one parked wait.
        /// </summary>
        private ManualResetEvent m_whAsyncFingerReadExitEvent = null;
        private AutoResetEvent m_whContinueAsyncReadEvent = null;

        /// <summary>
        /// Managed copies of the two operations; the native calls receive the unmanaged copies at
        /// m_pDetectOperation and m_pVerifyOperation.
        /// </summary>
        private AuthentecP5200.ABS_OPERATION m_detectOp;
        private IntPtr m_pDetectOperation;
        private AuthentecP5200.ABS_OPERATION m_verifyOp;
        private IntPtr m_pVerifyOperation;

        /// <summary>
        /// Set on P4000 touch and cleared on lift, so the capture-result handler knows whether the
        /// finger is already gone and the form can close.
        /// </summary>
        private bool m_fingerPresent = false;
        /// <summary>
        /// Accessed only under m_lockFingerPrint, and created or disposed only on the UI thread.
        /// </summary>
        private FormBiometricLogin m_formFingerPrint = null;

        private bool m_isDisposed = false;

        #endregion Private Members

        #region trace

        private static void TraceLine(String fmt, params object[] args)
        {
            TraceLine(TracingFlags.BiometricTraceFlags, fmt, args);
        }
        private static void TraceLine_Forced(String fmt, params object[] args)
        {
            TraceLine(TracingFlags.ForcedTracing, fmt, args);
        }
        /// <summary>
        /// Writes to the "UserLogin" trace channel only when the given flags are enabled, or
        /// unconditionally for ForcedTracing.
        /// </summary>
        private static void TraceLine(TracingFlags flags, String fmt, params object[] args)
        {
            if (Tracing.FlagsSet(flags) || flags == TracingFlags.ForcedTracing)
            {
                Misc.Intellispec.DebugOut.TraceLine("UserLogin", fmt, args);
            }
        }

        #endregion

    }
};
