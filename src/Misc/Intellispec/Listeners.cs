using System;
using Misc.EventHandling;

namespace Misc.Intellispec
{
    // Listeners of the state notifiers: each registers itself with its notifier when it is made
    // and raises its event when the notifier notifies (the notifiers hold them weakly).

    /// <summary>Tells of a change of the language settings (LanguageState).</summary>
    public class LanguageListener : WeakReferenceListener
    {
        public event EventHandler LanguageSettingsChanged;
        public LanguageListener() { LanguageState.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { LanguageSettingsChanged }; }
    }

    /// <summary>Tells of a change of the user's permissions (PermissionsState).</summary>
    public class PermissionsListener : WeakReferenceListener
    {
        public event EventHandler PermissionsChanged;
        public PermissionsListener() { PermissionsState.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { PermissionsChanged }; }
    }

    /// <summary>Tells of an alarm raised or cleared (AlarmRaisedNotifier).</summary>
    public class AlarmRaisedListener : WeakReferenceListener
    {
        public event EventHandler AlarmRaisedStateChanged;
        public AlarmRaisedListener() { AlarmRaisedNotifier.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { AlarmRaisedStateChanged }; }
    }

    /// <summary>Tells of a change of the forced reject state (CurrentForcedRejectState).</summary>
    public class ForcedRejectStateListener : WeakReferenceListener
    {
        public event EventHandler ForcedRejectStateChanged;
        public ForcedRejectStateListener() { ForcedRejectStateNotifier.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { ForcedRejectStateChanged }; }
    }

    /// <summary>Tells of a change of the machine part configuration (MachinePartConfigurationNotifier).</summary>
    public class MachinePartConfigurationListener : WeakReferenceListener
    {
        public event EventHandler MachinePartConfigurationChanged;
        public MachinePartConfigurationListener() { MachinePartConfigurationNotifier.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { MachinePartConfigurationChanged }; }
    }

    /// <summary>Tells of a change of the signed-in user (CurrentUser).</summary>
    public class CurrentUserChangedListener : WeakReferenceListener
    {
        public event EventHandler CurrentUserChanged;
        public CurrentUserChangedListener() { CurrentUser.AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { CurrentUserChanged }; }
    }

    /// <summary>Tells of the lane going online or offline (GlobalSettings.IsOnLine).</summary>
    public class OnlineStateListener : WeakReferenceListener
    {
        public event EventHandler OnLineStateChanged;
        public OnlineStateListener() { GlobalSettings.AddIsOnLineListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { OnLineStateChanged }; }
    }

    /// <summary>Tells of a change of the active lane (GlobalSettings.ActiveLaneID).</summary>
    public class ActiveLaneListener : WeakReferenceListener
    {
        public event EventHandler ActiveLaneChanged;
        public ActiveLaneListener() { GlobalSettings.AddActiveLaneListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { ActiveLaneChanged }; }
    }
}

namespace Misc.Exceptions
{
    /// <summary>Tells of an internal error reported (InternalErrorNotifier).</summary>
    public class InternalErrorListener : WeakReferenceListener
    {
        public event EventHandler InternalErrorReported;
        public InternalErrorListener() { InternalErrorNotifier.Instance().AddListener(this); }
        protected override Delegate[] GetHandlers() { return new Delegate[] { InternalErrorReported }; }
    }
}
