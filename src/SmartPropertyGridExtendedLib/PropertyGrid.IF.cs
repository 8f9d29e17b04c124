/*
 * Extends a third-party property grid into a master grid whose rows come from a PropertyTree built
 * over grid root objects. It tracks which values differ from their original displayed text, drives
 * undo and redo through paired diff contexts, and copies enabled state, visibility, names,
 * descriptions and appearance to attached slave grids. The expected call order is the constructor,
 * then create() exactly once with the visibility, display-name and description callbacks, then
 * SetObjects() and finally endSetup(). A nesting counter (m_suspendCtr_Update) and a set of "hit"
 * flags let refresh requests made during SuspendUpdate be recorded and replayed once, in a fixed
 * order, by the outermost ResumeUpdate. Property-changed, selection and mouse events are routed
 * through handlers that wrap their work in diff contexts and base BeginUpdate/EndUpdate pairs, so
 * that repaints and undo snapshots are batched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntellispecResources;
using Misc.Delegates;
using Misc.Diagnostics;
using Misc.Editing;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Intellispec;
using System.ComponentModel.Design;
using Misc.Reflection;
using Misc.Text;
using Misc.UtilityClasses;
using Misc.Collections.Generic;
using PropertyGridDescriptionCompanion;
using Selmerix.Localization;
using WelsaRia;
using Logging;
using SmartPropertyGridExtendedLib.CustomLookAndFeels;
using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib.Utilities;
using VisualHint.SmartPropertyGrid;
using System.Runtime.CompilerServices;

namespace SmartPropertyGridExtendedLib
{
    /// <summary>
    /// Master grid: it owns the PropertyTree, the drawing settings shared with the slaves and the
    /// custom draw manager, and the undo/redo state. Its IHasInplaceControls implementation returns
    /// itself as the master grid, and it forwards in-place text box show and hide notifications to
    /// its own events.
    /// </summary>
    public class PropertyGrid :
        VisualHint.SmartPropertyGrid.PropertyGrid, Misc.Diagnostics.IHasInstanceID, IHasInplaceControls
    {
        /// <summary>
        /// Fills the grid with an ExampleClass instance so that a design surface has something to
        /// render. It then selects the first visible row whose display name is "Selected" and
        /// expands every row.
        /// </summary>
        private void initExampleForDesigner()
        {
            base.SelectedObject = new ExampleClass();

            PropertyEnumerator propSearch = FirstDisplayedProperty.GetVisibleDeepEnumerator();
            // The visible deep enumerator stops at RightBound. If no row carries the name
            // "Selected", the loop simply runs out and nothing is selected.
            for(; propSearch != propSearch.RightBound; propSearch.MoveNext())
            {
                if(propSearch.Property.DisplayName == "Selected")
                {
                    SelectAndFocusProperty(propSearch, false);
                    break;
                }
            }

            ExpandAllProperties(true);
        }
    
        #region Colors

        /// <summary>
        /// One settings object shared by this grid, every slave (passed into XPG_Slaves in the
        /// constructor) and the custom draw manager. A color or mode set through any of the
        /// properties below is therefore seen by all of them.
        /// </summary>
        private readonly Drawing.CustomDrawInfo m_drawInfo;
        /// <summary>
        /// True only in Gradient mode. Together with UseAlternatingBackGround this means the
        /// Default mode leaves both checks false.
        /// </summary>
        internal bool UseGradientBackGround()
        {
            return _BackGroundMode == BackGroundMode.Gradient;
        }

        internal bool UseAlternatingBackGround()
        {
            return _BackGroundMode == BackGroundMode.Alternating;
        }

        private Drawing.CustomDrawInfo _DrawInfo{ get { return m_drawInfo; } }
        /// <summary>
        /// This property and the ones that follow hold no state of their own. Each getter and
        /// setter reads or writes the matching field of the shared draw info.
        /// </summary>
        public LineMode _LineMode { get { return _DrawInfo._LineMode; } set { _DrawInfo._LineMode = value; } }
        public BackGroundMode _BackGroundMode { get { return _DrawInfo._BackGroundMode; } set { _DrawInfo._BackGroundMode = value; } }
        public Color GradientStartColor { get { return _DrawInfo._GradientStartColor; } set { _DrawInfo._GradientStartColor = value; } }
        public Color GradientEndColor { get { return _DrawInfo._GradientEndColor; } set { _DrawInfo._GradientEndColor = value; } }
        public Color GradientModeSelectedBackColor { get { return _DrawInfo._GradientModeSelectedBackColor; } set { _DrawInfo._GradientModeSelectedBackColor = value; } }
        public Color AlternatingBackgroundFirstColor { get { return _DrawInfo._AlternatingBackgroundFirstColor; } set { _DrawInfo._AlternatingBackgroundFirstColor = value; } }
        public Color AlternatingBackgroundSecondColor { get { return _DrawInfo._AlternatingBackgroundSecondColor; } set { _DrawInfo._AlternatingBackgroundSecondColor = value; } }
        public Color AlternatingBackgroundSelectedFirstColor { get { return _DrawInfo._AlternatingBackgroundSelectedFirstColor; } set { _DrawInfo._AlternatingBackgroundSelectedFirstColor = value; } }
        public Color AlternatingBackgroundSelectedSecondColor { get { return _DrawInfo._AlternatingBackgroundSelectedSecondColor; } set { _DrawInfo._AlternatingBackgroundSelectedSecondColor = value; } }
        public Color CommentsGapColor { get { return _DrawInfo._CommentsGapColor; } set { _DrawInfo._CommentsGapColor = value; } }
        public Color SelectedForeColor { get { return _DrawInfo._SelectedForeColor; } set { _DrawInfo._SelectedForeColor = value; } }
        public Color SelectedNotFocusedForeColor { get { return _DrawInfo._SelectedNotFocusedForeColor; } set { _DrawInfo._SelectedNotFocusedForeColor = value; } }
        public Color ParentSelectedBackColor { get { return _DrawInfo._ParentSelectedBackColor; } set { _DrawInfo._ParentSelectedBackColor = value; } }
        public Color ParentSelectedValueBackColor { get { return _DrawInfo._ParentSelectedValueBackColor; } set { _DrawInfo._ParentSelectedValueBackColor = value; } }
        public Color SeparationLineColor { get { return _DrawInfo._SeparationLineColor; } set { _DrawInfo._SeparationLineColor = value; } }
        public bool ShowDiagnosticsColors { get { return _DrawInfo._ShowDiagnosticsColors; } set { _DrawInfo._ShowDiagnosticsColors = value; } }
        /// <summary>
        /// Besides setting the base font, the setter hands the new font to the draw info together
        /// with this grid, so that custom drawing stays in step with the control.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                _DrawInfo.SetFont(this, value);
            }
        }
        /// <summary>
        /// The setter writes both the base grid's value and the draw info's copy. The getter,
        /// however, returns the draw info's copy rather than the base value.
        /// </summary>
        public Color GridForeColor
        {
            get { return _DrawInfo._GridForeColor; }
            set
            {
                base.GridForeColor = value;
                _DrawInfo.SetGridForeColor(this, value);
            }
        }

        public Color SelectedBackColor
        {
            get { return _DrawInfo._SelectedBackColor; }
            set
            {
                base.SelectedBackColor = value;
                _DrawInfo.SetSelectedBackColor(this, value);
            }
        }

        public Color DisabledForeColor
        {
            get { return _DrawInfo._DisabledForeColor; }
            set
            {
                base.DisabledForeColor = value;
                _DrawInfo.SetDisabledForeColor(this, value);
            }
        }

        /// <summary>
        /// Unlike GridForeColor, this getter returns the base control's value. The setter writes
        /// the base value first and then mirrors it into the draw info.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                _DrawInfo.SetBackColor(this, value);
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                _DrawInfo.SetForeColor(this, value);
            }
        }

        #endregion

        /// <summary>
        /// This is stored in the Component, and it allows showing a simple edit box for decimal values
        /// </summary>
        private bool m_useNumericSimpleLook = true;
        /// <summary>
        /// Starts true and is replaced in create(): NumericLook.TextOnly yields true and
        /// InPlaceTrackbars yields false.
        /// </summary>
        internal bool _UseNumericSimpleLook{ get{ return m_useNumericSimpleLook; } }

        /// <summary>
        /// Built in the constructor over the shared draw info and set to null on dispose. Selecting
        /// DrawManagers.CustomDrawManager installs this instance into the base grid.
        /// </summary>
        private Drawing.DrawManager m_customDrawManager;

        /// <summary>
        /// Translates between this class's DrawManagers enum and the base grid's enum of the same
        /// name. For the custom manager, the setter first puts m_customDrawManager into
        /// base.DrawManager and only then switches the base mode, so the base grid draws with this
        /// instance and its shared draw info.
        /// </summary>
        public new DrawManagers DrawingManager
        {
            get
            {
                return fromSpgDrawManager(base.DrawingManager);
            }
            set
            {
                if(value == DrawManagers.CustomDrawManager)
                    base.DrawManager = (VisualHint.SmartPropertyGrid.CustomDrawManager)m_customDrawManager;
                base.DrawingManager = toSpgDrawManager(value);
            }
        }

        /// <summary>
        /// These constraints apply to the grid, and not to the description companions
        /// </summary>
        public TrackbarInfo _TrackbarInfo{ get; private set; }

        /// <summary>
        /// Set from Settings.MaxButtonCountDefault in the constructor; callers may overwrite it
        /// afterwards.
        /// </summary>
        public int
            MaxButtonCount{ get; set; }

        /// <summary>
        /// Set by SetObjects, which falls back to EditContext.Empty when given null. It is passed
        /// to every IAnyHasChangedProvider both for capturing and for comparing state.
        /// </summary>
        internal IEditContext
            _EditContext{ get; private set; }

        /// <summary>
        /// Rebuilt by SetObjects, and each provider gets its initial state captured there.
        /// refreshAnyHasChangedState iterates this list, so it is expected to have been set first.
        /// </summary>
        private List<IAnyHasChangedProvider>
            _AnyHasChangedProviders{ get; set; }

        private PropertyGridDescriptionCompanion.PropertyDescriptionCompanionSet
            m_descriptionCompanions = new PropertyGridDescriptionCompanion.PropertyDescriptionCompanionSet();
        internal PropertyGridDescriptionCompanion.PropertyDescriptionCompanionSet
            _DescriptionCompanions{ get{ return m_descriptionCompanions; } }

        /// <summary>
        /// Filled by FindProcessingOrder at the end of SetObjects, after the tree has been rebuilt
        /// and declaration order has been marked.
        /// </summary>
        public readonly PropertyProcessingOrderProvider
            _ProcessingOrderProvider = new PropertyProcessingOrderProvider();

        /// <summary>
        /// Set once by create(), which throws on a second call. IsInDesignMode below reports true
        /// for as long as this flag is false.
        /// </summary>
        private bool created;
        public bool IsInDesignMode { get { return ! created; } }

        /// <summary>
        /// Null until create() builds it and null again after dispose. _CanUndo and _CanRedo guard
        /// against that null.
        /// </summary>
        private PropertyTree m_tree = null;
        internal PropertyTree
            _PropertyTree{ get { return m_tree; } }

        /// <summary>
        /// Evaluated by walking the tree and finding nodes that are modified
        /// </summary>
        private bool m_anyHasChanged = false;
        /// <summary>
        /// The private setter stores the value and raises AnyHasChangedChanged (with null event
        /// args) only when the value actually flips. Going from false to true raises the event;
        /// setting true again does not.
        /// </summary>
        public bool
            _AnyHasChanged
        {
            get
            {
                return m_anyHasChanged;
            }
            private set
            {
                bool oldValue = m_anyHasChanged;
                m_anyHasChanged = value;

                if(oldValue != value)
                {
                    if(AnyHasChangedChanged != null)
                        AnyHasChangedChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Id of the row last chosen through SelectPropertyVirtually, or last selected in
        /// OnPropertySelected when that selection has a property. Becoming visible resets it to -1.
        /// </summary>
        public int _VirtuallySelectedPropertyId
        {
            get;
            private set;
        }

        /// <summary>
        /// Receives the enumerator of each virtual selection. Calls are collapsed while the counter
        /// below is above zero.
        /// </summary>
        public Action<PropertyEnumerator> _PropertySelectedVirtually;
        /// <summary>
        /// Records that a notification was attempted, so that the outermost Resume can deliver it
        /// once.
        /// </summary>
        private bool m_hitNotifyPropertySelectedVirtually = false;
        /// <summary>
        /// Nesting depth of Suspend_NotifyPropertySelectedVirtually calls; notifications are held
        /// back while it is above zero.
        /// </summary>
        private int m_suspendCtr_NotifyPropertySelectedVirtually = 0;
        private void Suspend_NotifyPropertySelectedVirtually()
        {
            ++m_suspendCtr_NotifyPropertySelectedVirtually;
        }
        /// <summary>
        /// When the depth returns to zero and a notification was recorded, the flag is cleared and
        /// the callback fires once, with the enumerator passed to Resume rather than the one given
        /// to the blocked call.
        /// </summary>
        private void Resume_NotifyPropertySelectedVirtually(PropertyEnumerator propE)
        {
            --m_suspendCtr_NotifyPropertySelectedVirtually;

            if(0 == m_suspendCtr_NotifyPropertySelectedVirtually && m_hitNotifyPropertySelectedVirtually)
            {
                m_hitNotifyPropertySelectedVirtually = false;

                if(_PropertySelectedVirtually != null)
                    NotifyPropertySelectedVirtually(propE);
            }
        }
        /// <summary>
        /// The hit flag is set before the suspension check, so a notification attempted while
        /// suspended is not lost. Resume replays it.
        /// </summary>
        private void NotifyPropertySelectedVirtually(PropertyEnumerator propE)
        {
            m_hitNotifyPropertySelectedVirtually = true;

            if(m_suspendCtr_NotifyPropertySelectedVirtually > 0) return;

            if(_PropertySelectedVirtually != null)
                _PropertySelectedVirtually(propE);
        }

        /// <summary>
        /// Selects without forcing: calling it with the id that is already current does nothing and
        /// returns false.
        /// </summary>
        public bool SelectPropertyVirtually(int id)
        {
            return SelectPropertyVirtually(id, false);
        }
        /// <summary>
        /// Returns whether the id differs from the stored one, and re-selects when it does or when
        /// forced. SelectProperty raises OnPropertySelected, whose virtual-selection notice is held
        /// by the suspend/resume pair and delivered once afterwards. Example: with stored id 7,
        /// passing 7 unforced returns false and does nothing; passing 9 stores 9, selects it and
        /// returns true.
        /// </summary>
        private bool SelectPropertyVirtually(int id, bool forceUpdate)
        {
            bool propertyChanged = !(_VirtuallySelectedPropertyId == id);
            if(propertyChanged || forceUpdate)
            {
                _VirtuallySelectedPropertyId = id;
                PropertyEnumerator propE = FindProperty(id);
                Suspend_NotifyPropertySelectedVirtually();
                SelectProperty(propE);
                Resume_NotifyPropertySelectedVirtually(propE);
            }

            return propertyChanged;
        }

        /// <summary>
        /// Forces re-selection and re-notification of the current id. The return value would be
        /// false here, because the id is unchanged.
        /// </summary>
        public void ReselectPropertyVirtually()
        {
            SelectPropertyVirtually(_VirtuallySelectedPropertyId, true);
        }

        /// <summary>
        /// Each time the grid becomes visible the virtual selection is reset to id -1, before the
        /// base handler runs.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if(Visible) SelectPropertyVirtually(-1);
            base.OnVisibleChanged (e);
        }

        /// <summary>
        /// Keeps the enabled-state image in step unless the row already carries its own image.
        /// Indexes above zero other than 99 count as the row's own image and are left alone.
        /// Otherwise the index becomes -1 when the row is enabled or can be disabled manually, and
        /// 99 otherwise. Example: index 0 on a disabled row that cannot be disabled manually
        /// becomes 99.
        /// </summary>
        protected override void OnPropertyEnabled(PropertyEnabledEventArgs e)
        {
            Property prop = e.PropertyEnum.Property;

            bool imageSet = prop.ImageIndex > 0 && 99 != prop.ImageIndex;
            if(!imageSet) prop.ImageIndex = ((prop.CanBeDisabledManually || prop.Enabled) ? -1 : 99);

            base.OnPropertyEnabled (e);
        }
        #region Display mode
        
        /// <summary>
        /// Select how properties are hidden or shown.
        /// </summary>
        private PropertyGridDisplayMode m_displayMode;
        /// <summary>
        /// Assigning the current value again has no effect. On a real change, every row that
        /// CompanionEditor applies to is switched into edit mode only for Editor, and visibility is
        /// then recomputed so that the new mode takes effect.
        /// </summary>
        public PropertyGridDisplayMode
            _DisplayMode
        {
            get
            {
                return m_displayMode;
            }
            set
            {
                bool changed = ! (m_displayMode == value);
                m_displayMode = value;
                if(changed)
                {
                    bool forEditor = m_displayMode == PropertyGridDisplayMode.Editor;
                    for(PropertyEnumerator propE = FirstProperty.GetDeepEnumerator(); propE != propE.RightBound; propE.MoveNext())
                        if(CompanionEditor.AppliesTo(propE)) CompanionEditor.SetEditMode(propE, forEditor);
                    refreshVisibilities();
                }
            }
        }
        
        #endregion
        
        #region Utilities
        
        /// <summary>
        /// Runs the grid walker's ShowVisibility task over the tree; it needs create() to have
        /// built m_gridWalker.
        /// </summary>
        public void showVisibility()
        {
            m_gridWalker.walk(PropertyTree.Walker.Task.ShowVisibility);
        }
        
        #endregion
        
        #region Observation
        
        /// <summary>
        /// Raised only on a false/true transition of _AnyHasChanged, with this grid as sender and
        /// null arguments.
        /// </summary>
        public event EventHandler
            AnyHasChangedChanged;
        
        /// <summary>
        /// False before create() and after dispose, because there is no tree then. Otherwise true
        /// whenever the tree's diff holds at least one undo context.
        /// </summary>
        public bool
            _CanUndo
        {
            get
            {
                if(null == m_tree)
                    return false;

                return m_tree._Diff.NumUndoContexts > 0;
            }
        }
        /// <summary>
        /// Raised by EndDiffContext or invokeUndoRedo when _CanUndo differs from the snapshot taken
        /// before the change.
        /// </summary>
        public event EventHandler
            CanUndoChanged;
        
        public bool
            _CanRedo
        {
            get
            {
                if(null == m_tree)
                    return false;

                return m_tree._Diff.NumRedoContexts > 0;
            }
        }
        /// <summary>
        /// Raised the same way as CanUndoChanged, but for _CanRedo.
        /// </summary>
        public event EventHandler
            CanRedoChanged;
        /// <summary>
        /// Raised once per successful undo or redo, after all touched rows have been notified and
        /// copied to the slaves.
        /// </summary>
        public event EventHandler
            ExternalPropertyChanged;
        /// <summary>
        /// Raised by Notify_PropertyManuallyEnabled with the row that was enabled.
        /// </summary>
        public event Action<PropertyEnumerator>
            _PropertyManuallyEnabled;
        #endregion
        
        #region Events

        /// <summary>
        /// Signature shared by TextBoxDisplayed and TextBoxHidden. isRightValue is passed through
        /// from the in-place control handler unchanged.
        /// </summary>
        public delegate void TextBoxDisplay(TextBox textBox, PropertyEnumerator prop, bool isRightValue);
        public event TextBoxDisplay
            TextBoxDisplayed, TextBoxHidden;
        /// <summary>
        /// Raised from OnMouseDown when the click lands in the description area over a row.
        /// </summary>
        public event Action<PropertyEnumerator>
            PropertyDescriptionClicked;
        /// <summary>
        /// Raised on every mouse down over a row, with the hit-test result and the raw mouse
        /// arguments.
        /// </summary>
        public event Action<PropertyEnumerator, PropertyGrid.HitTests, MouseEventArgs>
            PropertyClicked;
        /// <summary>
        /// Raised by NotifyVisibility after visibility has been recomputed. During ResumeUpdate's
        /// replay it is deferred through m_suspender_NotifyVisibility.
        /// </summary>
        public event Action
            _VisibilitiesRefreshed;
        #endregion
        #region Event hookups
        
        /// <summary>
        /// Lets the in-place control handler publish through this grid's public event without
        /// exposing a public raise method.
        /// </summary>
        void IHasInplaceControls.NotifyTextBoxDisplayed(TextBox textBox, PropertyEnumerator propE, bool isRightValue)
        {
            if(TextBoxDisplayed != null)
                TextBoxDisplayed(textBox, propE, isRightValue);
        }

        void IHasInplaceControls.NotifyTextBoxHidden(TextBox textBox, PropertyEnumerator propE, bool isRightValue)
        {
            if(TextBoxHidden != null)
                TextBoxHidden(textBox, propE, isRightValue);
        }

        /// <summary>
        /// The master grid is its own master, so in-place control code can treat master and slaves
        /// alike.
        /// </summary>
        PropertyGrid IHasInplaceControls._MasterGrid
        {
            get
            {
                return this;
            }
        }
        
        /// <summary>
        /// Created in the constructor with this grid as its owner.
        /// </summary>
        private readonly InplaceControlHandler m_inplaceControlHandler;
        private InplaceControlHandler _InplaceControlHandler{ get { return m_inplaceControlHandler; } }

        #endregion
        #region Constructor
        // Constructor
        public PropertyGrid()
        {
            // Created first, and wrapped around NotifyVisibility, so that refreshVisibilities can
            // defer its notification while ResumeUpdate replays.
            m_suspender_NotifyVisibility = new Suspender(()=>NotifyVisibility());
            // The draw info has to exist before the slaves, which receive it, and before any color
            // property is set.
            m_drawInfo = new Drawing.CustomDrawInfo(this);
            m_slaves = new XPG_Slaves(this, m_drawInfo);
            // Every slave added later gets its PropertyChanged routed to Slave_PropertyChanged,
            // which re-raises the change on the master.
            m_slaves._SlaveAdded += new Action<XPG_SlaveGrid>(Event_SlaveAdded);
            m_enablePropertyHandler = new XPG_EnablePropertyHandler(this);
            m_gridViews = new XPG_GridViews(this);
            m_inplaceControlHandler = new InplaceControlHandler(this);

            // Assigned through the property, and therefore into the draw info, which is why the
            // draw info has to be built first.
            CommentsGapColor = SystemColors.Control;
            // Built over the same draw info, so the DrawingManager setter can later install it
            // into the base grid.
            m_customDrawManager = new Drawing.DrawManager(_DrawInfo);
            _TrackbarInfo = new TrackbarInfo(this);
            MaxButtonCount = Settings.MaxButtonCountDefault;

            // At design time the grid shows sample content instead of waiting for create() and
            // SetObjects().
            if(RuntimeUtils.IsDesignTime()) initExampleForDesigner();
        }

        #endregion
        /// <summary>
        /// The form whose FormClosed is currently subscribed. It is remembered so that
        /// re-parenting, or disposal, can unsubscribe from the right form.
        /// </summary>
        private Form m_formClosedEventHandledForm = null;
        /// <summary>
        /// Closing the hosting form tears down the property tree.
        /// </summary>
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_tree.destroy();
        }
        private void check()
        {
            if(! created && ! IsInDesignMode)
                throw new InvalidOperationException("Method create() must be called before using this class outside the designer.");
        }

        // Set by create()
        private PropertyGrid.AskVisibilityAttribute.VisibilityQuestion visibilityAnswer;
        /// <summary>
        /// Display-name callback stored by create() and exposed through _DisplayNameAnswer.
        /// </summary>
        private Func<object, PropertyDescriptor, string> m_displayNameAnswer;
        private Func<object, PropertyDescriptor, string> m_descriptionAnswer;

        /// <summary>
        /// Null until create() stores the caller's visibility callback, and cleared again on
        /// dispose.
        /// </summary>
        public PropertyGrid.AskVisibilityAttribute.VisibilityQuestion VisibilityAnswer
        {
            get { return visibilityAnswer; }
        }
        public Func<object, PropertyDescriptor, string>
            _DisplayNameAnswer{ get { return m_displayNameAnswer; } }
        public Func<object, PropertyDescriptor, string>
            _DescriptionAnswer{ get { return m_descriptionAnswer; } }
        
        /// <summary>
        /// Created in the constructor with this grid as its owner.
        /// </summary>
        private readonly XPG_EnablePropertyHandler
            m_enablePropertyHandler;
        
        /// <summary>
        /// Keeps exactly one FormClosed subscription, on the form that currently contains the grid.
        /// If that form has not changed it returns early, which avoids a second handler on the same
        /// form. Otherwise it unsubscribes from the old form before subscribing to the new one. A
        /// grid with no form ends up with no subscription.
        /// </summary>
        private void setFormClosedEventHandler()
        {
            Form form = FindForm();
            if(object.ReferenceEquals(m_formClosedEventHandledForm, form))
                return;

            if(m_formClosedEventHandledForm != null)
                m_formClosedEventHandledForm.FormClosed -= new FormClosedEventHandler(frm_FormClosed);
            m_formClosedEventHandledForm = form;
            if(form != null)
                form.FormClosed += new FormClosedEventHandler(frm_FormClosed);
        }

        /// <summary>
        /// Chosen in create(): TextOnly turns on the simple numeric edit look and InPlaceTrackbars
        /// turns it off.
        /// </summary>
        public enum NumericLook{ InPlaceTrackbars, TextOnly };
        /// <summary>
        /// Mirrors the base grid's four draw manager values one to one, for use by the
        /// DrawingManager property.
        /// </summary>
        public enum DrawManagers{ DefaultDrawManager, DotnetDrawManager, LightColorDrawManager, CustomDrawManager };
        public enum BackGroundMode{ Gradient, Alternating, Default };
        public enum LineMode{ None, HorizontalLines, VerticalLines, All };
        /// <summary>
        /// Maps each value to its base counterpart. A value outside the four defined ones, for
        /// example an int cast to the enum, throws IllegalDefaultCase.
        /// </summary>
        static VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers toSpgDrawManager(DrawManagers dm)
        {
            switch(dm)
            {
                case DrawManagers.CustomDrawManager: return VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.CustomDrawManager;
                case DrawManagers.DefaultDrawManager: return VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.DefaultDrawManager;
                case DrawManagers.DotnetDrawManager: return VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.DotnetDrawManager;
                case DrawManagers.LightColorDrawManager: return VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.LightColorDrawManager;
                default: throw new IllegalDefaultCase(typeof(DrawManagers), dm);
            }
        }
        /// <summary>
        /// The inverse of toSpgDrawManager, with the same throw for undefined values.
        /// </summary>
        static DrawManagers fromSpgDrawManager(VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers dm)
        {
            switch(dm)
            {
                case VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.CustomDrawManager: return DrawManagers.CustomDrawManager;
                case VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.DefaultDrawManager: return DrawManagers.DefaultDrawManager;
                case VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.DotnetDrawManager: return DrawManagers.DotnetDrawManager;
                case VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers.LightColorDrawManager: return DrawManagers.LightColorDrawManager;
                default: throw new IllegalDefaultCase(typeof(VisualHint.SmartPropertyGrid.PropertyGrid.DrawManagers), dm);
            }
        }
        /// <summary>
        /// All shows every user-displayable item. Selected shows only those of the root object that
        /// owns the current selection; see selectCurrentGridRootObject.
        /// </summary>
        public enum ShowUIDisplayablesMode { All, Selected };
        /// <summary>
        /// This method must be called when the grid is created.
        /// </summary>
        public void create(PropertyGrid.AskVisibilityAttribute.VisibilityQuestion visibilityQuestion, Func<object, PropertyDescriptor, string> displayNameQuestion, Func<object, PropertyDescriptor, string> descriptionQuestion, NumericLook numericLook)
        {
            // A second call throws InstanceAlreadyCreated, so the tree and the event subscriptions
            // below are set up only once.
            if(created) throw new InstanceAlreadyCreated();
            created = true;

            m_useNumericSimpleLook = numericLook == NumericLook.TextOnly;

            // Invalid entries are ignored and the old value is restored, and read-only rows are
            // drawn as disabled.
            ValueNotValidBehaviorMode = ValueNotValidBehaviorModes.IgnoreAndRestore;
            ReadOnlyVisual = ReadOnlyVisuals.Disabled;

            LookAndFeelHelper.RegisterFeels(this);

            // Hooks the current form now, and the ParentChanged subscription keeps that hook in
            // step with later re-parenting.
            setFormClosedEventHandler();
            ParentChanged += new EventHandler(PropertyGrid_ParentChanged);

            this.visibilityAnswer = visibilityQuestion;
            this.m_displayNameAnswer = displayNameQuestion;
            this.m_descriptionAnswer = descriptionQuestion;

            // Removes the first three toolbar items. RemoveAt(0) is repeated because each removal
            // shifts the next item to index 0.
            if(Toolbar != null)
            {
                Toolbar.Items.RemoveAt(0);
                Toolbar.Items.RemoveAt(0);
                Toolbar.Items.RemoveAt(0);
            }

            // The walker is bound to this tree instance, so both are created together here.
            m_tree = new PropertyTree(this);
            m_gridWalker = new PropertyTree.Walker(m_tree);
            // Handlers run in subscription order: values derived from the change (read-only state,
            // custom display names, constraints, visibility) are updated first, and the modified
            // appearance is recomputed after them.
            PropertyChanged += new PropertyGrid.PropertyChangedEventHandler(PropertyGrid_PropertyChanged);
            PropertyChanged += new PropertyGrid.PropertyChangedEventHandler(PropertyGrid_UpdateModifiedAppearance);
            PropertySelected += new PropertyGrid.PropertySelectedEventHandler(PropertyGrid_PropertySelected);
            // Loads the rows into the base grid now that the tree and the handlers exist.
            RefreshProperties();
        }

        /// <summary>
        /// Walks from the row's tree node property up through its parents and returns the first
        /// value that is a T. It returns null when the row has no property, when its tag is not a
        /// TagInfo (for example a category), or when no ancestor value matches.
        /// </summary>
        public T findThisOrParentNodeOfBaseType<T>(PropertyEnumerator p)
            where T : class
        {
            //  p.Property == null can happen even if p != p.RightBound!
            if(p.Property == null)
                return null;
            TagInfo tag = p.Property.Tag as TagInfo;
            if(tag == null)
                return null;

            for(Misc.Reflection.PropertyItem pI = tag.Node.Property; pI != null; pI = pI.Parent)
            {
                T obj = pI.getValue() as T;
                if(null != obj) return obj;
            }

            return null;
        }

        /// <summary>
        /// Static entry point for UI type editors, which only have the descriptor context. The cast
        /// throws InvalidCastException if the context's grid is not this type. The selected row is
        /// then recomputed exactly as after a property change.
        /// </summary>
        public static void refreshAfterUITypeEditorReturns(VisualHint.SmartPropertyGrid.PropertyTypeDescriptorContext ctx)
        {
            PropertyGrid pg = (PropertyGrid)ctx.PropertyGrid;
            pg.PropertyGrid_UpdateModifiedAppearance(pg, new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(pg.SelectedPropertyEnumerator));
        }
        /// <summary>
        /// Instance form of the same refresh, for the currently selected row.
        /// </summary>
        public void refreshAfterUITypeEditorReturns()
        {
            this.PropertyGrid_UpdateModifiedAppearance(this, new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(this.SelectedPropertyEnumerator));
        }

        /// <summary>
        /// Builds an error log entry list under the given title, writes it and the exception to the
        /// log, attaches the exception one level down and shows the human-readable text in a
        /// message box. If anything in that path throws, only that second exception's message is
        /// shown.
        /// </summary>
        private void handleException(string title, Exception ex)
        {
            try
            {
                Msg titleM = Msg.L("@" + title);

                Log.LogEntryList list = new Log.LogEntryList(Log.LogType.Error);
                list.add(0, titleM);

                Log.write(list);
                Log.writeException(list, ex);
                list.addException(1, ex, titleM);
                var lb = new LineBuffer();
                list.makeHumanReadable(lb, Msg.Mode.BasicInfo);
                MessageBox.Show(lb.getAll());
            }
            catch(Exception ex2)
            {
                MessageBox.Show(String.Format("Exception in handler: {0}", ex2.Message));
            }
        }
        
        // Added 2014-10-23 to remove ugly mark on toggle button when it is not selected
        internal static bool UpdateToggleButton(PropertyEnumerator propEnum)
        {
            // Returns whether the button was pressed, and un-presses it only if it opts in through
            // _UnpressWhenUnselected. Example: a pressed button with the flag set returns true and
            // is now unpressed; a button without the flag returns false and keeps its state.
            bool isPressed = false;
            Property property = propEnum.Property;
            if(null != property && null != property.Value)
            {
                IDisplayedAsButton button = property.Value.GetValue() as IDisplayedAsButton;
                if(null != button && button._UnpressWhenUnselected)
                {
                    isPressed = button._IsPressed;
                    button._IsPressed = false;
                }
            }
        
            return isPressed;
        }

        /// <summary>
        /// Resets the previously selected value to its grid's normal fore color and gives the new
        /// selection the focused or unfocused selected color. It returns true only if either color
        /// actually changed, so the caller can skip an immediate repaint. The owning grid is taken
        /// from the new row, or from the old row when the new one has no property; with neither
        /// present it returns false.
        /// </summary>
        internal static bool UpdateForeColors(PropertySelectedEventArgs e)
        {
            bool updated = false;

            Property newProperty = e.PropertyEnum.Property;
            Property oldProperty = e.PreviousSelectedPropertyEnum.Property;
            VisualHint.SmartPropertyGrid.PropertyGrid pGrid = (newProperty != null ? newProperty.ParentGrid : (oldProperty != null ? oldProperty.ParentGrid : null));
            if(null == pGrid)
                return false;

            // Selection colors live on the master. A slave grid is therefore resolved to its
            // master; any other grid type makes this cast throw.
            PropertyGrid pGrid2 = pGrid as PropertyGrid;
            if(null == pGrid2)
                pGrid2 = ((XPG_SlaveGrid)pGrid)._MasterGrid;

            if(e.PreviousSelectedPropertyEnum.hasValue())
            {
                PropertyValue val = e.PreviousSelectedPropertyEnum.Property.Value;
                if(val.ForeColor != pGrid.GridForeColor)
                    updated = true;
                val.ForeColor = pGrid.GridForeColor;
            }

            if(e.PropertyEnum.hasValue())
            {
                PropertyValue val = e.PropertyEnum.Property.Value;
                Color foreCol = e.PropertyEnum.isFocused() ? pGrid2.SelectedForeColor : pGrid2.SelectedNotFocusedForeColor;
                if(val.ForeColor != foreCol)
                    updated = true;
                val.ForeColor = foreCol;
            }

            return updated;
        }

        /// <summary>
        /// Colors are set before the base handler runs, and Update() repaints at once only when
        /// UpdateForeColors reported a change. The virtual-selection id follows the real selection,
        /// then the virtual listeners are told, unless that notice is being held by
        /// SelectPropertyVirtually.
        /// </summary>
        protected override void OnPropertySelected(PropertySelectedEventArgs e)
        {
            bool updated = UpdateForeColors(e);
            if(updated) Update();
            base.OnPropertySelected(e);
            if(e.PropertyEnum.Property != null)
                _VirtuallySelectedPropertyId = e.PropertyEnum.Property.Id;
            NotifyPropertySelectedVirtually(e.PropertyEnum);
        }

        /// <summary>
        /// Switches user-displayable items to match the root object that owns the new selection.
        /// Errors are shown through handleException instead of escaping the grid's event.
        /// </summary>
        private void PropertyGrid_PropertySelected(object sender, PropertySelectedEventArgs e)
        {
            try
            {
                if(null == e.PropertyEnum || e.PropertyEnum.Property == null) return;
                selectCurrentGridRootObject(e.PropertyEnum);
            }
            catch(Exception ex)
            {
                handleException("Error handling property selected in property grid", ex);
            }
        }
        
        /// <summary>
        /// Recomputes modified flags for the changed row and its descendants, and for the
        /// replacement row when an alternative look and feel has replaced its node. A full grid
        /// pass then applies the appearance. The replacement row's tag is cast and used without a
        /// null check.
        /// </summary>
        private void PropertyGrid_UpdateModifiedAppearance(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            try
            {
                if(null == e.PropertyEnum || e.PropertyEnum.Property == null) return;
                TagInfo tag = e.PropertyEnum.Property.Tag as TagInfo;
                if(null != tag)
                {
                    tag.updateAreSelfOrDescendantsModified();
                    // If modified node was replaced by alternative look and feel, mark the replacement node as potentially modified (it will only become modified if a property was changed by editing it)
                    if(tag.Node.ReplacedNode_ != null)
                    {
                        tag = tag.Node.ReplacedNode_.AssociatedGridProperty.Tag as TagInfo;
                        tag.updateAreSelfOrDescendantsModified();
                    }
                }

                refreshModifiedAppearance_();
            }
            catch(Exception ex)
            {
                handleException("Error updating appearance in property grid", ex);
            }
        }

        /// <summary>
        /// Records the request and returns while updates are suspended, so that ResumeUpdate can
        /// replay it. Otherwise every row's TagInfo recomputes its flags before the single
        /// appearance pass, all inside one diff context.
        /// </summary>
        public void refreshModifiedAppearance()
        {
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintEnter("[XPG]refreshModifiedAppearance");

            m_hitRefreshModifiedAppearance = true;
            if(m_suspendCtr_Update > 0) return;

            BeginDiffContext();
            for(PropertyEnumerator propE = base.FirstProperty.GetDeepEnumerator(); propE != propE.RightBound; propE.MoveNext())
            {
                TagInfo tag = propE.Property.Tag as TagInfo;
                if(null != tag)
                    tag.updateAreSelfOrDescendantsModified();
            }

            refreshModifiedAppearance_();
            EndDiffContext();

            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintExit("[XPG]refreshModifiedAppearance");
        }

        /// <summary>
        /// The combined flag is true if the tree finds any change or if any provider reports a
        /// difference from its captured initial state. Every provider is asked, even after one has
        /// reported true. Like the other refreshes, the request is deferred while updates are
        /// suspended.
        /// </summary>
        public void refreshAnyHasChangedState()
        {
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintEnter("[XPG]refreshAnyHasChangedState");

            m_hitRefreshAnyHasChangedState = true;
            if(m_suspendCtr_Update > 0) return;

            BeginDiffContext();
            bool anyHasChanged = m_tree.findAnyHasChanged();
            bool providerChanged = false;
            foreach(var provider in _AnyHasChangedProviders)
                if(provider.getIsCurrentStateDifferentFromInitialState(_EditContext))
                    providerChanged = true;

            _AnyHasChanged = (anyHasChanged ? true : providerChanged);
            EndDiffContext();

            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintExit("[XPG]refreshAnyHasChangedState");
        }
        
        /// <summary>
        /// Repaints of the master and of the slaves are held while appearance is recomputed. Errors
        /// are shown, not rethrown, so both EndUpdate calls and EndDiffContext are still reached.
        /// </summary>
        private void refreshModifiedAppearance_()
        {
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintEnter("[XPG]refreshModifiedAppearance_");
            if(ISpecProfiler.IsTiming)
                ISpecProfiler.enterRegion(ProfRegion.PG_Mod_Appearance);

            BeginDiffContext();

            base.BeginUpdate();
            _Slaves.BeginUpdate();
            try
            {
                // Order matters: stale modified marks are cleared on the original nodes and on the
                // children first, then modified state is found, and only after that is the
                // appearance applied. This stops marks from an earlier pass from surviving.
                m_tree._Walker_OriginalNodeSet.walk(PropertyTree.NodeSetWalker.Task.ClearModifiedState);
                m_gridWalker.walk(PropertyTree.Walker.Task.ClearChildModifiedState);
                m_gridWalker.walk(PropertyTree.Walker.Task.FindModifiedState);
                m_gridWalker.walk(PropertyTree.Walker.Task.ApplyModifiedAppearance);
                _Slaves.ApplySlavePropertiesAppearances();
                // The any-has-changed state is recomputed last so that it sees the freshly applied
                // modified state.
                refreshAnyHasChangedState();
            }
            catch(Exception ex)
            {
                handleException("Error updating appearance in property grid", ex);
            }

            base.EndUpdate();
            _Slaves.EndUpdate();

            EndDiffContext();

            if(ISpecProfiler.IsTiming)
                ISpecProfiler.exitRegion(ProfRegion.PG_Mod_Appearance);
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintExit("[XPG]refreshModifiedAppearance_");
        }

        /// <summary>
        /// The row under the pointer is selected before any event is raised, so description-click
        /// and click handlers see it as the current selection. Both events need a row under the
        /// pointer.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Get the propertyItem under the point
            Rectangle r;
            // First select the item under the mouse!
            PropertyEnumerator propE = PropertyItemFromPoint(e.Location, out r);;
            if(null != propE)
                base.SelectProperty(propE);

            PropertyGrid.HitTests test = HitTest(e.Location);
            if(test == PropertyGrid.HitTests.Description && PropertyDescriptionClicked != null && null != propE)
                PropertyDescriptionClicked(propE);

            if(PropertyClicked != null && null != propE)
                PropertyClicked(propE, test, e);

            base.OnMouseDown(e);
        }



        /// <summary>
        /// Having any ReadOnlyIfTrueAttribute on the changed boolean row makes a fresh walker
        /// process ReadOnlyIfTrue over the whole tree, not only over this row.
        /// </summary>
        private void ensureReadOnlyIfTrue(PropertyValue prop)
        {
            System.Collections.ArrayList attrs = prop.GetAttributes(typeof(ReadOnlyIfTrueAttribute));

            if(attrs.Count > 0)
            {
                PropertyTree.Walker w = new PropertyTree.Walker(m_tree);
                w.walk(PropertyTree.Walker.Task.ProcessReadOnlyIfTrue);
            }
        }

        /// <summary>
        /// For an owner implementing ICustomDisplay, the parent row's display name and comment are
        /// rebuilt from its node's refreshed description. Nothing happens when there is no parent,
        /// when the parent has no property, or when the parent is a category. Any other parent tag
        /// has to be a TagInfo for the cast to succeed.
        /// </summary>
        private void applyCustomDisplay(PropertyEnumerator propEnum, TagInfo tag)
        {
            PropertyEnumerator parentEnum = propEnum.Parent;
            if(null == parentEnum) return;
            Property parentProp = parentEnum.Property;
            if(null == parentProp) return;

            if(parentEnum.Property.Tag is CategoryTag)
                return;

            TagInfo parentTag = (TagInfo)parentEnum.Property.Tag;
            parentTag.Node.UsedDescription.refresh();
            PropertyTree.Node.DescriptionInfo descInfo = parentTag.Node.UsedDescription;
            parentProp.DisplayName = descInfo.getDisplayName();
            parentProp.Comment = descInfo.GetAugmentedDescription();
        }
        /// <summary>
        /// For a row that is one end of an interval, re-applies the item constraint to the grid
        /// property of its conjugate end, so that the paired limit reflects the new value. Rows
        /// without a tag, without interval info or without a conjugate grid property are skipped.
        /// </summary>
        private void processMinMaxEvents(Property prop, TagInfo tag)
        {
            if(tag == null)
                return;

            PropertyTree.Node.IntervalElementInfo intervalInfo = tag.Node._IntervalElementInfo;
            if(intervalInfo == null)
                return;

            Property min = intervalInfo._Conjugate.AssociatedGridProperty;
            if(null == min)
                return;
            m_tree._ConstraintHandler.applyItemConstraint(min);
        }

        /// <summary>
        /// After a commit, an enumerable value whose type directly carries
        /// ContainsTypeConverterAttribute (inherited attributes are not looked up) raises a
        /// property-changed notification for its row. Other values, including enumerables without
        /// the attribute, raise nothing here.
        /// </summary>
        internal void Process_EndCommitChanges(CommitChangesEventArgs e)
        {
            if(e.Value is System.Collections.IEnumerable)
            {
                object[] attrs = e.Value.GetType().GetCustomAttributes(typeof(Misc.TypeManipulation.ContainsTypeConverterAttribute), false);
                if(attrs.Length > 0) Notify_PropertyChanged(new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(e.PropertyEnum));
            }
        }

        protected override void OnEndCommitChanges(CommitChangesEventArgs e)
        {
            base.OnEndCommitChanges(e);
        }

        /// <summary>
        /// Public access to the base grid's NotifyPropertyChanged; slave changes, undo/redo and
        /// enumerable commits all go through it.
        /// </summary>
        public void Notify_PropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            base.NotifyPropertyChanged(e);
        }
        public void Notify_PropertyManuallyEnabled(PropertyEnumerator propE)
        {
            if(_PropertyManuallyEnabled != null)
                _PropertyManuallyEnabled(propE);

        }
        public void Notify_PropertyChangedExternally()
        {
            if(ExternalPropertyChanged != null)
                ExternalPropertyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing while invokeUndoRedo has diff contexts suspended, or after disposal. The
        /// can-undo/redo snapshot is taken before the tree opens its context and is kept only when
        /// the tree returns true.
        /// </summary>
        public void BeginDiffContext()
        {
            if(m_suspendCtr_DiffContext > 0) return;
            if(IsDisposed) return;

            bool canUndo = this._CanUndo;
            bool canRedo = this._CanRedo;

            if(m_tree.BeginDiffContext())
            {
                this.m_diffContext_prevCanUndo = canUndo;
                this.m_diffContext_prevCanRedo = canRedo;
            }
        }
        /// <summary>
        /// Has to pair with BeginDiffContext. When the tree reports that it closed a context, the
        /// undo/redo availability events fire only for the values that differ from the snapshot.
        /// </summary>
        public void EndDiffContext()
        {
            if(m_suspendCtr_DiffContext > 0) return;
            if(IsDisposed) return;

            if(m_tree.EndDiffContext())
            {
                if(this._CanUndo != this.m_diffContext_prevCanUndo)
                    if(CanUndoChanged != null)
                        CanUndoChanged(this, EventArgs.Empty);

                if(this._CanRedo != this.m_diffContext_prevCanRedo)
                    if(CanRedoChanged != null)
                        CanRedoChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Availability snapshot taken by BeginDiffContext and compared by EndDiffContext.
        /// </summary>
        private bool m_diffContext_prevCanUndo = false, m_diffContext_prevCanRedo = false;
        /// <summary>
        /// Raised by invokeUndoRedo so that the notifications it triggers do not open or close diff
        /// contexts of their own.
        /// </summary>
        private int m_suspendCtr_DiffContext = 0;
        
        /// <summary>
        /// Brackets each edit with suspended repaint on master and slaves plus one diff context. It
        /// then mirrors parent enabling to the slaves, closes the diff, applies slave enabled state
        /// and appearance, and resumes. The profiling switches are read from the environment for
        /// each edit.
        /// </summary>
        protected override void OnPropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            bool updating = false, diffOpen = false;
            try
            {
                ISpecProfiler.IsTiming = Environment.SeriesV.PropertyGrid.Profiling_Editing.On;
                ISpecProfiler.IsTracing = Environment.SeriesV.PropertyGrid.ProfilingTracing_Editing.On;
                if(ISpecProfiler.IsTracing)
                    ISpecProfiler.PrintTraceStart();
                if(ISpecProfiler.IsTiming)
                    ISpecProfiler.clear();

                if(ISpecProfiler.IsTracing)
                    ISpecProfiler.PrintEnter("[XPG]OnPropertyChanged");
                if(ISpecProfiler.IsTiming)
                    ISpecProfiler.enterRegion(ProfRegion.PG_Paint_Prop_Changed);

                this.BeginUpdate();
                _Slaves.SuspendSlaveUpdates();
                this.BeginDiffContext();
                // Set only once all three brackets are open, so the catch block unwinds just what
                // was actually opened.
                updating = diffOpen = true;

                Property prop = e.PropertyEnum.Property;
                TagInfo tag = prop.Tag as TagInfo;
                if(tag != null && tag.IsEnableParentProperty)
                {
                    // An enable-parent row is assumed to hold a bool. Its value enables or
                    // disables the parent row in the master and in each slave.
                    bool val = (bool)prop.Value.GetValue();
                    PropertyEnumerator pe = e.PropertyEnum.Parent;
                    EnableProperty(pe, val);

                    // Every slave lookup is by the parent's id, taken before the slave loop
                    // because master rows may be removed while the slaves are processed.
                    int id = pe.Property.Id;
                    //  Do find the slave property first since properties of the master can be removed during processing properties of the slave grid
                    foreach(XPG_SlaveGrid slaveGrid in m_slaves)
                    {
                        PropertyEnumerator propE2 = slaveGrid.FindProperty(id);
                        slaveGrid.EnableProperty(propE2, val);
                    }
                }

                base.OnPropertyChanged(e);

                // The diff context is closed before the slave passes, and diffOpen is cleared so
                // that a later failure does not close it again.
                this.EndDiffContext();
                diffOpen = false;

                _Slaves.ApplySlavePropertiesEnabledState();
                _Slaves.ApplySlavePropertiesAppearances();
                _Slaves.ResumeSlaveUpdates();
                this.EndUpdate();
                updating = false;

                {
                    // Profiling output is written only when profiling was on for this edit. Both
                    // flags are then switched off, so each capture covers a single edit.
                    if(ISpecProfiler.IsTiming || ISpecProfiler.IsTracing)
                    {
                        if(ISpecProfiler.IsTiming)
                            ISpecProfiler.exitRegion(ProfRegion.PG_Paint_Prop_Changed);
                        if(ISpecProfiler.IsTracing)
                            ISpecProfiler.PrintExit("[XPG]OnPropertyChanged");

                        if(ISpecProfiler.IsTiming)
                            ISpecProfiler.show(@"C:\Selmerix\Logs\profile-edit-propertygrid.txt");
                        if(ISpecProfiler.IsTracing)
                        {
                            ISpecProfiler.dump();
                            ISpecProfiler.dumpToNextFile(@"C:\Selmerix\Logs\profile-edit-propertygrid.profile");
                        }

                        ISpecProfiler.IsTiming = false;
                        ISpecProfiler.IsTracing = false;
                    }
                }

            }
            catch(Exception ex)
            {
                // Unwinds only what is still open. The exception is rethrown when the default
                // handler returns true from Handle.
                if(diffOpen) this.EndDiffContext();
                if(updating)
                {
                    _Slaves.ResumeSlaveUpdates();
                    this.EndUpdate();
                }
                if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
            }
        }
        /// <summary>
        /// Runs first of the two PropertyChanged handlers and ignores a notification without a row,
        /// property or value. Everything it triggers runs inside one diff context.
        /// </summary>
        private void PropertyGrid_PropertyChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            if(null == e || null == e.PropertyEnum || null == e.PropertyEnum.Property || null == e.PropertyEnum.Property.Value) return;

            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintEnter("[XPG]PropertyGrid_PropertyChanged");
            if(ISpecProfiler.IsTiming)
                ISpecProfiler.enterRegion(ProfRegion.PG_Prop_Chg_Hand);

            BeginDiffContext();

            Property prop = e.PropertyEnum.Property;
            PropertyValue value = e.PropertyEnum.Property.Value;
            object obj = value.GetValue();
            
            // Only boolean values can drive ReadOnlyIfTrue, so only they trigger that pass.
            if(obj is bool)
                ensureReadOnlyIfTrue(value);

            TagInfo tag = prop.Tag as TagInfo;
            if(tag != null)
            {
                object owner = tag.Node.Property.Owner;
                if(owner is ICustomDisplay)
                    applyCustomDisplay(e.PropertyEnum, tag);

                // Changed by item constraints
                processMinMaxEvents(prop, tag);

                //  If look and feel was changed, the tag may be replaced by the tag for the alternative look and feel. But the tag was retrieved before any replacement, and we must therefore call this property modified on the tag that was actually found.
                if(tag.RequireVisibilityRefreshOnModified)
                    refreshVisibilities();
                // Display names are refreshed only for rows flagged to need it, because the
                // refresh walks the whole tree.
                if(tag.RequireDisplayNameRefreshOnModified)
                    refreshDisplayNames();


            }

            EndDiffContext();
            
            if(ISpecProfiler.IsTiming)
                ISpecProfiler.exitRegion(ProfRegion.PG_Prop_Chg_Hand);
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintExit("[XPG]PropertyGrid_PropertyChanged");
        }


        // Find the nearest object implementing the interface with type T. Start at the node for the selected file, and if it does not exist, find the nearest ancestor.
        public static T findThisOrAncestorImplementing<T>(PropertyEnumerator p, bool dontSearchAncestor, out IPropertyDescriptionCompanion companion)
            where T : class
        {
            return PropertyTree.findThisOrAncestorImplementing<T>(p, dontSearchAncestor, out companion);
        }
        // Find the nearest object implementing the interface with type T. Start at the node for the selected file, and if it does not exist, find the nearest ancestor.
        public static T findThisOrAncestorImplementing<T>(PropertyEnumerator p, out IPropertyDescriptionCompanion companion)
            where T : class
        {
            // Passes false for dontSearchAncestor, so ancestors are searched when the row itself
            // does not match.
            return PropertyTree.findThisOrAncestorImplementing<T>(p, false, out companion);
        }
        // Find the nearest object implementing the interface with type T. Start at the node for the selected file, and if it does not exist, find the nearest ancestor.
        public static T findThisOrAncestorImplementing<T>(PropertyEnumerator p)
            where T : class
        {
            // Same search as the overload above, without returning the description companion.
            return PropertyTree.findThisOrAncestorImplementing<T>(p, false);
        }


        /// <summary>
        /// Starts with every root marked unselected, then marks the root that owns pCurrent. In
        /// Selected mode only that root's displayables are visible; in All mode every one is.
        /// Example: with roots A and B and the current row under B, Selected mode hides A's items
        /// and shows B's. Each root may occur only once in the list, since Dictionary.Add throws on
        /// a duplicate key.
        /// </summary>
        public void selectCurrentGridRootObject(PropertyEnumerator pCurrent)
        {
            List<IGridRootObject> roots = m_tree.getRootObjects();
            Dictionary<IGridRootObject,bool> selectedRoots = new Dictionary<IGridRootObject,bool>(roots.Count);
            foreach(var item in roots)
                selectedRoots.Add(item, false);
            {
                IGridRootObject gridRootObject = PropertyTree.findGridRootObject(pCurrent);
                if(null != gridRootObject)
                    selectedRoots[gridRootObject] = true;
                foreach(var item in roots)
                {
                    if(item.UserDisplayableItems != null)
                        foreach(var displayable in item.UserDisplayableItems)
                            displayable.Visible = (this.UIDisplayablesMode == ShowUIDisplayablesMode.Selected ? selectedRoots[item] : true);
                }
            }
        }

        /// <summary>
        /// Defaults to All, the first enum value, until set.
        /// </summary>
        public ShowUIDisplayablesMode
            UIDisplayablesMode{get; set;}

        /// <summary>
        /// Re-parenting may move the grid to another form, so the FormClosed hook is re-pointed.
        /// </summary>
        private void PropertyGrid_ParentChanged(object sender, EventArgs e)
        {
            setFormClosedEventHandler();
        }
        
        /// <summary>
        /// Created by create() over m_tree and set to null on dispose.
        /// </summary>
        private PropertyTree.Walker
            m_gridWalker = null;
        
        /// <summary>
        /// Records a refreshEnabledStates request made while updates are suspended.
        /// </summary>
        private bool m_hitRefreshEnabledStates = false;
        /// <summary>
        /// Recomputes tree visibility, then applies the display mode to rows that CompanionEditor
        /// applies to. ShowAll passes false to ShowProperty for each of them. Editor passes
        /// CompanionEditor.Show, treating null as true. Normal leaves them as they are. The slaves
        /// are updated and listeners notified last, after all rows have their final state.
        /// </summary>
        public void refreshVisibilities()
        {
            if(Misc.Intellispec.ISpecProfiler.IsTracing)
                Misc.Intellispec.ISpecProfiler.PrintEnter("[XPG]refreshVisibilities");

            m_hitRefreshVisibilities = true;
            if(m_suspendCtr_Update > 0) return;

            base.BeginUpdate();

            m_tree.refreshVisibility();
            switch(this._DisplayMode)
            {
                case PropertyGridDisplayMode.ShowAll:
                    for(PropertyEnumerator p = base.FirstProperty.GetDeepEnumerator(); p != p.RightBound; p.MoveNext())
                    {
                        if(CompanionEditor.AppliesTo(p)) ShowProperty(p, false);
                    }
                    break;
                case PropertyGridDisplayMode.Editor:
                    for(PropertyEnumerator p = base.FirstProperty.GetDeepEnumerator(); p != p.RightBound; p.MoveNext())
                    {
                        if(CompanionEditor.AppliesTo(p)) ShowProperty(p, CompanionEditor.Show(p) ?? true);
                    }
                    break;
                case PropertyGridDisplayMode.Normal:
                    break;
            }

            _Slaves.ApplySlavePropertiesVisibility();

            NotifyVisibility();
            
            base.EndUpdate();
            
            if(Misc.Intellispec.ISpecProfiler.IsTracing)
                Misc.Intellispec.ISpecProfiler.PrintExit("[XPG]refreshVisibilities");
        }
        /// <summary>
        /// Deferred like the other refreshes while suspended. Otherwise the tree recomputes enabled
        /// states and the slaves copy them inside one base update.
        /// </summary>
        public void refreshEnabledStates()
        {
            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]refreshEnabledStates");

            m_hitRefreshEnabledStates = true;
            if(m_suspendCtr_Update > 0) return;

            base.BeginUpdate();
            m_tree.refreshEnabledStates();

            _Slaves.ApplySlavePropertiesEnabledState();
            
            base.EndUpdate();

            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]refreshEnabledStates");
        }

        private bool m_hitRefreshDisplayNames = false;
        /// <summary>
        /// Deferred while suspended. Otherwise the tree rebuilds display names and the slaves copy
        /// them.
        /// </summary>
        public void refreshDisplayNames()
        {
            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]refreshDisplayNames");

            m_hitRefreshDisplayNames = true;
            if(m_suspendCtr_Update > 0) return;

            base.BeginUpdate();
            m_tree.refreshDisplayNames();
            _Slaves.ApplySlavePropertiesDisplayName();
            base.EndUpdate();

            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]refreshDisplayNames");
        }

        private bool m_hitRefreshDescriptions = false;
        /// <summary>
        /// Deferred while suspended. Otherwise the tree rebuilds descriptions and the slaves copy
        /// them.
        /// </summary>
        public void refreshDescriptions()
        {
            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintEnter("[XPG]refreshDescriptions");

            m_hitRefreshDescriptions = true;
            if(m_suspendCtr_Update > 0) return;

            base.BeginUpdate();
            m_tree.refreshDescriptions();
            _Slaves.ApplySlavePropertiesDescription();
            base.EndUpdate();

            if(ISpecProfiler.IsTracing) ISpecProfiler.PrintExit("[XPG]refreshDescriptions");
        }

        /// <summary>
        /// Records a refreshVisibilities request made while updates are suspended.
        /// </summary>
        private bool m_hitRefreshVisibilities = false;
        
        /// <summary>
        /// While the suspender is active the notification is only marked as hit. The suspender was
        /// built in the constructor around this same method.
        /// </summary>
        private void NotifyVisibility()
        {
            if(m_suspender_NotifyVisibility.Suspended)
            {
                m_suspender_NotifyVisibility.MarkHit();
                return;
            }

            if(_VisibilitiesRefreshed != null)
                _VisibilitiesRefreshed();
        }

        /// <summary>
        /// Nesting depth of SuspendUpdate. Every refresh method records its request and returns
        /// while this is above zero.
        /// </summary>
        private int m_suspendCtr_Update = 0;

        private readonly Suspender m_suspender_NotifyVisibility;
        /// <summary>
        /// If update was suspended due to calls to SuspendUpdate(), the state must be applied when ResumeUpdate() is called.
        /// </summary>
        private bool m_hitRefreshModifiedAppearance = false;
        private bool m_hitRefreshAnyHasChangedState = false;
        /// <summary>
        /// Only the outermost call begins a base update; nested calls just count. Example: two
        /// calls give one BeginUpdate and a depth of 2.
        /// </summary>
        public void SuspendUpdate()
        {
            if(0 == m_suspendCtr_Update)
            {
                base.BeginUpdate();
            }

            ++m_suspendCtr_Update;
        }
        /// <summary>
        /// Inner calls only decrement. The outermost call, with the depth already back at zero so
        /// the refresh methods run, replays the recorded requests in order: enabled states,
        /// visibilities, names, descriptions, then modified appearance or otherwise
        /// any-has-changed. It then updates slave appearance and resumes notifications. The flags
        /// are cleared afterwards, and the base update opened by the first SuspendUpdate is ended.
        /// </summary>
        public void ResumeUpdate()
        {
            --m_suspendCtr_Update;
            if(m_suspendCtr_Update > 0) return;
            
            // Keeps refreshVisibilities from notifying listeners in the middle of the replay.
            m_suspender_NotifyVisibility.Suspend();

            _Slaves.SuspendSlaveUpdates();
            // Apply the state as it has accumulated while suspended
            if(m_hitRefreshEnabledStates)
            {
                refreshEnabledStates();
            }

            if(m_hitRefreshVisibilities)
            {
                refreshVisibilities();
            }

            if(m_hitRefreshDisplayNames)
            {
                refreshDisplayNames();
            }

            if(m_hitRefreshDescriptions)
            {
                refreshDescriptions();
            }

            // The appearance refresh already recomputes the any-has-changed state at its end, so
            // the separate refresh runs only when appearance was not requested.
            if(m_hitRefreshModifiedAppearance)
            {
                refreshModifiedAppearance();

            } else if(m_hitRefreshAnyHasChangedState)
                refreshAnyHasChangedState();
            _Slaves.ApplySlavePropertiesAppearances();

            _Slaves.ResumeSlaveUpdates();

            m_suspender_NotifyVisibility.Resume();
            
            // Finish by reseting flags for hits
            m_hitRefreshEnabledStates = false;
            m_hitRefreshDisplayNames = false;
            m_hitRefreshDescriptions = false;
            m_hitRefreshVisibilities = false;
            m_hitRefreshModifiedAppearance = false;
            m_hitRefreshAnyHasChangedState = false;

            base.EndUpdate();
        }
        
        /// <summary>
        /// Runs all six refreshes in sequence; any of them is only recorded if SuspendUpdate is
        /// active.
        /// </summary>
        public void RefreshAllStates()
        {
            refreshEnabledStates();
            refreshVisibilities();
            refreshDisplayNames();
            refreshDescriptions();
            refreshModifiedAppearance();
            refreshAnyHasChangedState();
        }

        /// <summary>
        /// Applies one undo or redo step and then brings the master, the slaves and any open
        /// in-place editor in line with the restored values. The diff is first rendered into a
        /// recorder so it can be logged if the step fails. Any failure, including an unexpected
        /// result, is logged and rethrown as InternalError.
        /// </summary>
        public void invokeUndoRedo(UndoRedo undoRedo)
        {
            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintEnter("[XPG]invokeUndo");

            Misc.Text.Message.Recorder contextStack = new Misc.Text.Message.Recorder();

            m_tree._Diff.Show(new Indent(3), delegate(Indent indent, string fmt, object[] args)
                {
                    contextStack.add(indent.IndentLevel, Msg.L(String.Format(fmt, args)));
                });
            bool diffContextSuspended = false;
            try
            {
                // Suspends diff contexts so that the change notifications raised below do not
                // record new undo steps.
                ++m_suspendCtr_DiffContext;
                diffContextSuspended = true;

                bool canUndo = this._CanUndo;
                bool canRedo = this._CanRedo;

                PGDiffUndo diffCtx = new PGDiffUndo();
                // The diff reports the ids it touched in diffCtx. Only Restored and NoMoreContexts
                // count as success.
                UndoRedoResult retval = (undoRedo == UndoRedo.Undo ? m_tree._Diff.Undo(diffCtx) : m_tree._Diff.Redo(diffCtx));
                switch(retval)
                {
                    case UndoRedoResult.Restored:
                    case UndoRedoResult.NoMoreContexts:

                        foreach(int id in diffCtx._TouchedIDs)
                        {
                            PropertyEnumerator propE = FindProperty(id);
                            Notify_PropertyChanged(new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(propE));

                            // Apply the restored value to the slave grids
                            if(null != propE && propE.Property != null && propE.Property.Value != null)
                            {
                                object propValMaster = propE.Property.Value.GetValue();

                                foreach(XPG_SlaveGrid slaveGrid in m_slaves)
                                {
                                    PropertyEnumerator propESlave = slaveGrid.FindProperty(id);
                                    if(null != propESlave && propESlave.Property != null && propESlave.Property.Value != null)
                                    {
                                        // Master notification is suspended while the slave value
                                        // is written, so Slave_PropertyChanged does not echo the
                                        // change back to the master.
                                        slaveGrid.SuspendNotifyMaster();
                                        propESlave.Property.Value.SetValue(propValMaster);
                                        slaveGrid.ResumeNotifyMaster();
                                    }
                                }
                            }
                        }
                        Notify_PropertyChangedExternally();

                        if(Environment.SeriesV.PropertyGrid.UndoContextTracing.On)
                            m_tree._Diff.Show();
                        
                        // Diff contexts are resumed before the availability comparison, and the
                        // flag is cleared so that the catch does not decrement a second time.
                        --m_suspendCtr_DiffContext;
                        diffContextSuspended = false;

                        if(this._CanUndo != canUndo)
                            if(CanUndoChanged != null)
                                CanUndoChanged(this, EventArgs.Empty);

                        if(this._CanRedo != canRedo)
                            if(CanRedoChanged != null)
                                CanRedoChanged(this, EventArgs.Empty);

                        
                        // An open in-place editor is first set to the node's restored value and
                        // only then committed, so that it does not write back the text it was
                        // showing.
                        if(null != InPlaceControl)
                        {
                            IInPlaceControl inPlaceControl = (IInPlaceControl)InPlaceControl;
                            Property prop = inPlaceControl.OwnerPropertyEnumerator.Property;
                            TagInfo tag = (TagInfo)prop.Tag;

                            // Update value in show original value mode
                            object val = tag.Node.getValue();
                            prop.Value.SetValue(val);

                            // Commit value - must be done after showing original value, to avoid that CustomDrawManager uses the value the user just entered
                            inPlaceControl.CommitChanges(true);
                        }

                        break;
                    default:
                        // Caught by the handler below, which logs it and wraps it in
                        // InternalError.
                        throw new AssertionFailedException("Undo failed");
                }
            }
            catch(Exception ex)
            {
                // Restores the suspension counter only when this call still holds it.
                if(diffContextSuspended)
                    --m_suspendCtr_DiffContext;
                Log.writeIntErr(Msg.L("@Undo/Redo failed for {0}", undoRedo));
                Log.writeIntErr(Msg.L("@Context stack on call:"));
                contextStack.writeToLog();
                throw new InternalError(String.Format("Undo/Redo failed for {0}.", undoRedo), ex);
            }

            if(ISpecProfiler.IsTracing)
                ISpecProfiler.PrintExit("[XPG]invokeUndo");
        }
        
        public void invokeUndo()
        {
            invokeUndoRedo(UndoRedo.Undo);
        }
        public void invokeRedo()
        {
            invokeUndoRedo(UndoRedo.Redo);
        }

        /// <summary>
        /// Registers the same factory, editor and visibility-context provider for each listed type.
        /// </summary>
        public void RegisterDescriptionCompanion(IEnumerable<Type> types, IPropertyDescriptionCompanionProviderFactory companionProviderFactory, IPropertyDescriptionCompanionEditor companionEditedBy, IPropertyDescriptionVisibilityContextProvider visibilityContextProvidedBy)
        {
            foreach(Type t in types)
                m_descriptionCompanions.Register(t, companionProviderFactory, companionEditedBy, visibilityContextProvidedBy);
        }

        /// <summary>
        /// Keeps the icon on at most one row: the icon is first removed from every row that shows
        /// it, then set on the given row and copied to the slaves. If no row has the id, the icon
        /// ends up removed everywhere and the slaves are not refreshed.
        /// </summary>
        public void SetUniqueMarkerDescriptionIcon(int propertyID, PoolIcon ico)
        {
            for(PropertyEnumerator propE = FirstProperty.GetDeepEnumerator(); propE != propE.RightBound; propE.MoveNext())
            {
                if((Property)null != propE.Property && (int)ico == propE.Property.ImageIndex)
                    propE.Property.ImageIndex = -1;
            }
            
            PropertyEnumerator q = FindProperty(propertyID);
            if(null == q.Property)
                return;
            
            q.Property.ImageIndex = (int)ico;
            ApplyDescriptionIconsToSlave();
        }
        
        private void ApplyDescriptionIconsToSlave()
        {
            _Slaves.ApplySlavePropertiesAppearances();
        }
        /// <summary>
        /// Rebuilds the tree for new root objects inside one base update. Providers capture their
        /// initial state before the tree is rebuilt, and _AnyHasChanged is reset to false, which
        /// raises the event if it was true. Declaration order and then processing order are derived
        /// from the new roots. endSetup is expected to follow.
        /// </summary>
        public void SetObjects(IEnumerable<GridRootObjectInfo> rootObjects, IEditContext editContext, IEnumerable<IAnyHasChangedProvider> anyHasChangedProviders)
        {
            base.BeginUpdate();

            check();
            ArgumentCheck.FailOnNullR(0, rootObjects);
            _EditContext = (editContext != null ? editContext : EditContext.Empty);
            _AnyHasChangedProviders = new List<IAnyHasChangedProvider>();
            if(anyHasChangedProviders != null)
                _AnyHasChangedProviders.AddRange(anyHasChangedProviders);
            foreach(var provider in _AnyHasChangedProviders)
                provider.setInitialState(_EditContext);

            List<GridRootObjectInfo> roots = new List<GridRootObjectInfo>(rootObjects);
            m_tree.recreate(roots);

            _AnyHasChanged = false;

            DeclarationOrderFinder finder = new DeclarationOrderFinder();
            finder.MarkExecutionOrder(this, m_tree.getRootObjects());
            _ProcessingOrderProvider.FindProcessingOrder(this);

            base.EndUpdate();
        }
        
        /// <summary>
        /// Finishes a SetObjects call: names, descriptions, enabled states and visibility are
        /// computed, and the displayables are matched to the selection. ResetDiff follows, so that
        /// these setup changes cannot be undone, and grid views are told last.
        /// </summary>
        public void endSetup()
        {
            base.BeginUpdate();
            
            base.SuspendLayout();
            this.refreshDisplayNames();
            this.refreshDescriptions();
            this.refreshEnabledStates();
            this.refreshVisibilities();
            selectCurrentGridRootObject(SelectedPropertyEnumerator);

            m_tree.ResetDiff();
            base.ResumeLayout();
            base.EndUpdate();
            _GridViews.NotifyMasterGridSetupDone();
        }
        
        // MUST be public for Visual Studio designer
        public new object SelectedObject
        {
            get
            {
                return base.SelectedObject;
            }
            set
            {
                setDynamicPropertiesObject(value);
            }
        }
        
        /// <summary>
        /// At runtime a null object throws ArgumentNullException and an object that is not an
        /// IGridRootObject throws ArgumentException.
        /// </summary>
        public void setDynamicPropertiesObject(object o)
        {
            if(RuntimeUtils.IsDesignTime())
            {
                initExampleForDesigner();
                return;
            } else
            {
                if(o == null)
                    throw new System.ArgumentNullException();

                // Casts for grid root objects
                IGridRootObject p = o as IGridRootObject;
                if(null == p)
                    throw new System.ArgumentException(String.Format("In non-designer mode, the selected object must have type {0}.", Reflection.Name.getVerbose(typeof(IGridRootObject))));
                
                _AnyHasChanged = false;
            }
        }

        /// <summary>
        /// Loads the sample content on demand, at runtime as well.
        /// </summary>
        public void setExampleObject()
        {
            initExampleForDesigner();
        }

        public XPG_GridViews _GridViews
        {
            get
            {
                return m_gridViews;
            }
        }

        public XPG_Slaves _Slaves
        {
            get { return m_slaves; }
        }

        #region Slaves

        /// <summary>
        /// Routes each new slave's changes back through the master.
        /// </summary>
        private void Event_SlaveAdded(XPG_SlaveGrid slave)
        {
            slave.PropertyChanged += new PropertyGrid.PropertyChangedEventHandler(Slave_PropertyChanged);
        }
        /// <summary>
        /// Maps the slave's row to the master row with the same id and re-raises the change there,
        /// so master-side handlers and undo recording run.
        /// </summary>
        private void Slave_PropertyChanged(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            PropertyEnumerator slaveMasterProp = base.FindProperty(e.PropertyEnum.Property.Id);
            Notify_PropertyChanged(new VisualHint.SmartPropertyGrid.PropertyChangedEventArgs(slaveMasterProp));
        }

        #endregion

        private readonly XPG_GridViews
            m_gridViews;
        private readonly XPG_Slaves m_slaves;

        private bool disposed;
        /// <summary>
        /// The disposed flag makes later calls skip the cleanup but still reach base.Dispose.
        /// Cleanup unhooks the form, clears the base grid, destroys the tree and drops references,
        /// so that _CanUndo and _CanRedo return false afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(!disposed)
            {
                if(disposing)
                {
                    if(m_formClosedEventHandledForm != null)
                        m_formClosedEventHandledForm.FormClosed -= new FormClosedEventHandler(frm_FormClosed);
                    
                    base.Clear();
                    if(m_tree != null)
                        m_tree.destroy();
                    
                    visibilityAnswer = null;
                    m_tree = null;
                    m_gridWalker = null;
                    m_customDrawManager = null;
                    m_formClosedEventHandledForm = null;
                }
                disposed = true;
                TraceLine("SPG {0} disposed", m_ID);
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Defaults read from environment switches; ShowDiagnostics is the constant false.
        /// </summary>
        public static class Settings
        {
            private const bool m_showDiagnostics = false;
            internal static int MaxButtonCountDefault { get { return Environment.SeriesV.PropertyGrid.MaxButtons.Value; } }
            /// <summary>
            /// Reads the limit from the row's descriptor attributes.
            /// </summary>
            internal static int getMaxButtonCount(PropertyEnumerator p)
            {
                Property prop = p.Property;
                PropertyGrid pGrid = prop.ParentGrid as PropertyGrid;

                return getMaxButtonCount(pGrid, prop.Value.PropertyDescriptor, null);
            }

            /// <summary>
            /// Uses attrs when given, otherwise the descriptor's attributes. A
            /// MaxButtonCountAttribute found there overrides the environment default. Example: an
            /// attribute with 3 yields 3; with no attribute the default is returned.
            /// </summary>
            internal static int getMaxButtonCount(PropertyGrid pg, PropertyDescriptor prop, List<Attribute> attrs)
            {
                int retVal = MaxButtonCountDefault;

                SmartPropertyGridExtendedLib.Attributes.MaxButtonCountAttribute attr =
                    (attrs != null
                    ? attrs.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.MaxButtonCountAttribute>()
                    : prop.Attributes.FindSingleOfBase<SmartPropertyGridExtendedLib.Attributes.MaxButtonCountAttribute>());
                if(null != attr) retVal = attr.MaxButtonCount;

                return retVal;
            }

            public static bool ShowDebugInfoInCommentsArea { get { return Environment.SeriesV.PropertyGrid.ShowDebugInfoInCommentsArea.On; } }
            public static bool ShowDiagnostics { get { return m_showDiagnostics; } }
            public static bool ShowDemoIcons_Description{ get{ return Environment.SeriesV.PropertyGrid.ShowDemoIcons_Description.On; } }
        }

        /// <summary>
        /// Typed wrapper around a string key. Conversion from a string has to be explicit;
        /// conversion back is implicit, and converting a null key to a string throws
        /// NullReferenceException.
        /// </summary>
        public class ContextKey
        {
            private readonly string key;
            public string Value { get { return key; } }

            public ContextKey(string key)
            {
                this.key = key;
            }

            public static explicit operator ContextKey(string key)
            {
                return new ContextKey(key);
            }

            public static implicit operator string(ContextKey k)
            {
                return k.Value;
            }

            public override string ToString()
            {
                return Value;
            }
        }

        /// <summary>
        /// Returns null for a null value. Otherwise it collects, for each attribute type registered
        /// in CustomAttributes, every attribute of that type into one list.
        /// </summary>
        public static class Helpers
        {
            public static List<Attribute> getAttributes(PropertyValue prop)
            {
                if(prop == null)
                    return null;

                List<Attribute> attrs = new List<Attribute>();
                foreach(System.Collections.DictionaryEntry entry in prop.CustomAttributes)
                    attrs.AddRange(prop.GetAttributes((Type)entry.Key).ToGenericList<Attribute>());

                return attrs;
            }
        }

        /// <summary>
        /// Marker attribute. The nested delegate is the shape of the visibility callback passed to
        /// create().
        /// </summary>
        public class AskVisibilityAttribute : Attribute
        {
            public AskVisibilityAttribute()
            {
            }

            public delegate bool VisibilityQuestion(object owner, PropertyDescriptor prop);
        }

        /// <summary>
        /// Text label for a grid row, built from its source. Example: inserted name "Extra" with
        /// typed path "A.B" gives "[Inserted]Extra.A.B". Root objects combine type name, "#",
        /// unique key, "#." and the readable category title.
        /// </summary>
        public class GridItemLabel
        {
            private readonly string m_label;

            public GridItemLabel(string insertedName, Misc.Reflection.PropertyItem item)
            {
                m_label = "[Inserted]" + insertedName + "." + item.getTypedPath();
            }
            public GridItemLabel(Misc.Reflection.PropertyItem item)
            {
                m_label = item.getTypedPath();
            }
            public GridItemLabel(CategoryAttribute catAttr)
            {
                m_label = Utilities.Helpers.GetCategoryDisplayName(catAttr);
            }
            public GridItemLabel(IGridRootObject rootObject)
            {
                m_label = Reflection.Name.get(rootObject.GetType()) + "#" + rootObject.UniqueGridRootObjectKey + "#." + rootObject.GridRootObjectCategoryTitle.makeHumanReadableString(Msg.Mode.BasicInfo);
            }

            public string Label { get { return m_label; } }

            public override string ToString()
            {
                return m_label;
            }

            public static implicit operator string(GridItemLabel label)
            {
                return label.Label;
            }
        }

        /// <summary>
        /// Per-row state shared by category and value tags: visibility, enabled state, modified
        /// flags, the processing flags and the row's copies in the slave grids. Each instance gets
        /// a process-wide unique id from a thread-safe counter.
        /// </summary>
        public abstract class GridTag
        {
            private readonly Property m_property;

            public abstract bool IsSelfModified { get; }
            public abstract GridItemLabel Label { get; }

            public Property _Property { get { return m_property; } }
            public bool HasModifiedChild { get; set; }
            public bool AppearsModified { get; set; }
            public virtual bool CanAppearModified { get { return true; } }
            /// <summary>
            /// By default a row takes part in undo/redo exactly when it can appear modified.
            /// </summary>
            public virtual bool CanUndoRedo { get { return CanAppearModified; } }
            public virtual bool? IsVisible { get; set; }
            public bool? IsEnabled { get; set; }
            public bool ProcessingManualEnable { get; set; }
            public bool IsProcessed { get; set; }
            public Property EnabledProperty { get; internal set; }

            public int _DeclarationOrderID
            {
                get { return m_declOrderID; }
                internal set { m_declOrderID = value; }
            }
            /// <summary>
            /// -1 until DeclarationOrderFinder assigns an order.
            /// </summary>
            private int m_declOrderID = -1;

            private List<Property> m_slaveProperties = new List<Property>();
            private readonly int id = getNextID();

            public GridTag(Property property)
            {
                m_property = property;
            }

            internal ViewTagInfo _ViewTagInfo { get; set; }

            /// <summary>
            /// Looks up this row's parent in its own grid and returns the row with the same id in
            /// the given slave. It returns null when the row has no parent.
            /// </summary>
            public PropertyEnumerator GetSlaveParent(XPG_SlaveGrid slaveGrid)
            {
                PropertyEnumerator propE = _Property.ParentGrid.FindProperty(_Property.Id);
                if(!propE.HasParent)
                    return null;

                return slaveGrid.FindProperty(propE.Parent.Property.Id);
            }

            /// <summary>
            /// Matched by grid reference; at most one entry per slave can exist, because
            /// AddSlaveProperty refuses a second one.
            /// </summary>
            public Property GetSlaveProperty(XPG_SlaveGrid slaveGrid)
            {
                foreach(Property slaveProp in m_slaveProperties)
                {
                    if(object.ReferenceEquals(slaveProp.ParentGrid, slaveGrid))
                        return slaveProp;
                }

                return null;
            }

            public IEnumerable<Property> GetSlaveProperties()
            {
                return m_slaveProperties;
            }

            /// <summary>
            /// Throws if the property does not belong to a slave grid, or if that slave already has
            /// a registered copy.
            /// </summary>
            public void AddSlaveProperty(Property slaveGridProperty)
            {
                XPG_SlaveGrid slaveGrid = slaveGridProperty.ParentGrid as XPG_SlaveGrid;
                if(null == slaveGrid)
                    throw new InvalidOperationException("The passed property is not a property of a slave grid");

                Property existing = GetSlaveProperty(slaveGrid);
                if(null != existing)
                    throw new InvalidOperationException(String.Format("A slave property {0} has already been added for the slave grid", existing.Name));

                m_slaveProperties.Add(slaveGridProperty);
            }

            /// <summary>
            /// Drops every copy that belongs to the given slave. Properties whose grid is not a
            /// slave are kept.
            /// </summary>
            public void RemoveSlavesForGrid(XPG_SlaveGrid grid)
            {
                m_slaveProperties.RemoveAll(delegate(Property prop)
                    {
                        XPG_SlaveGrid slaveGrid = prop.ParentGrid as XPG_SlaveGrid;
                        if(null == slaveGrid)
                            return false;
                        return object.ReferenceEquals(grid, slaveGrid);
                    });
            }

            public int ID { get { return id; } }

            /// <summary>
            /// Interlocked.Increment on a field starting at -1, so the first id is 0 and concurrent
            /// creations never share one.
            /// </summary>
            private static int getNextID()
            {
                return System.Threading.Interlocked.Increment(ref prevID);
            }
            private static int prevID = -1;
        }

        /// <summary>
        /// Tag for category rows. These rows are never modified themselves, and their title, parent
        /// and label stay null when the single-argument constructor is used.
        /// </summary>
        public class CategoryTag : GridTag
        {
            private readonly MsgF m_title;
            private readonly CategoryTag m_parent;
            private readonly GridItemLabel m_label;

            public CategoryTag(Property property)
                : base(property)
            {
            }

            public CategoryTag(Property property, MsgF title, CategoryTag parent, GridItemLabel label)
                : base(property)
            {
                m_title = title;
                m_parent = parent;
                m_label = label;
            }

            public override bool IsSelfModified { get { return false; } }
            public MsgF Title { get { return m_title; } }
            public CategoryTag Parent { get { return m_parent; } }
            public override GridItemLabel Label { get { return m_label; } }

            public override string ToString()
            {
                return string.Concat((Parent != null ? Parent.Title.ToString() : "(null)"), "->", Title);
            }
        }

        /// <summary>
        /// Top-level category. Its label comes from the readable title, and it collects the root
        /// objects listed under it.
        /// </summary>
        public class RootCategoryTag : CategoryTag
        {
            public List<IGridRootObject> _RootObjects { get { return m_rootObject; } }
            private readonly List<IGridRootObject> m_rootObject = new List<IGridRootObject>();

            public RootCategoryTag(Property property, MsgF title)
                : base(property, title, null, new GridItemLabel(new CategoryAttribute(title.makeHumanReadableString(Msg.Mode.BasicInfo))))
            {
            }
        }

        /// <summary>
        /// Category row for one root object, titled and labelled from that object and parented
        /// under a root category.
        /// </summary>
        public class RootObjectCategoryTag : CategoryTag
        {
            private readonly IGridRootObject m_rootObject;

            public RootObjectCategoryTag(Property property, IGridRootObject rootObject, RootCategoryTag parent)
                : base(property, rootObject.GridRootObjectCategoryTitle, parent, new GridItemLabel(rootObject))
            {
                m_rootObject = rootObject;
            }

            public IGridRootObject RootObject { get { return m_rootObject; } }
        }

        /// <summary>
        /// Tag for value rows. It links the row to its tree node, keeps the attribute lists and
        /// holds the displayed strings that decide whether the row counts as modified.
        /// </summary>
        public class TagInfo : GridTag
        {
            private readonly GridItemLabel m_label;
            private bool m_canAppearModifiedDirty;
            private List<Attribute> originalAttributes;
            private List<Attribute> addedAttributes;
            private List<Attribute> m_creationAttributes;
            private bool m_isSelfModified;
            private bool m_canAppearModified = true;
            private bool m_allowValueEdit = true;

            public TagInfo(Property property, GridItemLabel label)
                : base(property)
            {
                m_label = label;
            }

            public override GridItemLabel Label { get { return m_label; } }

            /// <summary>
            /// Copies on both get and set, so callers cannot change the stored list. Setting marks
            /// CanAppearModified for recomputation. The list has to have been set before it is
            /// read, since copying null throws ArgumentNullException.
            /// </summary>
            public List<Attribute> OriginalAttributes
            {
                get { return new List<Attribute>(originalAttributes); }
                set
                {
                    originalAttributes = new List<Attribute>(value);
                    m_canAppearModifiedDirty = true;
                }
            }

            public List<Attribute> AddedAttributes
            {
                get { return new List<Attribute>(addedAttributes); }
                set
                {
                    addedAttributes = new List<Attribute>(value);
                    m_canAppearModifiedDirty = true;
                }
            }

            public List<Attribute> CreationAttributes
            {
                get { return new List<Attribute>(m_creationAttributes); }
                set { m_creationAttributes = new List<Attribute>(value); }
            }

            /// <summary>
            /// Original attributes followed by added ones, as a fresh list on each call.
            /// </summary>
            public List<Attribute> CurrentAttributes
            {
                get
                {
                    List<Attribute> attrs = OriginalAttributes;
                    attrs.AddRange(AddedAttributes);
                    return attrs;
                }
            }

            /// <summary>
            /// Matches the exact runtime type, not derived types, and returns the first match, so
            /// an original attribute wins over an added one.
            /// </summary>
            public Attribute GetCurrentAttribute(Type attributeType)
            {
                foreach(Attribute attr in CurrentAttributes)
                {
                    if(attr != null && attr.GetType() == attributeType)
                        return attr;
                }

                return null;
            }

            /// <summary>
            /// Computed lazily and cached until the attribute lists are set again. A
            /// NoUndoRedoApplyAppearanceAttribute in the current attributes makes it false.
            /// </summary>
            public override bool CanAppearModified
            {
                get
                {
                    if(m_canAppearModifiedDirty)
                    {
                        m_canAppearModified = null == GetCurrentAttribute(typeof(SmartPropertyGridExtendedLib.Attributes.NoUndoRedoApplyAppearanceAttribute));
                        m_canAppearModifiedDirty = false;
                    }
                    return m_canAppearModified;
                }
            }

            public string OriginalDisplayed { get; set; }
            public string[] ValueStore { get; set; }
            public bool IsEnableParentProperty { get; internal set; }
            public string CurrentDisplayed { get; set; }

            /// <summary>
            /// Text form of the value shown by the node's look and feel, "(null)" for null.
            /// Multi-value and interval rows prefix the owning value. Example: multi-value 3 with
            /// element "x" gives "3 [x]".
            /// </summary>
            public string getCurrentDisplayed()
            {
                object value = Node.UsedLookAndFeel.Property.getValue();
                string displayed = (value != null ? value.ToString() : "(null)");

                PropertyTree.Node multiValueNode = Node.AssociatedWithMultiValueProperty;
                if(multiValueNode != null)
                    return string.Format("{0} [{1}]", multiValueNode.Property.getValue(), displayed);

                PropertyTree.Node.IntervalElementInfo intervalInfo = Node._IntervalElementInfo;
                if(intervalInfo != null)
                    return string.Format("{0} [{1}]", intervalInfo._IntervalNode.getValue(), displayed);

                return displayed;
            }

            public override bool IsSelfModified { get { return m_isSelfModified; } }

            /// <summary>
            /// Modification is textual: the row counts as modified when its current displayed
            /// string differs from OriginalDisplayed.
            /// </summary>
            public void updateIsSelfModified()
            {
                m_isSelfModified = getCurrentDisplayed() != OriginalDisplayed;
            }

            /// <summary>
            /// Walks the live tree below this node and recomputes each child's own flag, then
            /// descends further. Children without a grid property or a TagInfo are skipped together
            /// with their subtree.
            /// </summary>
            private void updateAreDescendantsModified()
            {
                PropertyTree.LiveNode liveNode = Node as PropertyTree.LiveNode;
                if(liveNode == null)
                    liveNode = Node._LiveNode;
                if(liveNode == null)
                    return;

                List<PropertyTree.LiveNode> children = liveNode.Children;
                foreach(PropertyTree.LiveNode child in children)
                {
                    if(child.AssociatedGridProperty != null)
                    {
                        TagInfo childTag = child.AssociatedGridProperty.Tag as TagInfo;
                        if(childTag != null)
                        {
                            childTag.updateIsSelfModified();
                            childTag.updateAreDescendantsModified();
                        }
                    }
                }
            }

            public void updateAreSelfOrDescendantsModified()
            {
                updateIsSelfModified();
                updateAreDescendantsModified();
            }

            public PropertyTree.Node Node { get; set; }
            public Property IntervalConjugate { get; set; }

            public bool AllowValueEdit
            {
                get { return m_allowValueEdit; }
                set { m_allowValueEdit = value; }
            }

            public bool RequireVisibilityRefreshOnModified { get; set; }
            public bool RequireDisplayNameRefreshOnModified { get; set; }

            /// <summary>
            /// Writes the title and then the attributes, or "(not set)" when the list was never
            /// assigned.
            /// </summary>
            private void showAttr(string indent, string title, System.IO.TextWriter wr, List<Attribute> attrs, TypeTracing.AttributeDisplay displayAttr)
            {
                wr.WriteLine(title);
                if(attrs == null)
                {
                    wr.WriteLine("    (not set)");
                    return;
                }

                TypeTracing.showAttributes(indent, attrs, wr, displayAttr);
            }

            /// <summary>
            /// Diagnostic dump of the attribute lists, the node, the replaced node and the
            /// look-and-feel types.
            /// </summary>
            public void show(string indent, System.IO.TextWriter wr, TypeTracing.AttributeDisplay displayAttr)
            {
                showAttr(indent, "Original attributes:", wr, originalAttributes, displayAttr);
                showAttr(indent, "Added attributes:", wr, addedAttributes, displayAttr);
                if(Node != null)
                {
                    wr.WriteLine("{0}associated node: {1}", indent, Node);
                    wr.WriteLine("{0}replaced node: {1}", indent, Node.ReplacedNode_);
                    if(Node.UsedLookAndFeel != null && Node.UsedLookAndFeel.Property.Descriptor != null && Node.UsedLookAndFeel.Property.Descriptor.PropertyType.Name != null)
                    {
                        wr.WriteLine("{0}look and feel type: {1}", indent, Node.UsedLookAndFeel.Property.Descriptor.PropertyType);
                        wr.WriteLine("{0}effective type: {1}", indent, Reflection.Name.get(Node.UsedLookAndFeel.LookAndFeel.EffectiveType));
                    }
                }
            }
        }

        public override string ToString()
        {
            return string.Format("MasterGrid #{0}", m_ID);
        }

        /// <summary>
        /// Traced only when the XPGMisc tracing flag is set.
        /// </summary>
        private static void TraceLine(string fmt, params object[] args) { TraceLine(TracingFlags.XPGMisc, fmt, args); }
        private static void TraceLine_Forced(string fmt, params object[] args) { TraceLine(TracingFlags.Assert, fmt, args); }
        /// <summary>
        /// Assert traces are always written; any other flag needs to be enabled in Tracing.
        /// </summary>
        private static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            if(Tracing.FlagsSet(flags) || flags == TracingFlags.Assert)
                DebugOut.TraceLine("PGrid", fmt, args);
        }

        /// <summary>
        /// Per-instance number from a thread-safe counter, starting at 0, used in traces and
        /// ToString.
        /// </summary>
        private readonly int m_ID = nextID();
        private static int prevID = -1;
        private static int nextID()
        {
            return System.Threading.Interlocked.Increment(ref prevID);
        }

        /// <summary>
        /// Routes the counter-based update bracket to the base grid's own implementation.
        /// </summary>
        protected override void BeginUpdate(ref int beginCtr)
        {
            base.BeginUpdate_(ref beginCtr);
        }

        protected override void EndUpdate(ref int beginCtr)
        {
            base.EndUpdate_(ref beginCtr);
        }
        
        int Misc.Diagnostics.IHasInstanceID.InstanceID
        {
            get
            {
                // no lock, should be no problem reading an int
                return m_ID;
            }
        }

        /// <summary>
        /// Forwards to the base grid's implementation without changes.
        /// </summary>
        protected override void OnVisibleChanged(ref bool isRedrawSuspended, int beginCtr)
        {
            base.OnVisibleChanged_(ref isRedrawSuspended, beginCtr);
        }

    }

}
