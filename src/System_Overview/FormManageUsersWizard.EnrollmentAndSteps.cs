/*
 * Enrolls a fingerprint for the selected user on one of two reader types and runs the wizard's
 * name, password, permissions and finish steps. The P4000 reader reports progress to
 * EnrollCallbackP4000, and the P5200 reader is driven by a worker thread that blocks in Enroll.
 * Both paths store the template in m_userData under its lock and hand every label, picture and
 * button change to the UI thread through BeginInvoke. Text-change handlers check the user name and
 * password and turn Next on or off for their step. On closing, the worker is cancelled and
 * biometric enrollment is ended.
 */
using Misc;

namespace System_Overview
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using Misc.Exceptions;
    using Misc.Intellispec;
    using Misc.Text;
    using Misc.Threads;
    using PopupDialogLib;
    using Selmerix.Localization;
    using MiscLib;
    using PermissionsLib;
    using UserManagementLib;

    public partial class FormManageUsersWizard : ResizableWizardBase
    {
        /// <summary>
        /// Disables Next, marks enrolling so Start is disabled, shows the place-finger prompt, and
        /// then starts enrollment on whichever reader is detected. For the P4000 the reader's later
        /// messages arrive in EnrollCallbackP4000; for the P5200 a new worker thread runs the
        /// blocking Enroll call.
        /// </summary>
        private void Event_btnStart_Click(object sender, System.EventArgs e)
        {
            EnableNext(false);

            SetEnrolling(true);
            ShowPlaceFinger();

            if (IsP4000FingerReader())
            {
                // create a method callback to receive fingerprint images
                if (m_enrollCallbackP4000 == null)
                {
                    // Created only once and kept in a field, so the same delegate instance stays
                    // reachable for as long as the form while the reader keeps calling it after
                    // BeginEnroll returns.
                    m_enrollCallbackP4000 = new ATDotNet.ATCallbackProc(EnrollCallbackP4000);
                }

                // BeginEnroll fills this through ref; the callback's data-ready case later
                // allocates the template buffer with this many bytes and checks the returned size
                // against it.
                int maxTemplateSize = 0;
                var rc = _AuthentecP4000.BeginEnroll(m_enrollCallbackP4000,
                    (IntPtr)1, string.Empty, 0, 0, ref maxTemplateSize);
                m_maxTemplateSize = maxTemplateSize;

                // A nonzero code means enrollment never started: the transaction is aborted and
                // enrolling is cleared so Start works again, while Next stays disabled.
                if (rc != 0)
                {
                    TraceLine("Authentec BeginEnroll failed with code: " + ATDotNet.ConvertATResultCode(rc));
                    PMessageBox.Show(Msg.S(Str.Begin_Enrollment_Failed_.BiometricDatabase));
                    _AuthentecP4000.AbortTransaction();
                    SetEnrolling(false);
                    return;
                }
            }
            else if (IsP5200FingerReader())
            {
                // cleanup from a previous thread if necessary
                if (m_threadEnrollFingerPrint != null && !m_threadEnrollFingerPrint.Join(1000))
                {
                    // Join waits up to one second for an earlier worker to finish on its own; only
                    // a worker still running after that is cancelled and shut down before the
                    // field is replaced.
                    ShutDownEnrollFingerPrintThread();
                }

                //create a thread to read the finger
                m_whExitEnrollFingerPrint.Reset();
                // The exit handle was reset just above so that the new worker does not read an
                // earlier shutdown signal as its own; the worker checks it only after Enroll
                // returns.
                m_threadEnrollFingerPrint = new Thread(EnrollFingerReadThread)
                {
                    Name = "EnrollFingerReadThread"
                };
                m_threadEnrollFingerPrint.Start();
            }
        }
        /// <summary>
        /// Runs on its own thread: blocks in Enroll, then acts on the result code unless the exit
        /// handle is already set. UI changes are posted with BeginInvoke because this is not the UI
        /// thread, and enrolling is cleared after every result that does not throw.
        /// </summary>
        private void EnrollFingerReadThread()
        {
            TraceLine("EnrollFingerReadThread started");

            try
            {
                IntPtr pRefTemplateData;
                var atRc = _AuthentecP5200.Enroll(m_pEnrollOperation, out pRefTemplateData, 0);

                // WaitOne(0) checks the handle without blocking; when shutdown has already been
                // signalled the result is ignored, so the user's data and the labels are left
                // untouched.
                if (!m_whExitEnrollFingerPrint.WaitOne(0))
                {
                    switch (atRc)
                    {
                        case -5002:
                        case -5001:
                            TraceLine("FingerReadThread: AuthentecP5200.GENERAL_ or INTERNAL_ ERROR");
                            BeginInvoke(new Action(ShowFailure));
                            break;
                        case 0:
                            TraceLine("FingerReadThread: AuthentecP5200.ABS_STATUS_OK");
                            // The first 32-bit integer at the returned pointer is read as the
                            // template length and passed, together with the pointer, to
                            // AssignTemplate.
                            int iTemplateLength = Marshal.ReadInt32(pRefTemplateData);
                            // The same lock guards template assignment in the P4000 callback, so
                            // the two paths never assign at the same time.
                            lock (m_userData._LockObject)
                            {
                                m_userData.AssignTemplate(pRefTemplateData, iTemplateLength);
                            }
                            // The buffer came from the reader library, so it is released with that
                            // library's Free rather than with Marshal.
                            _AuthentecP5200.Free(pRefTemplateData);
                            pRefTemplateData = IntPtr.Zero;

                            BeginInvoke(new Action(ShowComplete));
                            break;
                        // A cancelled enrollment is only traced; the prompt stays as it was, and
                        // enrolling is cleared below.
                        case -5012:
                            TraceLine("FingerReadThread: AuthentecP5200.ABS_STATUS_CANCELED");
                            break;
                        // Unlisted codes are traced together with the library's last-error text
                        // and change neither the prompt nor Next.
                        default:
                            var msgTxt = _AuthentecP5200.ShowLastError();
                            TraceLine("FingerReadThread: Undefined result {0}; last error = {1}", atRc, msgTxt);
                            break;
                    }
                }
                // Posted after every handled result, which re-enables Start; Next is left as
                // ShowComplete or ShowFailure set it.
                BeginInvoke(new Action<bool>(SetEnrolling), new object[] { false });
            }
            catch (Exception ex)
            {
                // Handle decides whether to rethrow; when it returns true the exception leaves
                // this worker thread.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            TraceLine("FingerReadThread exits");
        }
        /// <summary>
        /// Shows the place-finger prompt and hides the lift prompt and done label; it is called
        /// directly from Start and posted from both reader callbacks.
        /// </summary>
        private void ShowPlaceFinger()
        {
            //labels
            lblEnrollmentDone.Visible = false;
            lblLiftFinger.Visible = false;
            lblPlaceFinger.Visible = true;
            //pictures
            picLiftFinger.Visible = false;
            picPlaceFinger.Visible = true;
        }
        /// <summary>
        /// The reverse of ShowPlaceFinger: only the lift label and picture are visible; it is
        /// posted when either reader asks for the finger to be lifted.
        /// </summary>
        private void ShowLiftFinger()
        {
            //labels
            lblEnrollmentDone.Visible = false;
            lblLiftFinger.Visible = true;
            lblPlaceFinger.Visible = false;
            //pictures
            picLiftFinger.Visible = true;
            picPlaceFinger.Visible = false;
        }
        /// <summary>
        /// Hides both prompts and shows the finished text; it is the only method here that turns
        /// Next on for the enrollment step, and it is posted only after a template has been
        /// assigned.
        /// </summary>
        private void ShowComplete()
        {
            //labels
            lblLiftFinger.Visible = false;
            lblPlaceFinger.Visible = false;
            //pictures
            picLiftFinger.Visible = false;
            picPlaceFinger.Visible = false;
            //signal completion
            lblEnrollmentDone.Text = GetText("@Finished");
            lblEnrollmentDone.Visible = true;

            EnableNext(true);
        }
        /// <summary>
        /// Entering enrollment disables Next, but leaving it does not re-enable Next; that is left
        /// to ShowComplete, so a failed or cancelled run keeps Next off.
        /// </summary>
        private void SetEnrolling(bool enrolling)
        {
            m_enrolling = enrolling;
            btnStartEnroll.Enabled = !enrolling;
            if (enrolling) EnableNext(false);
        }
        /// <summary>
        /// Same layout as ShowComplete but with the failed text, and Next is kept disabled.
        /// </summary>
        private void ShowFailure()
        {
            //labels
            lblLiftFinger.Visible = false;
            lblPlaceFinger.Visible = false;

            //pictures
            picLiftFinger.Visible = false;
            picPlaceFinger.Visible = false;

            //signal completion
            lblEnrollmentDone.Text = GetText("@Failed");
            lblEnrollmentDone.Visible = true;

            EnableNext(false);
        }

        /// <summary>
        /// P4000 frames arrive untinted and are passed through ProcessImage; P5200 frames are
        /// already tinted in their callback and are shown as they are.
        /// </summary>
        private void DisplayImage(Bitmap pixelMap, bool processImage)
        {
            picFingerImage.Image = processImage ? ProcessImage(pixelMap) : pixelMap;
        }

        /// <summary>
        /// Called by the P4000 library with a message pointer: copies the message into a managed
        /// struct, branches on its type, and releases the message at the end. Every UI change is
        /// posted with BeginInvoke.
        /// </summary>
        private void EnrollCallbackP4000(IntPtr callerDWord, IntPtr apiMessagePtr)
        {
            bool debug = false;
            try
            {
                if (debug)
                    System.Diagnostics.Trace.AutoFlush = true;

                // PtrToStructure copies the native message into a managed struct; its pMessageData
                // pointer is then passed on to the image calls.
                var apiMessage = (ATDotNet.tsAT_API_MSG) Marshal.PtrToStructure(apiMessagePtr, typeof(ATDotNet.tsAT_API_MSG));

                switch (apiMessage.uiMessageType)
                {
                    // Message types 2 and 4 both show the place-finger prompt, and type 11 shows
                    // the lift prompt.
                    case 2:
                    case 4:
                        BeginInvoke(new Action(ShowPlaceFinger));
                        break;
                    case 11:
                        BeginInvoke(new Action(ShowLiftFinger));
                        break;
                    case 0:
                        {
                            short usImageXSize = 0, usImageYSize = 0;

                            if (debug)
                                TraceLine("RECONSTRUCT");
                            // bRelease is false because the message data is still needed by
                            // GetImageXYSizes and CopyImagePixels just below.
                            ReconstructImage(ref apiMessage.pMessageData, false);

                            if (debug)
                                TraceLine("GET_XY");
                            // The Y size reference comes before the X size in this call; the
                            // bitmap below takes X as its width and Y as its height.
                            _AuthentecP4000.GetImageXYSizes(apiMessage.pMessageData, ref usImageYSize,
                                                                       ref usImageXSize);
                            var pixelMap = new Bitmap(usImageXSize, usImageYSize, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                            if (debug)
                                TraceLine("COPY PIX");
                            _AuthentecP4000.CopyImagePixels(ref pixelMap, apiMessage.pMessageData);

                            // Posted with processImage true, so the frame gets the same tint as
                            // P5200 images before it is shown.
                            BeginInvoke(new Action<Bitmap, bool>(DisplayImage), pixelMap, true);

                            if (debug)
                                TraceLine("END DISPLAY");

                            break;

                        }
                    case 6:
                        {
                            if (debug)
                                TraceLine("DATA READY");
                            // Builds the results struct that EndEnroll fills: an image buffer of
                            // GetImageBufferSize bytes and a template buffer of m_maxTemplateSize
                            // bytes, both in unmanaged memory.
                            var enrollResults = new ATDotNet.tsAT_ENROLL_RESULTS();

                            // The struct's own marshalled size is written into it before the call.
                            enrollResults.uiStructureSize = (uint)Marshal.SizeOf(enrollResults);

                            int buffSize = _AuthentecP4000.GetImageBufferSize();
                            enrollResults.pImageItem = Marshal.AllocHGlobal(buffSize);

                            enrollResults.uiReferenceTemplateSize = 0;
                            enrollResults.pReferenceTemplate = Marshal.AllocHGlobal(m_maxTemplateSize);

                            var rc = _AuthentecP4000.EndEnroll(ref enrollResults);

                            var message = ATDotNet.ConvertATResultCode(rc);
                            if (message != ATDotNet.AT.ATCommonResult_Success)
                            {
                                TraceLine("AT ENROLL RESULT: " + message);
                            }

                            // With bRelease true, ReconstructImage frees the image buffer
                            // allocated above and zeroes pImageItem.
                            if (message != ATDotNet.AT.ATCommonResult_Cancel)
                                ReconstructImage(ref enrollResults.pImageItem, true);

                            if (rc == 0)
                            {
                                // Guards the template copy: with 1024 bytes allocated and 1100
                                // reported, this throws before AssignTemplate is handed a size
                                // larger than its buffer, and the outer catch handles it.
                                if (enrollResults.uiReferenceTemplateSize > m_maxTemplateSize)
                                    throw new PostConditionFailed(
                                        "Returned template size ({0}) > allocated size ({1})",
                                        enrollResults.uiReferenceTemplateSize, m_maxTemplateSize);

                                lock (m_userData._LockObject)
                                {
                                    m_userData.AssignTemplate(enrollResults.pReferenceTemplate,
                                        (int)enrollResults.uiReferenceTemplateSize);
                                }
                                // Posted only after the template has been assigned under the lock.
                                BeginInvoke(new Action(ShowComplete));

                                if (debug)
                                    TraceLine("END DATA READY1");
                            }
                            else
                            {
                                BeginInvoke(new Action(ShowFailure));

                                if (debug)
                                    TraceLine("END DATA READY2");
                            }

                            // free memory
                            Marshal.FreeHGlobal(enrollResults.pReferenceTemplate);
                            // The template buffer is freed after both success and failure.
                            enrollResults.pReferenceTemplate = IntPtr.Zero;

                            // Clears enrolling for both outcomes so Start can be pressed again.
                            BeginInvoke(new Action<bool>(SetEnrolling), new object[] { false });
                        }
                        break;

                    case 12:
                        // Message type 12 aborts the transaction, then posts the clearing of
                        // enrolling and the failure display, in that order.
                        _AuthentecP4000.AbortTransaction();

                        BeginInvoke(new Action<bool>(SetEnrolling), new object[] { false });

                        BeginInvoke(new Action(ShowFailure));
                        break;

                    // handle these lower frequency messages as strings:
                    case 10:
                    case 16:
                    case 17:
                    case 18:
                    case 20:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                        if (debug)
                            TraceLine(ATDotNet.ConvertAT_APICode(apiMessage.uiMessageType).ToString());
                        break;
                }

                // Every message is handed back to the library once its case has finished,
                // including types that no case handles.
                _AuthentecP4000.ReleaseMessage(apiMessagePtr);
            }
            catch (Exception ex)
            {
                // Same policy as the worker thread: the handler decides whether the exception
                // propagates into the library's call.
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }

            if (debug)
                TraceLine("EnrollCallbackP4000 EXIT");
        }

        /// <summary>
        /// Callback for the P5200 operation: msg is a message code and data points to a structure
        /// that depends on that code. Apart from tracing, only the progress, success, touch and
        /// lift codes act.
        /// </summary>
        public unsafe void EnrollCallbackP5200(AuthentecP5200.ABS_OPERATION p_operation, uint msg, IntPtr data)
        {
            try
            {
                switch (msg)
                {
                    case 0x15000000:
                        {
                            AuthentecP5200.ABS_PROCESS_PROGRESS_DATA pd;

                            pd = (AuthentecP5200.ABS_PROCESS_PROGRESS_DATA)
                                 Marshal.PtrToStructure(data, typeof(AuthentecP5200.ABS_PROCESS_PROGRESS_DATA));
                            TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) + " Process ID: " +
                                            pd.ProcessID + "  Progress Percentage: " + pd.Percentage);

                            // While the reported progress is below 100, pending window messages
                            // are processed so the form keeps responding between progress reports.
                            if (pd.Percentage < 100)
                            {
                                Application.DoEvents();
                            }
                        }
                        break;

                    case 0x16000000:
                        {
                            AuthentecP5200.ABS_PROCESS_SUCCESS_DATA sd;

                            sd = (AuthentecP5200.ABS_PROCESS_SUCCESS_DATA)
                                 Marshal.PtrToStructure(data, typeof(AuthentecP5200.ABS_PROCESS_SUCCESS_DATA));

                            // The image header is read on its own first, and the full ABS_IMAGE is
                            // read only when the size is exactly 360 by 256, because the loop
                            // below indexes ImageData for exactly 360*256 pixels.
                            if (sd.SampleImage != IntPtr.Zero)
                            {
                                var imgHdr =
                                    (AuthentecP5200.ABS_IMAGE_HEADER)
                                    Marshal.PtrToStructure(sd.SampleImage,
                                        typeof(AuthentecP5200.ABS_IMAGE_HEADER));
                                if (imgHdr.Height == 360 && imgHdr.Width == 256) //image is 360x256 pixels with 300 dpi
                                {
                                    var img = (AuthentecP5200.ABS_IMAGE)
                                              Marshal.PtrToStructure(sd.SampleImage,
                                                                     typeof(AuthentecP5200.ABS_IMAGE));
                                    var pixelMap = new Bitmap((short)img.Width, (short)img.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                                    var bits = pixelMap.LockBits(new System.Drawing.Rectangle(0, 0, pixelMap.Width, pixelMap.Height),
                                        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                                    int k;
                                    uint i;
                                    uint pixelRed = 0, pixelGreen = 0, pixelBlue = 0;
                                    uint rgbPixel;
                                    // Each source byte becomes one 32-bit ARGB pixel written at
                                    // k*4 from Scan0; the rows are contiguous because a 32bpp
                                    // bitmap 256 pixels wide has a stride of 1024 bytes.
                                    for (k = 0; k < (360*256); ++k)
                                    {
                                        // convert to grey scale
                                        i = img.ImageData[k];

                                        // Tints the grey value: 200 halves to 100, giving R 100, G
                                        // 120, B 155; 255 gives 127, 147, 182, so no channel goes
                                        // past one byte.
                                        pixelRed = ((i/2) << 16);
                                        pixelGreen = (((i/2) + 20) << 8);
                                        pixelBlue = ((i/2) + 55);
                                        rgbPixel = 0xFF000000 | pixelRed | pixelGreen | pixelBlue;

                                        Marshal.WriteInt32(bits.Scan0, k*4, (int)rgbPixel);
                                    }

                                    pixelMap.UnlockBits(bits);

                                    // processImage is false because the tint has already been
                                    // applied here, and it matches what ProcessImage does for
                                    // P4000 frames.
                                    BeginInvoke(new Action<Bitmap, bool>(DisplayImage), new object[]{pixelMap, false});

                                    TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                                    " Process ID: " + sd.ProcessID + img.Dump());
                                }
                                else
                                {
                                    TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                                    " Process ID: " + sd.ProcessID + " Error reported width or height error");
                                }
                            }

                            if (sd.Template != IntPtr.Zero)
                            {
                                TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                                " Process ID: " + sd.ProcessID);
                            }
                            else
                            {

                                TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) +
                                                " Process ID: " + sd.ProcessID);
                            }
                        }
                        break;

                    case 0x11000000:
                    case 0x12000000:
                        {
                            AuthentecP5200.ABS_PROCESS_DATA pd;

                            // The data is read as ABS_PROCESS_DATA only to trace its process ID.
                            pd = (AuthentecP5200.ABS_PROCESS_DATA)
                                 Marshal.PtrToStructure(data, typeof(AuthentecP5200.ABS_PROCESS_DATA));
                            TraceLine("EnrollCallbackP5200: " + AuthentecP5200.DecodeMsg(msg) + " Process ID: " +
                                            pd.ProcessID);
                        }
                        break;

                    case 0x13000000:
                        TraceLine("   operation has been suspended");
                        break;

                    case 0x14000000:
                        TraceLine("   operation has been resumed");
                        break;

                    case 0x17000000:
                        TraceLine("   failure");
                        break;

                    case 0x21000000:
                        TraceLine("   swipe the finger");
                        break;

                    case 0x22000000:
                        TraceLine("   touch the sensor");
                        // Of the prompt codes, only touch and lift change the UI; swipe, keep,
                        // clean and the status codes are traced only.
                        BeginInvoke(new Action(ShowPlaceFinger));
                        break;

                    case 0x23000000:
                        TraceLine("   keep finger on the sensor");
                        break;

                    case 0x24000000:
                        TraceLine("   lift your finger away from the sensor");
                        BeginInvoke(new Action(ShowLiftFinger));
                        break;

                    case 0x25000000:
                        TraceLine("   clean the sensor");
                        break;

                    // These three codes are ignored, and any code not listed falls through the
                    // switch without action.
                    case 0:
                    case 0x51000000:
                    case 0x52000000:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }

        /// <summary>
        /// Asks the library for the largest full-image buffer, allocates it, and lets
        /// CreateFullImage fill in the grey pixels and sizes. When they are not zero, it builds a
        /// 192-wide by 425-high bitmap with a white background, cropping or centring the full image
        /// into it. pixelData is always freed at the end.
        /// </summary>
        private void ReconstructImage(ref IntPtr pImageItem, bool bRelease)
        {
            int iMaxImageBufferSize = 0;

            short usFullImageYSize = 0;
            short usFullImageXSize = 0;

            _AuthentecP4000.GetMaxFullImageSize(pImageItem, ref iMaxImageBufferSize);

            IntPtr pixelData = Marshal.AllocHGlobal(iMaxImageBufferSize);

            _AuthentecP4000.CreateFullImage(pImageItem, ref usFullImageXSize, ref usFullImageYSize, pixelData);

            if (bRelease)
            {
                // Only the data-ready case passes true, for the image buffer it allocated with
                // AllocHGlobal; per-frame message data is not freed here.
                Marshal.FreeHGlobal(pImageItem);
                pImageItem = IntPtr.Zero;
            }

            // An image with a zero width or height skips the bitmap and goes straight to freeing
            // pixelData.
            if (usFullImageYSize > 0 && usFullImageXSize > 0)
            {
                // createImageYSize (192) is used as the bitmap width and createImageXSize (425) as
                // its height, and the full image's X size is compared against the width.
                int createImageYSize = 192;
                int createImageXSize = 425;

                // For a full image 200 wide by 500 high, this copies 424 rows of 192 pixels.
                int copyImageYSize = Math.Min(createImageXSize, usFullImageYSize) - 1;
                int copyImageXSize = Math.Min(createImageYSize, usFullImageXSize);

                int totalPixels = createImageYSize * createImageXSize;

                // Values added to each index at the end of a row: the source skips surplus columns
                // when the full image is wider than 192, and the destination skips padding when it
                // is narrower. A width of 200 gives 8 and 0; a width of 150 gives 0 and 42.
                int aynXCopyImageSizeDiff = (usFullImageXSize < createImageYSize) ? 0 : usFullImageXSize - createImageYSize;
                int aynXCreateImageSizeDiff = (usFullImageXSize > createImageYSize) ? 0 : createImageYSize - usFullImageXSize;

                int iFullImageBufferIdx = 0;  //used to index into the full image byte array
                // A taller source starts three quarters of the way down its surplus rows, and a
                // wider one a third of the way across its surplus columns: for 200 by 500,
                // (75*3/4)*200 = 11200, plus 8/3 = 2, so the copy starts at 11202.
                if (usFullImageYSize > createImageXSize)
                {
                    iFullImageBufferIdx = (usFullImageYSize - createImageXSize) * 3 / 4 * usFullImageXSize;
                }
                if (usFullImageXSize > createImageYSize)
                {
                    iFullImageBufferIdx += (usFullImageXSize - createImageYSize) / 3;
                }


                int iCreateImageBufferIdx = 0;  //used to index into the locked createBitmap
                // A smaller source is centred: a height of 400 gives 25/2 = 12 rows times 192 =
                // 2304, and a width of 150 adds 42/2 = 21, so the copy starts at 2325.
                if (usFullImageYSize < createImageXSize)
                {
                    iCreateImageBufferIdx = (createImageXSize - usFullImageYSize) / 2 * createImageYSize;
                }
                if (usFullImageXSize < createImageYSize)
                {
                    iCreateImageBufferIdx += (createImageYSize - usFullImageXSize) / 2;
                }

                var pixelMap = new Bitmap(createImageYSize, createImageXSize, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                var bits = pixelMap.LockBits(new System.Drawing.Rectangle(0, 0, createImageYSize, createImageXSize),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                // All 192*425 = 81600 pixels are set to white first, so any area the copy does not
                // reach stays white.
                for (var i = 0; i < totalPixels; i++)
                {
                    var white = 0xFFFFFFFF;
                    Marshal.WriteInt32(bits.Scan0, i * 4, (int)white);
                }

                for (var y = 0; y < copyImageYSize; y++)
                {
                    for (var x = 0; x < copyImageXSize; x++)
                    {
                        // Each source byte is repeated into red, green and blue with full alpha,
                        // which gives a grey pixel.
                        var pixelColor = (uint)Marshal.ReadByte(pixelData, iFullImageBufferIdx);
                        var pixelRed = pixelColor << 16;
                        var pixelGreen = pixelColor << 8;
                        var pixelBlue = pixelColor;

                        pixelColor = 0xFF000000 | pixelRed | pixelGreen | pixelBlue;
                        Marshal.WriteInt32(bits.Scan0, iCreateImageBufferIdx * 4, (int)pixelColor);
                        iFullImageBufferIdx++;
                        iCreateImageBufferIdx++;
                    }
                    iFullImageBufferIdx += aynXCopyImageSizeDiff;
                    iCreateImageBufferIdx += aynXCreateImageSizeDiff;
                }

                pixelMap.UnlockBits(bits);
            }

            Marshal.FreeHGlobal(pixelData);
        }
        /// <summary>
        /// Tints the given bitmap in place and returns the same instance: each channel is halved,
        /// then 20 is added to green and 55 to blue. White becomes R 127, G 147, B 182, which
        /// matches the P5200 loop. The locked bits are treated as one unbroken run of Width*Height
        /// 32-bit pixels.
        /// </summary>
        private Bitmap ProcessImage(Bitmap pixelMap)
        {
            var bits = pixelMap.LockBits(new System.Drawing.Rectangle(0, 0, pixelMap.Width, pixelMap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            for (var i = 0; i < pixelMap.Width * pixelMap.Height; i++)
            {
                var pixelColor = unchecked((uint)Marshal.ReadInt32(bits.Scan0, i * 4));
                var pixelRed = ((pixelColor & 0xFF0000) >> 16) / 2 << 16;
                var pixelGreen = ((pixelColor & 0xFF00) >> 8) / 2 + 20 << 8;
                var pixelBlue = (pixelColor & 0xFF) / 2 + 55;

                pixelColor = 0xFF000000 | pixelRed | pixelGreen | pixelBlue;

                Marshal.WriteInt32(bits.Scan0, i * 4, (int)pixelColor);
            }

            pixelMap.UnlockBits(bits);

            return pixelMap;
        }

        #region permissions

        private void InitPermissionsStep()
        {
        }
        private void OpenPermissionsStep()
        {
            // Fills the permissions control again each time the step opens, from the current
            // permissions, the logged-in user and the selected user.
            ucUserPermissions.Create(m_currentPermissions, m_loggedInUser, _SelectedUser);
        }
        private void ClosePermissionsStep()
        {
            // Leaving the step copies the control's changes back before AllowClose is called.
            UpdateChangesFromCurrentUser();
            AllowClose(true, true);
        }


        #endregion

        #region finish

        private void InitFinishStep()
        {
        }
        private void OpenFinishStep()
        {
        }
        private void CloseFinishStep()
        {
            // The selection is read before FillUsersCombo repopulates the list and is reapplied
            // afterwards.
            var sel = m_selectedUser;
            FillUsersCombo();
            cmbUsers.SelectedItem = sel;
        }
        #endregion

        #region origin
        /// <summary>
        /// Checks the whitespace-normalized name against these rules in order: the reserved phrase,
        /// empty, exact duplicate, then case-only duplicate. Only the first failing rule gives the
        /// message. The selected user's own entry is skipped, so keeping its current name passes.
        /// The result is stored in validName.
        /// </summary>
        private void ValidateTextBoxUserName()
        {
            validName = false;
            string tbxMsg = null;
            string normalized = Misc.Text.Strings.NormalizeWS(txtUserName.Text);
            // A case-insensitive substring test, so the reserved phrase is rejected anywhere
            // inside a longer name.
            if (normalized.ToLowerInvariant().Contains("selmerix tech"))
            {
                tbxMsg = GetText("@This name is reserved.");
            }
            if (tbxMsg == null && normalized == "")
            {
                tbxMsg = GetText("@The name must not be empty.");
            }
            foreach (User itUser in m_currentUsers)
            {
                if (_SelectedUser.ID != itUser.ID)
                {
                    // The exact match is tested before the case-insensitive one so that the more
                    // specific message wins; "Admin" against "admin" reaches only the second test.
                    if (tbxMsg == null && normalized == itUser.Name)
                    {
                        tbxMsg = GetText("@This name is already in use.");
                    }
                    if (tbxMsg == null && string.Compare(normalized, itUser.Name, true) == 0)
                    {
                        tbxMsg = GetText("@This name only differs in case from another name in use ({0}).", (Selmerix.Localization.Name)itUser.Name);
                    }
                }
                // Stops at the first message, because later users could not change it.
                if (tbxMsg != null)
                {
                    break;
                }
            }

            if (tbxMsg != null)
            {
                lblError_UserName.Text = tbxMsg;
                lblError_UserName.Visible = true;
            }
            else
            {
                validName = true;
                lblError_UserName.Visible = false;
            }

            // Next is changed only while step 1 is showing, so edits here never change another
            // step's button.
            if (CurrentStep == 1)
            {
                EnableNext(tbxMsg == null);
            }
        }
        private void Event_txtUserName_TextChanged(object sender, EventArgs e)
        {
            ValidateTextBoxUserName();
        }

        private void Event_kbdUserName_EnterPressed(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Enter advances only when the navigation bar's Next is enabled, so it cannot get
                // past the name check.
                if (_pTransNavigationBar._EnableNext)
                {
                    OnNext();
                }
            }
            catch (Exception ex)
            {
                if (DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        #endregion

        #region password

        /// <summary>
        /// An empty password disables Next and hides the error without showing a message. Otherwise
        /// it rejects text that is all spaces or whose trimmed length is below 4. On step 2 it also
        /// requires the confirmation to match. The return value reports only the password rules,
        /// not the match.
        /// </summary>
        private bool ValidateTextBoxPassword()
        {
            string tbxMsg = null;
            string fullPass = txtPassword.Text;
            if (tbxMsg == null && fullPass == "")
            {
                EnableNext(false);
                lblError_Password.Visible = false;
                return false;
            }
            string trimmed = fullPass.Trim();
            if (tbxMsg == null && trimmed == "")
            {
                tbxMsg = GetText("@The password must not consist of all spaces.");
            }
            // The length is taken after Trim, so "  abc  " becomes "abc" with length 3 and is
            // rejected.
            if (tbxMsg == null && trimmed.Length < 4)
            {
                tbxMsg = GetText("@The password must contain at least 4 non-space characters.");
            }

            if (tbxMsg != null)
            {
                lblError_Password.Text = tbxMsg;
                lblError_Password.Visible = true;
            }
            else
            {
                lblError_Password.Visible = false;
            }

            if (CurrentStep == 2)
            {
                bool matches = txtConfirmPassword.Text == fullPass;
                // A rule message always disables Next; otherwise Next follows whether the
                // confirmation matches.
                EnableNext((tbxMsg != null) ? false : matches);
            }
            return tbxMsg == null;
        }

        #endregion
        
        private void Event_txtPassword_TextChanged(object sender, EventArgs e)
        {
            ValidateTextBoxPassword();
        }
        private void Event_txtConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            // Runs only on step 2. A mismatch sets m_passwordConfirmationNeeded and disables Next,
            // and a match re-runs the password rules, whose result then decides Next.
            if (CurrentStep == 2)
            {
                if (txtConfirmPassword.Text != txtPassword.Text)
                {
                    m_passwordConfirmationNeeded = true;
                    EnableNext(false);
                }
                else
                {
                    bool textOK = ValidateTextBoxPassword();
                    EnableNext(textOK);
                }
            }
        }

        #region wizardful
        /// <summary>
        /// The P5200 operation is cancelled before ThreadHelper waits on the worker with the exit
        /// handle and the 5000 values, and the field is cleared afterwards so that Start sees no
        /// earlier thread.
        /// </summary>
        private void ShutDownEnrollFingerPrintThread()
        {
            _AuthentecP5200.CancelOperation(2);
            ThreadHelper.ShutDownThread(m_threadEnrollFingerPrint, m_whExitEnrollFingerPrint, 5000, 5000, true);
            m_threadEnrollFingerPrint = null;
        }

        /// <summary>
        /// Stops the enrollment worker first, ends biometric user enrollment only when a biometric
        /// reader is present, and then lets the base class finish closing.
        /// </summary>
        protected override void OnFormClosing2(FormClosingEventArgs e)
        {
            ShutDownEnrollFingerPrintThread();
            if (m_userLogin.HasBiometricReader)
            {
                m_userLogin.Biometric.EndEnrollUsers();
            }
            base.OnFormClosing2(e);
        }

        #endregion
    }
}
