using CustomTrackbar;
using GUIElementsLib;
using Misc;
using Misc.Attributes;
using static Misc.Diagnostics.Profiler;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace InspectionEditorLib
{
   /// <summary>
   /// This form can take any int, double, float.  Intended for use with Intellispec's Titanium Trackbars, but will work
   /// for other trackbars too.  The minimum and maximum values come from the property's validator or from the attached
   /// trackbar-support object.  When you click OK, an event is fired.  There is no need to pass a list of property enumerators or 
   /// to specify the property to be updated by the trackbar.  Instead, the form uses the multi-view binder to access its master
   /// xpg in order to get the current property enumerators.
   /// </summary>
   public class FormFloatingTrackbar : NumericEntryFormBase
   {
      /// ------------------------------------------------------------
      public int _PropertyID
      { get { return m_propID; } }
      /// <summary>
      /// This is the value type of the edited property, used for casting values and for choosing
      /// the nudge step.
      /// </summary>
      private Type _Type
      { get { return m_trackbarInfo._Type; } }

      private readonly XPG_MultiViewBinder m_xpg_multiViewBinder;
      private readonly TrackbarInfo m_trackbarInfo;
      readonly NumericEntryGroup m_numericEntryGroup;
      private readonly Misc.Attributes.NumericEntryEditors m_allowedEditors;
      private readonly int m_propID;
      public event Action _OKClicked;
      public event Action<object, Misc.Attributes.NumericEntryEditors > _OpenNumPadClicked;
      private int m_suspendCtr_Event_PropertyChanged;
      private int m_suspendCtr_Event_SelectedPinChanged;

      //- controls
      private System.Windows.Forms.Label lblLow;
      private System.Windows.Forms.Label lblHigh;
      private ucCustomTrackbar ucCustomTrackbar;
      private GrabPanel panelGrabRight;
      private GrabPanel panelGrabLeft;
      private System.Windows.Forms.Label labelMinus;
      private System.Windows.Forms.Label labelPlus;
      private PopupDialogLib.PCommonControls.PPanel panelOK;
      private PopupDialogLib.PCommonControls.PButton panelNudgeDown;
      private PopupDialogLib.PCommonControls.PButton panelNudgeUp;

      //- text
      readonly StrDict m_text = new StrDict();
      readonly ContextMenuStrip m_cms = new ContextMenuStrip();
      readonly ToolStripMenuItem m_cmOpenNumPad = new ToolStripMenuItem();

      //- ctor
      //- ------------------------------------------------------------
      public FormFloatingTrackbar(XPG_MultiViewBinder xpg_multiViewBinder, NumericEntryGroup numericEntryGroup, NumericEntryEditors allowedEditors)
      {
         m_allowedEditors = allowedEditors;
         InitializeComponent();

         /* By not using a resource file, we force ourselves to structure the numeric-entry group to be completed independent of a resource file.  
          * Later, you can always move some text to a resource file. */
         SetText();

         CreateContextMenu();

         /* the ability to click in an empty area and have a pin travel to the pin is not a feature of this item's trackbar control because the X position of the click
         * is not sufficient to describe where the pin should be placed.  Example, a single-pin trackbar representing Gain is right at the grab handle, and the user has
         * a new pin to move but there is no room where the pin can be placed.  You have to select the existing pin. */
         this.ucCustomTrackbar._TrackBar._IgnoreClickOutsidePins = true;

         panelOK.BackColor = System.Drawing.Color.Transparent;
         panelOK.BackgroundImageLayout = ImageLayout.Stretch;
         panelOK.BackgroundImage = IntellispecResources.IconPool.getImage(IntellispecResources.PoolIcon.OkButton);

         m_xpg_multiViewBinder = xpg_multiViewBinder;
         m_trackbarInfo = xpg_multiViewBinder._TrackbarInfo;
         m_numericEntryGroup = numericEntryGroup;

         //- the property being edited by the Floating Trackbar is the xpg_multiViewBinder._SelectedPropertyID.
         m_propID = xpg_multiViewBinder._SelectedPropertyID;
         // The binder's selected property and the trackbar info's selected property must already
         // agree. The trackbar info has to handle the property-selected event before this form is
         // built, or construction throws.
         if (m_propID != xpg_multiViewBinder._TrackbarInfo._SelectedPropertyID)
         {
            throw new InvalidStateException("Trackbar info must handle property selected event first");
         }

         // The trackbar's value type is set before the limits are assigned, because the trackbar
         // casts the limit objects to its own type.
         this.ucCustomTrackbar._TrackBar.ChangeType(m_xpg_multiViewBinder._TrackbarInfo._Type);

         int numPins = m_xpg_multiViewBinder._TrackbarInfo._NumDisplayedPins;
         // One displayed pin selects single-pin mode and four selects dual-range mode. Any other
         // count uses neither mode.
         this.ucCustomTrackbar._TrackBar.UseSinglePin = numPins == 1;
         this.ucCustomTrackbar._TrackBar.UseDualRange = numPins == 4;
         
         // UpdateConstraints writes LowerLimit and UpperLimit onto the trackbar, and
         // InitializeValues copies them into the settings. Running them in the other order would
         // hand the settings the trackbar's earlier limits.
         UpdateConstraints();
         InitializeValues();

         // The resize and move handles are not stored. They work through the controls they are
         // attached to.
         Control c = lblLow;
         ResizeHandle grabLeft = new ResizeHandle(c, Color.Red, ResizeHandle.Mode.LEFT);

         Control d = lblHigh;
         ResizeHandle grabRight = new ResizeHandle(d, Color.Red, ResizeHandle.Mode.RIGHT);

         Control c2 = panelGrabLeft;
         ResizeHandle grabLeft2 = new ResizeHandle(c2, Color.Red, ResizeHandle.Mode.LEFT);

         Control d2 = panelGrabRight;
         ResizeHandle grabRight2 = new ResizeHandle(d2, Color.Red, ResizeHandle.Mode.RIGHT);

         /* let the user move the form around when they are not over tick marks */
         MoveHandle mh = new MoveHandle(this.ucCustomTrackbar._TrackBar, Color.Red, AskMoveHandleIgnoreMouseEvent, AskMoveHandleUseCursor);

         /* I made the form resizable by setting the background color of the label - better to use a group box and a sizable border style is next step */
         lblLow.BackColor = _BorderBackColor;
         lblHigh.BackColor = _BorderBackColor;

         // Handlers are registered only after the limits and values are loaded, so the initial
         // setup raises nothing into this form.
         RegisterEventHandlers();

         RefreshOpenNumPadVisible();
      }

      #region ---------------------------------------------------------------------------------------- text
      //- SetText
      //- ------------------------------------------------------------
      private void SetText()
      {
         // The dictionary is cleared first so that calling SetText again doesn't add duplicate
         // keys.
         m_text.Clear();

         labelPlus.Text = "+";
         labelMinus.Text = "-";
         m_text.Add("@Show Numeric Text Entry", Str.Show_Numeric_Text_Entry.Dflt);
         m_cmOpenNumPad.Text = GetText("@Show Numeric Text Entry");
      }

      #region gettext
      //- GetText
      //- ------------------------------------------------------------
      private string GetText(string sKeyFormat, params ArgBase[] args)
      { return m_text.GetText(sKeyFormat, args); }
      #endregion
      #endregion

      #region ---------------------------------------------------------------------------------------- event - NumericEntryGroup - ItemVisibilityChanged
      private void Event_NumericEntryGroup_ItemVisibilityChanged(NumericEntryGroup.Element obj)
      {
         // Only visibility changes of the numeric pad affect the menu.
         if (obj == NumericEntryGroup.Element.NumPad)
         {
            RefreshOpenNumPadVisible();
         }
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- refresh context menu visibility
      //- CreateContextMenu
      //- ------------------------------------------------------------
      private void CreateContextMenu()
      {
         Color c = Color.AliceBlue;
         m_cms.BackColor = c;
         m_cms.RenderMode = ToolStripRenderMode.System;
         m_cms.Size = new System.Drawing.Size(264, 196);

         m_cms.Font = ProjectFonts.SelmerixNonBoldFont12;

         m_cmOpenNumPad.Click += new System.EventHandler(Event_OpenNumPad);

         m_cms.Items.AddRange(new ToolStripItem[] { m_cmOpenNumPad });
         this.ContextMenuStrip = m_cms;
      }

      //- RefreshOpenNumPadVisible
      //- ------------------------------------------------------------
      private void RefreshOpenNumPadVisible()
      {
         bool inspectionEditorHasAuthorizedNumericEntry = m_allowedEditors.HasFlag(NumericEntryEditors.NumPad);

         // The numeric-entry menu is offered only while the numeric pad is hidden and the allowed
         // editors include NumPad.
         if (m_numericEntryGroup._NumPadVisible || !inspectionEditorHasAuthorizedNumericEntry)
         {
            // Detaching the menu only hides it. m_cms is kept so that it can be attached again
            // later.
            this.ContextMenuStrip = null;
            return;
         }

         this.ContextMenuStrip = m_cms;
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- event - OnOpenNumPad
      //- Event_OpenNumPad
      //- ------------------------------------------------------------
      private void Event_OpenNumPad(object sender, EventArgs e)
      {
         /*Show the data entry points*/
         
         if (_OpenNumPadClicked != null)
         {
            // The allowed editors are passed along so the receiver knows which entry editors it
            // may open.
            _OpenNumPadClicked(this, m_allowedEditors);
         }
      }
      #endregion

      //- RegisterEventHandlers
      //- ------------------------------------------------------------
      private void RegisterEventHandlers()
      {
         m_xpg_multiViewBinder._PropertyChanged += Event_PropertyChanged;
         m_xpg_multiViewBinder._Master.ExternalPropertyChanged += Event_ExternalPropertyChanged;

         this.ucCustomTrackbar._TrackBar.MouseUpEvent += Event_TrackBarMouseUpEvent;
         m_xpg_multiViewBinder._TrackbarInfo._SelectedPinChanged += Event_SelectedPinChanged;
         this.ucCustomTrackbar._TrackBar.SelectedPinChanged += Event_SelectedPinChanged;
         m_numericEntryGroup._ItemVisibilityChanged += Event_NumericEntryGroup_ItemVisibilityChanged;
      }

      #region ---------------------------------------------------------------------------------------- event - pin selection - coordinate with selected pin change
      //- Event_SelectedPinChanged
      //-------------------------------------------------------------------
      private void Event_SelectedPinChanged(object sender, TrackBarPin pin)
      {
         if (IsDisposed) return;

         if (m_suspendCtr_Event_SelectedPinChanged > 0)
         {
            return;
         }

         // The counter stops re-entry. Setting _SelectedPin or calling SelectPin can raise
         // SelectedPinChanged again from the other source, and without the guard the two sources
         // would bounce the selection back and forth.
         m_suspendCtr_Event_SelectedPinChanged++;

         // The selection is copied onto the trackbar only when the change came from the trackbar
         // info. When the trackbar raised the event, it already shows that pin.
         if (!object.ReferenceEquals(sender, this.ucCustomTrackbar._TrackBar))
         {
            //- pinId is the pin whose selected state may have changed
            this.ucCustomTrackbar._TrackBar._SelectedPin = pin;
         }

         // SelectPin receives the original sender, so the trackbar info can tell which side
         // started the change.
         m_trackbarInfo.SelectPin(sender, pin);

         m_suspendCtr_Event_SelectedPinChanged--;
      }

      //- AskMoveHandleIgnoreMouseEvent
      //- ------------------------------------------------------------
      private bool AskMoveHandleIgnoreMouseEvent()
      {
         // Form moves are ignored while the trackbar is handling a click on a pin, so dragging a
         // pin doesn't also drag the window.
         return this.ucCustomTrackbar._TrackBar._IsProcessingPinClick;
      }

      //- AskMoveHandleUseCursor
      //- ------------------------------------------------------------
      private Cursor AskMoveHandleUseCursor()
      {
         /* when over pins, the pins change the cursor.  when not over pins, this handler decides which cursor to show */
         if (this.ucCustomTrackbar._TrackBar._IsCursorOverAnyPin) return Cursors.Hand;
         // This cursor is used only when the cursor is not over a pin, since pins set their own
         // cursor.
         return Cursors.SizeAll;
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- UpdateValues
      private int m_suspendCtr_Event_TrackbarValueChanged;

      //- update the pins without rebuilding the pin sets or changing pin colors
      private void UpdateValues()
      {
         // The counter brackets the pin writes so that value changes caused by loading can be told
         // apart from user edits.
         m_suspendCtr_Event_TrackbarValueChanged++;

         List<TrackBarPin> seqPins = TrackbarHelper.ToSequence(m_trackbarInfo._PinsDisplayed);

         //!not too fast here - occurs once per pin
         object o; decimal dtmp;
         foreach (TrackBarPin key in seqPins)
         {

            //- pre-cast the value type to decimal
            o = m_trackbarInfo.GetValue(key);
            // Convert.ToDecimal turns a null value into 0. It throws for values that can't convert
            // or that lie outside the decimal range.
            dtmp = Convert.ToDecimal(o);

            //- set the value. 
            this.ucCustomTrackbar._TrackBar.SetValue(key, dtmp);
         }
         m_suspendCtr_Event_TrackbarValueChanged--;
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- InitializeValues
      //- InitializeValues - called once only
      //- ------------------------------------------------------------
      private void InitializeValues()
      {
         m_suspendCtr_Event_TrackbarValueChanged++;

         TrackbarSettings ts = new TrackbarSettings();

         List<TrackBarPin> seqPins = TrackbarHelper.ToSequence(m_trackbarInfo._PinsDisplayed);

         //!not too fast here - occurs once per pin on start up
         object o; decimal dtmp;
         foreach (TrackBarPin key in seqPins)
         {
            //- pre-cast the value type to decimal
            o = m_trackbarInfo.GetValue(key);
            dtmp = Convert.ToDecimal(o);
            ts.SetPinValue(key, dtmp);
         }


         TrackbarFenceColoring fenceColoring = TrackbarFenceColoring.NORMAL;
         TrackbarPinBarringInfo barringInfo = null;
         IHasTrackbarSupport item = m_trackbarInfo._AttachedObject;

         if (item != null)
         {
            //- set TrackbarSymmetry
            if (item._PinMovementSymmetry != TrackbarSymmetry.ASYMMETRIC)
            {
               // For any symmetry other than ASYMMETRIC, the center pin is placed at 0. It is
               // drawn only when CENTER is one of the displayed pins.
               ts.SetPinValue(TrackBarPin.CENTER, Convert.ToDecimal(0));
               ts._DisplayCenter = seqPins.Contains(TrackBarPin.CENTER);
               ts._UseSymmetry = item._PinMovementSymmetry == TrackbarSymmetry.SYMMETRIC;
            }

            //- coloration
            fenceColoring = item._FenceColoring;
            barringInfo = item._BarringInfo;


            //- pin contact
            /* any pin placement that the user has set to make a pin automatically contact a neighbor will stay with the trackbar control forever - for this item anyways - different items can have their
             * own settings.  I think this way is more generic and bug-free. */
            ts._PinsKeepingDistanceWhenPushedByLeftNeighbor = item._PinsKeepingDistanceWhenPushedByLeftNeighbor;
            ts._PinsKeepingDistanceWhenPushedByRightNeighbor = item._PinsKeepingDistanceWhenPushedByRightNeighbor;

            //- always use pin groups when the attached IHasTrackbarSupport object is provided
            ts._UsePinSet = true;
         }

         //- set fence colors
         ts._FenceColors = CColoredTrackBar.GetDefaultColors(seqPins.Count, fenceColoring);

         //- set limits
         ts._LowerLimit = Convert.ToDecimal(this.ucCustomTrackbar._TrackBar.LowerLimit);
         ts._UpperLimit = Convert.ToDecimal(this.ucCustomTrackbar._TrackBar.UpperLimit);

         //-! selected pin 
         ts._SelectedPin = TrackbarHelper.FirstPin(m_trackbarInfo._PinsDisplayed);

         //- type
         ts._ExternalType = m_trackbarInfo._Type;

         //- value formatting - percent, currency, decimal
         ts._Formatter = m_trackbarInfo._Formatter;

         //- barring
         ts._BarringInfo = barringInfo;

         // This may be null when no support object is attached.
         ts._TrackbarValuesProvider = item;

         // Check runs before the settings are applied, so inconsistent settings never reach the
         // trackbar.
         ts.Check();  // verify that the trackbar settings make sense

         //- for setting up the trackbar setup
         this.ucCustomTrackbar._TrackBar.ResetTrackBarSettings(ts);

         m_suspendCtr_Event_TrackbarValueChanged--;
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- UpdateConstraints
      private void UpdateConstraints()
      {
         PropertyEnumerator propEnumerator = m_xpg_multiViewBinder._Master.FindProperty(_PropertyID);
         Property property = propEnumerator.Property;

         //- min and max properties
         PropertyValidatorMinMax minMaxValidator = property.Value.Validator as PropertyValidatorMinMax;
         IHasTrackbarSupport hasTrackbarSupport = null;

         /* Supporting properties can customize themselves up here by supplying their own min and max values
          * whether they use validators or no validators */
         object min = null, max = null;
         // A min/max validator on the property takes priority. The attached object's constraint
         // methods are asked only when there is no such validator.
         if (minMaxValidator != null)
         {
            min = minMaxValidator.Min;
            max = minMaxValidator.Max;
         }
         else
         {
            object underlyingObject = Helpers.GetUnderlyingObject<IHasTrackbarSupport>(propEnumerator);
            hasTrackbarSupport = underlyingObject as IHasTrackbarSupport;
            if (hasTrackbarSupport != null)
            {
               min = hasTrackbarSupport.GetTrackbarConstraintMin();
               max = hasTrackbarSupport.GetTrackbarConstraintMax();
            }
         }

         //- if we have no constraints, so let's create basic ones
         if (min == null)
         {
            min = -9999;
            max = 9999;
         }

         //- setup constraints - actual trackbar knows what value types it wants - handles casting
         this.ucCustomTrackbar._TrackBar.LowerLimit = min;
         this.ucCustomTrackbar._TrackBar.UpperLimit = max;

         //- setup constraint strings
         var rounding = hasTrackbarSupport != null ? hasTrackbarSupport._Rounding : Misc.Math.RoundingInfo._Default;
         lblLow.Text = m_trackbarInfo._Formatter.FormatDisplayString(min, _Type, rounding);
         lblHigh.Text = m_trackbarInfo._Formatter.FormatDisplayString(max, _Type, rounding);
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- event - PropertyChanged event
      //- Event_PropertyChanged
      //- ------------------------------------------------------------
      private void Event_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Events raised while or after the form is disposed are ignored.
         if (IsDisposed) return;

         //- don't respond when we are making our own changes in response to some other event we have responded to
         if (m_suspendCtr_Event_PropertyChanged > 0)
         {
            return;
         }

         // Constraints are refreshed on any property change because the limits may depend on other
         // properties. Pin values are reloaded only when the changed property is the one being
         // edited.
         UpdateConstraints();

         // if the property changed was the one we are displaying
         if (e != null && e.PropertyEnum != null && e.PropertyEnum.Property != null && e.PropertyEnum.Property.Id == m_propID)
         {
            UpdateValues();
         }
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- event - ExternalPropertyChanged event
      //- Event_ExternalPropertyChanged
      //- ------------------------------------------------------------
      private void Event_ExternalPropertyChanged(object sender, EventArgs e)
      {
         if (IsDisposed) return;

         // External changes carry no property identity, so both the constraints and the values are
         // always reloaded.
         UpdateConstraints();
         UpdateValues();
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- event - TrackBar event
      //- Event_TrackBarMouseUpEvent
      //- ------------------------------------------------------------
      /// <summary>
      /// Once the user has clicked on the trackbar control and let go of their mouse button, all trackbar pins will have 
      /// set the property of type T to their appropriate value - the value is based on the trackbar pin value and the numeric type.
      /// </summary>
      void Event_TrackBarMouseUpEvent(object sender, MousePinEventArgs e)
      {
         
         //- ignore clicks when click is outside proper pins (ex: delete pins ignores click)
         if (e.Pin == null) return;

         CColoredTrackBar trackBar = (CColoredTrackBar)sender;
         TrackbarPins pinsChanged = trackBar.GetPinsUpdatedDuringMouseDown();
         // This is the pin the user dragged directly. Pins it pushed by contact show up only in
         // pinsChanged.
         TrackBarPin selectedPin = e.Pin.Value; //- the pin that had a manual affect on the trackbar (vs pin push contact)

         //- ignore anything other than proper pins (ex: pin delete icon ignores click)
         if (!TrackbarHelper.ContainsProperPin(pinsChanged)) return;

         /* if we have an attached object, let it control the trackbar update process.  The attached object will visit the Trackbar object,
          * which in turn will update property and caller of show dialog */
         if (m_trackbarInfo._AttachedObject != null)
         {
            IHasTrackbarSupport item = m_trackbarInfo._AttachedObject;

            //- determine which pins to affect
            TrackbarPins pinsModified = item._PinsImprintedWhenPushedByNeighbor & pinsChanged;


            /* let's fetch the adjacent pins, if the adjacent pins BOTH have special imprinting like PinsKeepingDistanceWhenPushedByLeftNeighbor */
            TrackBarPin? leftNeighbor = TrackbarHelper.LeftOf(selectedPin, m_trackbarInfo._AttachedObject._InternalPins);
            TrackBarPin? rightNeighbor = TrackbarHelper.RightOf(selectedPin, m_trackbarInfo._AttachedObject._InternalPins);

            //- determine which pins will receive the distance warp
            TrackbarPins pinsGettingWarped = TrackbarPins.Nill;
            bool warpPushLeft = false;
            bool warpPushRight = false;
            if (leftNeighbor != null)
            {
               warpPushLeft = TrackbarHelper.PinContainedInSet(leftNeighbor.Value, item._PinsKeepingDistanceWhenPushedByRightNeighbor);
               if (TrackbarHelper.PinContainedInSet(leftNeighbor.Value, pinsModified))
                  pinsGettingWarped = TrackbarHelper.Union(leftNeighbor.Value, pinsGettingWarped);
            }

            if (rightNeighbor != null)
            {
               warpPushRight = TrackbarHelper.PinContainedInSet(rightNeighbor.Value, item._PinsKeepingDistanceWhenPushedByLeftNeighbor);
               if (TrackbarHelper.PinContainedInSet(rightNeighbor.Value, pinsModified))
                  pinsGettingWarped = TrackbarHelper.Union(rightNeighbor.Value, pinsGettingWarped);
            }

            //- control the distance warping
            List<TrackBarPin> seqPinsGettingWarped = TrackbarHelper.ToSequence(pinsGettingWarped);
            // The warped neighbours are written first and the dragged pin last, at 536.
            foreach (TrackBarPin pinGettingWarped in seqPinsGettingWarped)
            {
               bool warpPush = (pinGettingWarped == leftNeighbor) ? warpPushLeft : warpPushRight;
               double min = trackBar.GetMinDuringMouseDown(pinGettingWarped).Value;
               double max = trackBar.GetMaxDuringMouseDown(pinGettingWarped).Value;
               double valStart = trackBar.GetValueAtMouseDown(pinGettingWarped).Value;

               // Example: with min 10, max 50 and a start of 40, distLeft is 30 and distRight is
               // 10. Because 30 > 10, the pin is set to the min, 10. When both distances are
               // equal, the pin goes to the max.
               double distLeft = valStart - min;
               double distRight = max - valStart;

               // With warpPush the pin keeps wherever the push left it. Without it, the pin snaps
               // to whichever bound is farther from its mouse-down value.
               if (warpPush)
               {
                  item.SetValue(pinGettingWarped, Convert.ToDecimal(trackBar.GetValue(pinGettingWarped)));
               }
               else
               {
                  //- barrier structure dictate warp push to the min
                  if (distLeft > distRight)
                  {
                     item.SetValue(pinGettingWarped, Convert.ToDecimal(min));
                  }
                  else //- barrier structure dictate warp push to the max
                  {
                     item.SetValue(pinGettingWarped, Convert.ToDecimal(max));
                  }
               }
            }
            // The dragged pin always takes its final trackbar value, whatever happened to its
            // neighbours.
            item.SetValue(selectedPin, Convert.ToDecimal(trackBar.GetValue(selectedPin)));
         }
         else //- no attached object - just process the selected pin
         {
            //- a single pin knows its type!  you can punt the double-cast nightmare to the InspectionEditorLib.PrintStep if you want - the spin has been through.

            //- get the new value in whatever the trackbar type is (could be decimal)  (responsbility of the lib, it knows the trackbar type - generics)
            object val = trackBar.GetValue(selectedPin);

            //- ex: cast form decimal type to the type of the Property<T> within the item being edited (ex: InspectionItemLib.BaseClasses.InspectionItem)
            IComparable val2 = (IComparable)Convert.ChangeType(val, m_trackbarInfo._Type);

            //- bullet point - call SetValue on the TrackbarInfo object
            m_trackbarInfo.SetValue(selectedPin, val2);
         }
         
         //- this is required - the grabby trackbar doesn't know it's master (editor) and pushes things in the logic between
         PropertyEnumerator en = m_xpg_multiViewBinder._Master.FindProperty(_PropertyID);
         // temporary code until done profiling
         // ======================================================
         ISpecProfiler.IsTiming = Environment.SeriesV.InspectionEditor.Profiling.On;
         ISpecProfiler.IsTracing = Environment.SeriesV.InspectionEditor.ProfilingTracing.On;
         ISpecProfiler.clear();

         ISpecProfiler.PrintTraceStart();
         // ======================================================
         m_xpg_multiViewBinder._Master.Notify_PropertyChanged(new PropertyChangedEventArgs(en));
         // temporary code until done profiling
         // ======================================================
         if (ISpecProfiler.IsTiming || ISpecProfiler.IsTracing)
         {
            if (ISpecProfiler.IsTiming) ISpecProfiler.exitRegion(ProfRegion.C_EVENT_PROC_NOTIFY_PROP_CHANGED); // used the presaved region enum to avoid a search
            if (ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("Floating Trackbar - NotifyPropertyChanged");
            if (ISpecProfiler.IsTiming) ISpecProfiler.show("C:\\Selmerix\\Logs\\trackbar-notify-propertychanged.txt");
            if (ISpecProfiler.IsTracing) ISpecProfiler.dump();
            ISpecProfiler.IsTiming = false;
            ISpecProfiler.IsTracing = false;
         }
         // ======================================================
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- dtor
      //- Dispose
      //- ------------------------------------------------------------
      private bool disposed = false;

      protected override void Dispose(bool disposing)
      {
         // The disposed flag makes sure handlers are unregistered only once. base.Dispose is still
         // called on every call.
         if (!disposed)
         {
            // Unregistering stops the binder, the master grid and the numeric-entry group from
            // keeping this form reachable, and from calling it, after it closes.
            if (disposing)
            {
               //- unregister event handlers
               m_xpg_multiViewBinder._PropertyChanged -= Event_PropertyChanged;
               m_xpg_multiViewBinder._Master.ExternalPropertyChanged -= Event_ExternalPropertyChanged;

               this.ucCustomTrackbar._TrackBar.MouseUpEvent -= Event_TrackBarMouseUpEvent;
               m_xpg_multiViewBinder._TrackbarInfo._SelectedPinChanged -= Event_SelectedPinChanged;
               this.ucCustomTrackbar._TrackBar.SelectedPinChanged -= Event_SelectedPinChanged;
               m_numericEntryGroup._ItemVisibilityChanged -= Event_NumericEntryGroup_ItemVisibilityChanged;
            }

            disposed = true;
         }

         base.Dispose(disposing);
      }
      #endregion

      #region ---------------------------------------------------------------------------------------- events
      //-- OK clicked
      //-- ------------------------------------------------------------
      private void panelOK_Click(object sender, EventArgs e)
      {
         // The OK click is forwarded only when something has subscribed.
         if (_OKClicked != null) _OKClicked();
      }

      //- Event_Nudge_Click
      //- ------------------------------------------------------------
      private void Event_Nudge_Click(object sender, EventArgs e)
      {
         // The direction comes only from the sender's identity. Any sender other than panelNudgeUp
         // nudges down.
         bool isUp = object.ReferenceEquals(sender, panelNudgeUp);


         /* hackish way to reuse existing code.  Get the trackbar's pin value and add the increment/decrement after verifying it won't
          * exceed the trackbar's limits.  Then set it */
         decimal multiplier = 1;
         bool isInteger = Misc.Math.NumberType.isInteger(_Type);

         if (!isUp) multiplier = -1;
         decimal increment = 1;
         // new decimal(1, 0, 0, false, 1) is 1 with scale 1, which is 0.1. Integer types step by 1
         // and all other types step by 0.1. Example: 2.35 nudged up becomes 2.45.
         if (!isInteger) { increment = new decimal(1, 0, 0, false, 1); }

         decimal dlt = multiplier * increment;

         object tmpo = this.ucCustomTrackbar._TrackBar.GetValue(this.ucCustomTrackbar._TrackBar._SelectedPin);
         decimal tmp = Convert.ToDecimal(tmpo);
         decimal newVal = tmp + dlt;

         // A nudge the trackbar refuses, or one that would pass either limit, is dropped silently.
         // Nothing is written and nothing is notified.
         if (!this.ucCustomTrackbar._TrackBar.CanSetSelectedValue(newVal)) { return; }

         decimal lowerLimit = Convert.ToDecimal(this.ucCustomTrackbar._TrackBar.LowerLimit);
         decimal upperLimit = Convert.ToDecimal(this.ucCustomTrackbar._TrackBar.UpperLimit);

         if (newVal < lowerLimit || newVal > upperLimit) return;

         // The decimal is converted to the edited property's type before writing. For an integer
         // type this only ever receives whole steps.
         object o = Convert.ChangeType(newVal, _Type);

         PropertyEnumerator en = m_xpg_multiViewBinder._Master.FindProperty(_PropertyID);

         IComparable val2 = (IComparable)o;
         // The value is written through the trackbar info rather than the trackbar. The trackbar
         // pin then follows through the PropertyChanged handling.
         m_trackbarInfo.SetValue(this.ucCustomTrackbar._TrackBar._SelectedPin, val2);

         //- update property
         m_xpg_multiViewBinder._Master.Notify_PropertyChanged(new PropertyChangedEventArgs(en));

      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFloatingTrackbar));
         this.labelMinus = new System.Windows.Forms.Label();
         this.labelPlus = new System.Windows.Forms.Label();
         this.panelOK = new PopupDialogLib.PCommonControls.PPanel();
         this.panelGrabLeft = new GrabPanel();
         this.lblLow = new System.Windows.Forms.Label();
         this.panelGrabRight = new GrabPanel();
         this.lblHigh = new System.Windows.Forms.Label();
         this.ucCustomTrackbar = new ucCustomTrackbar();
         this.panelNudgeDown = new PopupDialogLib.PCommonControls.PButton();
         this.panelNudgeUp = new PopupDialogLib.PCommonControls.PButton();
         this.panelGrabLeft.SuspendLayout();
         this.panelGrabRight.SuspendLayout();
         this.panelNudgeDown.SuspendLayout();
         this.panelNudgeUp.SuspendLayout();
         this.SuspendLayout();
         // 
         // labelMinus
         // 
         this.labelMinus.AutoSize = true;
         this.labelMinus.BackColor = System.Drawing.Color.Transparent;
         this.labelMinus.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelMinus.ForeColor = System.Drawing.Color.White;
         this.labelMinus.Location = new System.Drawing.Point(10, 5);
         this.labelMinus.Name = "labelMinus";
         this.labelMinus.Size = new System.Drawing.Size(23, 31);
         this.labelMinus.TabIndex = 17;
         this.labelMinus.Text = "`-";
         // 
         // labelPlus
         // 
         this.labelPlus.AutoSize = true;
         this.labelPlus.BackColor = System.Drawing.Color.Transparent;
         this.labelPlus.Font = new System.Drawing.Font("Arial Unicode MS", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelPlus.ForeColor = System.Drawing.Color.White;
         this.labelPlus.Location = new System.Drawing.Point(7, 8);
         this.labelPlus.Name = "labelPlus";
         this.labelPlus.Size = new System.Drawing.Size(30, 31);
         this.labelPlus.TabIndex = 17;
         this.labelPlus.Text = "`+";
         // 
         // panelOK
         // 
         this.panelOK._BackgroundImage = IntellispecResources.PoolIcon.OkButton;
         this.panelOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.panelOK.BackColor = System.Drawing.Color.Transparent;
         this.panelOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelOK.BackgroundImage")));
         this.panelOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.panelOK.Location = new System.Drawing.Point(1026, 12);
         this.panelOK.Name = "panelOK";
         this.panelOK.Size = new System.Drawing.Size(48, 48);
         this.panelOK.TabIndex = 18;
         this.panelOK.Click += new System.EventHandler(this.panelOK_Click);
         // 
         // panelGrabLeft
         // 
         this.panelGrabLeft._Mode = GrabPanel.Mode.Left;
         this.panelGrabLeft.BackColor = System.Drawing.Color.Transparent;
         this.panelGrabLeft.Controls.Add(this.lblLow);
         this.panelGrabLeft.Location = new System.Drawing.Point(12, 12);
         this.panelGrabLeft.Name = "panelGrabLeft";
         this.panelGrabLeft.Size = new System.Drawing.Size(99, 49);
         this.panelGrabLeft.TabIndex = 14;
         // 
         // lblLow
         // 
         this.lblLow.AutoSize = true;
         this.lblLow.BackColor = System.Drawing.Color.Transparent;
         this.lblLow.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblLow.ForeColor = System.Drawing.Color.Blue;
         this.lblLow.Location = new System.Drawing.Point(39, 12);
         this.lblLow.Name = "lblLow";
         this.lblLow.Size = new System.Drawing.Size(61, 21);
         this.lblLow.TabIndex = 1;
         this.lblLow.Text = "`lblLow";
         // 
         // panelGrabRight
         // 
         this.panelGrabRight._Mode = GrabPanel.Mode.Right;
         this.panelGrabRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.panelGrabRight.BackColor = System.Drawing.Color.Transparent;
         this.panelGrabRight.Controls.Add(this.lblHigh);
         this.panelGrabRight.Location = new System.Drawing.Point(905, 12);
         this.panelGrabRight.Name = "panelGrabRight";
         this.panelGrabRight.Size = new System.Drawing.Size(99, 49);
         this.panelGrabRight.TabIndex = 13;
         // 
         // lblHigh
         // 
         this.lblHigh.AutoSize = true;
         this.lblHigh.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblHigh.ForeColor = System.Drawing.Color.Blue;
         this.lblHigh.Location = new System.Drawing.Point(1, 12);
         this.lblHigh.Name = "lblHigh";
         this.lblHigh.Size = new System.Drawing.Size(65, 21);
         this.lblHigh.TabIndex = 2;
         this.lblHigh.Text = "`lblHigh";
         // 
         // ucCustomTrackbar
         // 
         this.ucCustomTrackbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.ucCustomTrackbar.Location = new System.Drawing.Point(169, 12);
         this.ucCustomTrackbar.Name = "ucCustomTrackbar";
         this.ucCustomTrackbar.Size = new System.Drawing.Size(679, 47);
         this.ucCustomTrackbar.TabIndex = 7;
         this.ucCustomTrackbar.Text = "`ucCustomTrackbar1";
         // 
         // panelNudgeDown
         // 
         this.panelNudgeDown._BackgroundImage_Disabled = IntellispecResources.PoolIcon.ButtonUnpressed;
         this.panelNudgeDown._BackgroundImage_Pressed = IntellispecResources.PoolIcon.PressedYellowButton;
         this.panelNudgeDown._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.YellowButton;
         this.panelNudgeDown._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
         this.panelNudgeDown.BackColor = System.Drawing.Color.Transparent;
         this.panelNudgeDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNudgeDown.BackgroundImage")));
         this.panelNudgeDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.panelNudgeDown.Controls.Add(this.labelMinus);
         this.panelNudgeDown.Location = new System.Drawing.Point(122, 12);
         this.panelNudgeDown.Name = "panelNudgeDown";
         this.panelNudgeDown.Size = new System.Drawing.Size(41, 49);
         this.panelNudgeDown.TabIndex = 19;
         this.panelNudgeDown.Click += new System.EventHandler(this.Event_Nudge_Click);
         // 
         // panelNudgeUp
         // 
         this.panelNudgeUp._BackgroundImage_Disabled = IntellispecResources.PoolIcon.ButtonUnpressed;
         this.panelNudgeUp._BackgroundImage_Pressed = IntellispecResources.PoolIcon.PressedYellowButton;
         this.panelNudgeUp._BackgroundImage_Unpressed = IntellispecResources.PoolIcon.YellowButton;
         this.panelNudgeUp._DesignDisplay = PopupDialogLib.PCommonControls.PButton.ButtonState.Unpressed;
         this.panelNudgeUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.panelNudgeUp.BackColor = System.Drawing.Color.Transparent;
         this.panelNudgeUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNudgeUp.BackgroundImage")));
         this.panelNudgeUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.panelNudgeUp.Controls.Add(this.labelPlus);
         this.panelNudgeUp.Location = new System.Drawing.Point(854, 12);
         this.panelNudgeUp.Name = "panelNudgeUp";
         this.panelNudgeUp.Size = new System.Drawing.Size(41, 49);
         this.panelNudgeUp.TabIndex = 20;
         this.panelNudgeUp.Click += new System.EventHandler(this.Event_Nudge_Click);
         // 
         // FormFloatingTrackbar
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.Color.DarkGray;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = new System.Drawing.Size(1086, 73);
         this.Controls.Add(this.panelNudgeUp);
         this.Controls.Add(this.panelNudgeDown);
         this.Controls.Add(this.panelOK);
         this.Controls.Add(this.panelGrabLeft);
         this.Controls.Add(this.panelGrabRight);
         this.Controls.Add(this.ucCustomTrackbar);
         this.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Name = "FormFloatingTrackbar";
         this.Text = "`FormFloatingSlider";
         this.panelGrabLeft.ResumeLayout(false);
         this.panelGrabLeft.PerformLayout();
         this.panelGrabRight.ResumeLayout(false);
         this.panelGrabRight.PerformLayout();
         this.panelNudgeDown.ResumeLayout(false);
         this.panelNudgeDown.PerformLayout();
         this.panelNudgeUp.ResumeLayout(false);
         this.panelNudgeUp.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion
   }
}
