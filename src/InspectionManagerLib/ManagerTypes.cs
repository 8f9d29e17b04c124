using System;

namespace InspectionManagerLib
{
    /// <summary>How a linked node links to its target parent: as a plain child, or as the master link node.</summary>
    public enum InspectionLinkTarget { Parent, Master }

    /// <summary>What a part program operation (a rename) does before it returns.</summary>
    [Flags]
    public enum BeforeExit { None = 0, SavePart = 1, ChangeLog = 2 }

    /// <summary>Marks the class that saves and loads the part programs to and from their files.</summary>
    public interface ISerializable { }

    /// <summary>Per-run data an inspection keeps with its results; tells its viewers of each change.</summary>
    public abstract class InspectionData : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>The inspection the data belongs to.</summary>
        public InspectionBase _Parent { get; private set; }

        protected InspectionData(InspectionBase parent) { _Parent = parent; }

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Resets the data before the results of a new run are collected.</summary>
        public abstract void InitDataForInspectionResultsData();
    }

    public partial class InspectionManager
    {
        static bool BeforeExitSavePart(BeforeExit beforeExit) { return (beforeExit & BeforeExit.SavePart) != 0; }
        static bool BeforeExitChangeLog(BeforeExit beforeExit) { return (beforeExit & BeforeExit.ChangeLog) != 0; }
    }
}
