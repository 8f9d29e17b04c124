using System;

namespace SmartPropertyGridExtendedLib.Attributes {
    /// <summary>
    /// Use this attribute to designate that a property should not be notified
    /// for undo/redo purposes.
    /// </summary>
    /// <remarks>
    /// Example of when attribute present for such properties, such as
    /// Track in RateThreeTrack, where changing any aspect of a particular Track
    /// in a step will change all Tracks. Or, perhaps, it's an obscure property
    /// or no reliable way to recognize what the property changes. (Either way,
    /// the notification will happen when the containing object deems it
    /// appropriate to call NotifyReady some time after the undo restore operation.)
    /// Example of when attribute should not be present for a RateThreeStage
    /// property, where changing period changes both periods.
    /// 
    /// Use this sparingly as it forces notification after every property grid
    /// change, and is thus slow.
    /// 
    /// Used to control undoredo notifications.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoNotifyOnPropertyChangedAttribute : Attribute {
    }

    /// <summary>
    /// <see cref="NoNotifyOnPropertyChangedAttribute"/>
    /// </summary>
    /// <remarks>
    /// This is to control which objects should be updated for undo/redo.
    /// Example of type usage: writing a new value to a different object than the one
    /// in the datagrid (even somehow). In which case, the updater may need to call ThreadedApplyAppearance
    /// again to be sure the right object is updated.
    /// (e.g., diecast manager)
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoUndoRedoApplyAppearanceAttribute : Attribute {
    }
}
