/*
 * Provides Windows Forms design-time support for a widget control: the control class, its
 * designer, and three property objects, each paired with a type converter and a modal editor. When
 * the designer is initialized, it marks the control as being in design time, links itself to the
 * control, and subscribes to selection changes, component removal, and the design-time events of
 * every annotation and device in the widget. It also subscribes to the add events, so items added
 * later are hooked as well, and Dispose removes these subscriptions again. Design-time events from
 * the items are passed on as component-change notifications, so the designer host sees the edits.
 * Each property object only carries a Widget reference. Its converter shows a fixed prompt in the
 * property grid, and its editor opens the matching dialog on that widget and reports a change when
 * the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using Graphics = System.Drawing.Graphics;
using Microsoft.Win32;
using Dart.PowerWEB.LiveControls;
using SolvoTro.IxsaVex.Widgets;

namespace SolvoTro.GSNet.Widgets
{
    /// <summary>
    /// The designer attribute ties this control to WinWidgetDesigner, so every design-time hook
    /// below applies to it.
    /// </summary>
    [LicenseProvider(typeof(SolvoTro.IxsaVex.Charting.AlsaBexProvider)),
    Designer(typeof(WinWidgetDesigner)),
    DefaultProperty("Widget"),
    ToolboxBitmap(typeof(SolvoTro.IxsaVex.Charting.GalriRexChart), "GalriRexWidget.bmp")]
    public class GalriRexWidget : WinWidgetControlBase
    {
        public GalriRexWidget()
        {
        }
    }

    /// <summary>
    /// Design-time designer for GalriRexWidget; every handler casts base.Component to that type, so
    /// it must only be attached to that control.
    /// </summary>
    public class WinWidgetDesigner : ControlDesigner
    {
        public WinWidgetDesigner()
            : base()
        {
        }

        /// <summary>
        /// Read by GetHitTest; while true, mouse input over the control goes to the control instead
        /// of the designer's default drag and select handling.
        /// </summary>
        internal bool enableDragBox = true;

        /// <summary>
        /// Passing null member and values raises a general change for the whole component, rather
        /// than one tied to a single property.
        /// </summary>
        internal void MakeAllPropertiesDirty()
        {
            this.RaiseComponentChanged(null, null, null);
        }

        [Obsolete()]
        public override void OnSetComponentDefaults()
        {
            // Runs when the control is first dropped on the form: the inner widget takes the
            // control's current size, then the device selector is shown modally and disposed when
            // closed.
            base.OnSetComponentDefaults();
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            widget.Widget.Size = new Size(widget.Width, widget.Height);

            using (Designer.DeviceSelector webDeviceSelector = new Designer.DeviceSelector(widget.Widget))
            {
                webDeviceSelector.ShowDialog();
            }
        }

        public override void Initialize(IComponent component)
        {
            // Must run first so that base.Component and GetService are available to the lines
            // below.
            base.Initialize(component);
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            widget.InDesignTime = true;

            // Gives the control a back reference to this designer.
            widget.controlDesigner = this;

            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService componentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            IDesignerHost designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // Selection and removal handlers are attached to host-wide services, so Dispose must
            // detach them or they keep this designer alive.
            selectionService.SelectionChanged += new EventHandler(OnSelectionChanged);
            componentChangeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
            // Hooks only the items present now; the two add-event subscriptions below cover items
            // added later.
            if (widget.Widget != null)
            {
                foreach (SolvoTro.GSNet.Charting.Annotation annotation in widget.Widget.AnnotationList)
                {
                    annotation.DesignTimeEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
                }
                foreach (DeviceBase device in widget.Widget.DeviceList)
                {
                    device.DesignTimeEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
                }
                widget.Widget.AnnotationList.AnnotationAddEvent += new SolvoTro.GSNet.Charting.AnnotationCollection.AnnotationAddEventHandler(HandleAnnotationAddEvent);
                widget.Widget.DeviceList.DeviceAddEvent += new DeviceList.DeviceAddEventHandler(HandleDeviceAddEvent);
            }
        }

        protected override void Dispose(bool disposing)
        {
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            IComponentChangeService componentChangeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            IDesignerHost designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // Removal works with a new delegate because delegates on the same target and method
            // compare equal.
            selectionService.SelectionChanged -= new EventHandler(OnSelectionChanged);
            componentChangeService.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
            if (widget.Widget != null)
            {
                foreach (SolvoTro.GSNet.Charting.Annotation annotation in widget.Widget.AnnotationList)
                {
                    annotation.DesignTimeEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
                }
                foreach (DeviceBase device in widget.Widget.DeviceList)
                {
                    device.DesignTimeEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
                }
            }

            // Runs last so the services are still reachable while the handlers are detached.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised for every selection change in the host; when this control is no longer selected,
        /// objects selected inside it are cleared.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            ISelectionService selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
            if (!selectionService.GetComponentSelected(widget))
            {
                widget.UnselectObjects();
            }
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            // The removed component in e is not examined; only the selection state of this
            // control's inner widget decides the outcome.
            GalriRexWidget widget = (GalriRexWidget)base.Component;

            // if a Widget Object is selected, you cannot remove the control containing it
            if (widget.Widget != null && widget.Widget.IsVisualObjectSelected())
            {
                string exceptionMessage = "";
                if (widget.Widget.CanDeleteSelectedWidgetObject())
                {
                    // Deletes the selected inner object, and its returned text becomes the message
                    // of the exception that stops the control's removal.
                    exceptionMessage = widget.Widget.DeleteSelectedWidgetObject();
                }
                else
                {
                    // Still throws below, so the control is not removed when the inner object
                    // cannot be deleted either.
                    exceptionMessage = "The selected Widget object cannot be deleted.";
                }

                // A way to cancel this event is to throw an Exception.
                Exception ex = new Exception(exceptionMessage);
                throw ex;
            }

        }

        /// <summary>
        /// Returns true for every point while enableDragBox is true, and false everywhere
        /// otherwise.
        /// </summary>
        protected override bool GetHitTest(Point point)
        {
            bool ret = false;
            if (enableDragBox)
                ret = true;
            return ret;
        }

        protected void HandleDesignTimeEvent(object sender, SolvoTro.IxsaVex.Charting.DesignTimeEventArgs e)
        {
            // Passes the changed property and its old and new values on to the host, which then
            // marks the component as modified.
            this.RaiseComponentChanged(e.PropertyDescriptor, e.OldObject, e.NewObject);
        }

        protected void HandleAnnotationAddEvent(object sender, SolvoTro.GSNet.Charting.AnnotationAddEventArgs e)
        {
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            // A new annotation is selectable only while LockWidgetObjects is false.
            e.Annotation.IsSelectable = !widget.LockWidgetObjects;
            // Detaching before attaching leaves exactly one subscription even if this annotation
            // was already hooked; detaching a handler that is not attached does nothing.
            e.Annotation.DesignTimeEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
            e.Annotation.DesignTimeEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
        }

        protected void HandleDeviceAddEvent(object sender, DeviceAddEventArgs e)
        {
            GalriRexWidget widget = (GalriRexWidget)base.Component;
            // Same locking rule and single-subscription pattern as for annotations, applied to
            // devices.
            e.Device.IsSelectable = !widget.LockWidgetObjects;
            e.Device.DesignTimeEvent -= new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
            e.Device.DesignTimeEvent += new SolvoTro.IxsaVex.Charting.PropertyObject.DesignTimeEventHandler(HandleDesignTimeEvent);
        }
    }  // End of WinWidgetDesigner


    // Property objects
    [BrowsableAttribute(true), 
    TypeConverter(typeof(AccessDeviceSelectorTypeConverter)), 
    Description("Access the Layout Designer Form.")]
    public class AccessDeviceSelector
    {
        /// <summary>
        /// Internal, so only code in this assembly can set the widget the editor later opens.
        /// </summary>
        internal SolvoTro.GSNet.Widgets.Widget Widget
        {
            get { return this.propWidget; }
            set { this.propWidget = value; }
        }

        private SolvoTro.GSNet.Widgets.Widget propWidget = null;
    }

    class AccessDeviceSelectorTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext pContext,
            System.Globalization.CultureInfo pCulture,
            object pValue, Type pDestinationType)
        {
            // The grid shows this fixed prompt in place of a value; other target types go to the
            // base converter.
            if (pDestinationType == typeof(string))
            {
                return "Click for Device Selector form";
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);

        }
    }

    class AccessDeviceSelectorEditor : UITypeEditor
    {
        public AccessDeviceSelectorEditor()
        {
        }

        /// <summary>
        /// Modal is returned only when there is an instance to edit, which makes the grid offer a
        /// button that opens the dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Return if this editor cannot function
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without the editor service no dialog can be shown, so the value comes back
            // unchanged.
            if (editorService == null)
            {
                return value;
            }

            // The value must be an AccessDeviceSelector; any other type throws here.
            AccessDeviceSelector ads = (AccessDeviceSelector)value;

            SolvoTro.GSNet.Designer.DeviceSelector webDeviceSelector = new SolvoTro.GSNet.Designer.DeviceSelector(ads.Widget);
            // Showing the form through the service makes it a modal dialog owned by the designer.
            DialogResult result = editorService.ShowDialog(webDeviceSelector);
            if (DialogResult.OK == result)
            {
                // Only an OK result notifies the host; Cancel leaves the component unmarked even
                // if the dialog touched the widget.
                context.OnComponentChanged();
            }

            // Unselect any selected objects
            ads.Widget.UnselectWidgetObject(true);
            // The same instance is returned, so the grid sees no new value; any edits were made
            // directly on the widget.
            return value;
        }
    }


    // Property objects
    [BrowsableAttribute(true), 
    TypeConverter(typeof(AccessWidgetLayoutDesignerTypeConverter)), 
    Description("Access the Layout Designer Form.")]
    public class AccessWidgetLayoutDesigner
    {
        /// <summary>
        /// Set internally, then read by AccessWidgetLayoutDesignerEditor to open the layout
        /// designer on this widget.
        /// </summary>
        internal SolvoTro.GSNet.Widgets.Widget Widget
        {
            get { return this.propWidget; }
            set { this.propWidget = value; }
        }

        private SolvoTro.GSNet.Widgets.Widget propWidget = null;
    }

    class AccessWidgetLayoutDesignerTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext pContext,
            System.Globalization.CultureInfo pCulture,
            object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                // Fixed prompt shown in the grid for this property; other conversions use the base
                // converter.
                return "Click for Layout Designer form";
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);

        }
    }

    class AccessWidgetLayoutDesignerEditor : UITypeEditor
    {
        public AccessWidgetLayoutDesignerEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal is chosen only when the grid supplies an instance, as in the device selector
            // editor.
            if ((context != null) && (context.Instance != null))
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Return if this editor cannot function
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
            {
                // No editor service means no dialog, so the value is returned untouched.
                return value;
            }

            AccessWidgetLayoutDesigner awld = (AccessWidgetLayoutDesigner)value;
            SolvoTro.GSNet.Designer.WidgetLayoutDesigner layoutDesigner = new SolvoTro.GSNet.Designer.WidgetLayoutDesigner(awld.Widget);
            // Opened modally through the editor service on the widget held by the property object.
            DialogResult result = editorService.ShowDialog(layoutDesigner);
            if (DialogResult.OK == result)
            {
                // An OK result marks the component as changed so the host records the layout
                // edits.
                context.OnComponentChanged();
            }

            // Unselect any selected objects
            awld.Widget.UnselectWidgetObject(true);
            // Returns the same object; the layout edits live in the widget, not in the property
            // value.
            return value;
        }
    }


    // Property objects
    [BrowsableAttribute(true),
    TypeConverter(typeof(TemplateWidgetTypeConverter)),
    Description("Save a template or Apply a template.")]
    public class TemplateWidget
    {
        /// <summary>Width of the box drawn around a selected widget object.</summary>
        internal const int WidgetSelectionWidth = SolvoTro.IxsaVex.Charting.VisualObject.iSelectionWidth;
        /// <summary>The size of a new widget.</summary>
        internal const int DefaultWidgetWidth = 300;
        /// <summary>
        /// Together with DefaultWidgetWidth, gives a new widget a 300 by 300 size.
        /// </summary>
        internal const int DefaultWidgetHeight = 300;

        /// <summary>
        /// Public, unlike the two other property objects, so code outside this assembly can also
        /// assign the widget.
        /// </summary>
        public SolvoTro.GSNet.Widgets.Widget Widget
        {
            get { return this.propWidget; }
            set
            {
                this.propWidget = value;
            }
        }
        private SolvoTro.GSNet.Widgets.Widget propWidget = null;
    }

    public class TemplateWidgetTypeConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext pContext,
            System.Globalization.CultureInfo pCulture,
            object pValue, Type pDestinationType)
        {
            if (pDestinationType == typeof(string))
            {
                // Fixed prompt for the template properties; other destination types use the base
                // converter.
                return "Click for template dialog";
            }
            return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
        }
    }

    public class TemplateWidgetEditor : UITypeEditor
    {
        public TemplateWidgetEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            // Asks for the editor service only when context, instance and provider are all
            // present; otherwise editorService stays null and the value is returned as it came in.
            if(context != null && context.Instance != null && provider != null)
            {
                // Return if this editor cannot function
                editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            }
            if(editorService != null)
            {
                // The property name decides the mode: "TemplateLoad" selects Load, and any other
                // name selects Save.
                TemplateWidgetDialog.Mode dialogMode;
                // See if this is for saving or loading a template
                // Need to do this because the same projeprty object is used for several properties
                if (context.PropertyDescriptor.Name.Equals("TemplateLoad"))
                {
                    dialogMode = TemplateWidgetDialog.Mode.Load;
                }
                else
                {
                    dialogMode = TemplateWidgetDialog.Mode.Save;
                }
                // The value must be a TemplateWidget whose Widget the dialog loads into or saves
                // from.
                TemplateWidget templateWidget = (TemplateWidget)value;
                TemplateWidgetDialog templateWidgetDialog =
                    new TemplateWidgetDialog(templateWidget.Widget, dialogMode);
                // Shown modally through the designer's editor service.
                DialogResult result = editorService.ShowDialog(templateWidgetDialog);
                if (DialogResult.OK == result)
                {
                    // Only a Load that returns OK raises a component change; an OK Save does not
                    // notify the host.
                    if (dialogMode == TemplateWidgetDialog.Mode.Load)
                    {
                        // These are read only properties and need to reset the window
                        // so the Annotations update properly
                        context.OnComponentChanged();
                    }
                }
            }
            // The property object itself is always returned unchanged, whichever mode ran.
            return value;
        }
    }
}
