/*
 * Keeps up to four numeric input controls in step: when any of them raises a change event for its
 * value, minimum, maximum, number style, decimals or step sizes, that property is copied from it
 * to every other filled slot. Assigning a control through the four slot properties unhooks the
 * slot's previous control, hooks the new one's seven change events, clears any other slot that
 * held the same instance, and copies all properties onto it from the first other filled slot. A
 * shared flag stops the writes made during one propagation from starting another. Disposing
 * unhooks and empties every slot.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Misc.Exceptions;

namespace PopupDialogLib
{
    public class NumericInputControlConnector : Component
    {
        #region Construction

        public NumericInputControlConnector()
        {
            InitializeComponent();
        }

        public NumericInputControlConnector(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #region DataMembers

        /// <summary>
        /// Slot count; the four public properties address indices 0 to 3 of this array.
        /// </summary>
        private const int MAX_COUNT_INPUT_CONTROLS = 4;

        private INumericInput[] m_inputControls = new INumericInput[MAX_COUNT_INPUT_CONTROLS];

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set while a change is being propagated, so that the change events the targets raise when
        /// their properties are written are ignored instead of bouncing back to the source.
        /// </summary>
        private bool m_isUpdatingValue = false;

        private bool disposed = false;

        #endregion

        #region Properties
        /// <summary>
        /// Designer-visible slot 0. RefreshProperties.All makes the designer reread every property,
        /// which matters because setting one slot can clear another that held the same control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public INumericInput _InputControl1
        {
            get
            {
                return GetInputControl(0);
            }
            set
            {
                SetInputControl(0, value);
            }
        }
        
        [RefreshProperties(RefreshProperties.All)]        
        public INumericInput _InputControl2
        {
            get
            {
                return GetInputControl(1);
            }
            set
            {
                SetInputControl(1, value);
            }
        }

        [RefreshProperties(RefreshProperties.All)]        
        public INumericInput _InputControl3
        {
            get
            {
                return GetInputControl(2);
            }
            set
            {
                SetInputControl(2, value);
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public INumericInput _InputControl4
        {
            get
            {
                return GetInputControl(3);
            }
            set
            {
                SetInputControl(3, value);
            }
        }


        #endregion

        #region Dispose

        /// <summary>
        /// The slot cleanup runs only on the first call, guarded by disposed, but base.Dispose is
        /// reached on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    for (int i = 0; i < m_inputControls.Length; i++)
                    {
                        // Unhooking before nulling means a disposed connector stops reacting to
                        // controls that outlive it.
                        Unregister(m_inputControls[i]);
                        m_inputControls[i] = null;
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Utility

        private INumericInput GetInputControl(int ndx)
        {
            return m_inputControls[ndx];
        }

        /// <summary>
        /// Matches by reference and returns the slot index, or -1 when the instance is in no slot.
        /// </summary>
        private int FindInputControlIndex(INumericInput control)
        {
            for (int i = 0; i < m_inputControls.Length; i++)
            {
                if (object.ReferenceEquals(control, m_inputControls[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Example: with A in slot 0 and B in slot 1, assigning A to slot 2 hooks A for slot 2,
        /// clears slot 0, then copies all of B's properties onto A, since B is now the first filled
        /// slot other than 2.
        /// </summary>
        private void SetInputControl(int ndx, INumericInput inputControl)
        {
            INumericInput oldCurrentInputControl = m_inputControls[ndx];

            // Reassigning the same instance skips the unhook and hook, but the duplicate clearing
            // and property copy below still run.
            if (!object.ReferenceEquals(oldCurrentInputControl, inputControl))
            {
                Unregister(oldCurrentInputControl);
                m_inputControls[ndx] = inputControl;
                Register(inputControl);
            }

            // A control may sit in only one slot, so any other slot holding this instance is
            // emptied.
            for (int i = 0; i < m_inputControls.Length; i++)
            {
                if (i != ndx && object.ReferenceEquals(m_inputControls[i], inputControl))
                {
                    m_inputControls[i] = null;
                }
            }

            // Assigning null skips this; a new control adopts the group's settings, and if no
            // other slot is filled it keeps its own.
            if (inputControl != null)
            {
                INumericInput firstOtherInputControl = null;
                for (int i = 0; i < m_inputControls.Length; i++)
                {
                    if (i != ndx && m_inputControls[i] != null)
                    {
                        firstOtherInputControl = m_inputControls[i];
                        break;
                    }
                }

                if (firstOtherInputControl != null)
                {
                    SynchronizeInputProperties(firstOtherInputControl, inputControl, UpdateTypes.All);
                }
            }
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegate equality compares target and
        /// method, so these detach exactly what Register added; null is ignored.
        /// </summary>
        private void Unregister(INumericInput inputControl)
        {
            if (object.ReferenceEquals(inputControl, null))
            {
                return;
            }

            inputControl.ValueChanged -= new EventHandler(Event_inputControl_ValueChanged);
            inputControl.MaxValueChanged -= new EventHandler(Event_inputControl_MaxValueChanged);
            inputControl.MinValueChanged -= new EventHandler(Event_inputControl_MinValueChanged);
            inputControl.NumberStyleChanged -= new EventHandler(Event_inputControl_NumberStyleChanged);
            inputControl.NumberOfDecimalsChanged -= new EventHandler(Event_inputControl_NumberOfDecimalsChanged);
            inputControl.SlowStepChanged -= new EventHandler(Event_inputControl_SlowStepChanged);
            inputControl.FastStepChanged -= new EventHandler(Event_inputControl_FastStepChanged);
        }

        private void Register(INumericInput inputControl)
        {
            if (object.ReferenceEquals(inputControl, null))
            {
                return;
            }

            inputControl.ValueChanged += new EventHandler(Event_inputControl_ValueChanged);
            inputControl.MaxValueChanged += new EventHandler(Event_inputControl_MaxValueChanged);
            inputControl.MinValueChanged += new EventHandler(Event_inputControl_MinValueChanged);
            inputControl.NumberStyleChanged += new EventHandler(Event_inputControl_NumberStyleChanged);
            inputControl.NumberOfDecimalsChanged += new EventHandler(Event_inputControl_NumberOfDecimalsChanged);
            inputControl.SlowStepChanged += new EventHandler(Event_inputControl_SlowStepChanged);
            inputControl.FastStepChanged += new EventHandler(Event_inputControl_FastStepChanged);
        }

        /// <summary>
        /// Member n (from 1) names the same property as bit 1 &lt;&lt; (n - 1) in UpdateTypes, so
        /// both enums must keep the same order.
        /// </summary>
        private enum UpdateType
        {
            None = 0,
            Min,
            Max,
            Value,
            NumberOfDecimals,
            NumberStyle,
            SlowStep,
            FastStep
        }

        [FlagsAttribute]
        private enum UpdateTypes
        {
            None = 0,
            Min = 1,
            Max = 2,
            Value = 4,
            NumberOfDecimals = 8,
            NumberStyle = 16,
            SlowStep = 32,
            FastStep = 64,
            /// <summary>
            /// 0x7F is 127, the sum of the seven single flags above.
            /// </summary>
            All = 0x7F,
        }

        /// <summary>
        /// Example: FastStep is 7, so the mask is 1 &lt;&lt; 6 = 64; All (127) tests true and Value
        /// (4) tests false. None matches only when types is exactly None.
        /// </summary>
        private static bool HasUpdateType(UpdateTypes types, UpdateType type)
        {
            if (type == UpdateType.None)
            {
                return (types == UpdateTypes.None);
            }

            UpdateTypes mask = (UpdateTypes)(1 << ((int)type - 1));

            return ((types & mask) == mask);
        }

        /// <summary>
        /// Copies only the properties flagged in updateTypes, always in the order Min, Max, Value,
        /// decimals, style, slow step, fast step.
        /// </summary>
        private void SynchronizeInputProperties(INumericInput srcInput, INumericInput trgInput, UpdateTypes updateTypes)
        {
            // Only the target is checked; callers must pass a non-null source.
            if (trgInput == null)
            {
                return;
            }

            if (HasUpdateType(updateTypes, UpdateType.Min))
            {
                trgInput.MinValue = srcInput.MinValue;
            }

            if (HasUpdateType(updateTypes, UpdateType.Max))
            {
                trgInput.MaxValue = srcInput.MaxValue;
            }

            if (HasUpdateType(updateTypes, UpdateType.Value))
            {
                trgInput.Value = srcInput.Value;
            }

            if (HasUpdateType(updateTypes, UpdateType.NumberOfDecimals))
            {
                trgInput._NumberOfDecimals = srcInput._NumberOfDecimals;
            }

            if (HasUpdateType(updateTypes, UpdateType.NumberStyle))
            {
                trgInput._NumberStyle = srcInput._NumberStyle;
            }

            if (HasUpdateType(updateTypes, UpdateType.SlowStep))
            {
                trgInput._SlowStep = srcInput._SlowStep;
            }

            if (HasUpdateType(updateTypes, UpdateType.FastStep))
            {
                trgInput._FastStep = srcInput._FastStep;
            }

            // For a WinForms Control, Update redraws its invalidated area right away so the copied
            // values show without waiting for the message loop.
            Control control = trgInput as Control;
            if (control != null)
            {
                control.Update();
            }
        }

        /// <summary>
        /// Pushes the flagged properties from slot ndx to each other filled slot.
        /// </summary>
        private void OnInputControlPropertyChanged(int ndx, UpdateTypes updateTypes)
        {
            // Writing a target's property raises its change event, which re-enters here; the flag
            // makes those nested calls return at once.
            if (m_isUpdatingValue)
            {
                return;
            }

            m_isUpdatingValue = true;

            try
            {
                // ndx comes from FindInputControlIndex; a sender in no slot gives -1, and the
                // resulting index exception is handled by the catch block below.
                INumericInput inputControl = m_inputControls[ndx];

                for (int i = 0; i < m_inputControls.Length; i++)
                {
                    if (i != ndx && m_inputControls[i] != null)
                    {
                        INumericInput otherTextBox = m_inputControls[i];
                        SynchronizeInputProperties(inputControl, otherTextBox, updateTypes);
                    }
                }
            }
            catch( Exception ex )
            {
                // A true result rethrows; otherwise propagation ends at the failed target and the
                // flag is cleared below.
                if( DefaultExceptionHandler.Handle( ex ) )
                {
                    throw;
                }
            }

            m_isUpdatingValue = false;
        }

        /// <summary>
        /// Each of the seven handlers maps the sender to its slot and passes the single flag for
        /// the property its event reports.
        /// </summary>
        private void Event_inputControl_NumberOfDecimalsChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.NumberOfDecimals);
        }

        private void Event_inputControl_NumberStyleChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.NumberStyle);
        }

        private void Event_inputControl_MinValueChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.Min);
        }

        private void Event_inputControl_MaxValueChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.Max);
        }

        private void Event_inputControl_ValueChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.Value);
        }

        private void Event_inputControl_FastStepChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.FastStep);
        }

        private void Event_inputControl_SlowStepChanged(object sender, EventArgs e)
        {
            OnInputControlPropertyChanged(FindInputControlIndex((INumericInput)sender), UpdateTypes.SlowStep);
        }

        #endregion
    }
}
