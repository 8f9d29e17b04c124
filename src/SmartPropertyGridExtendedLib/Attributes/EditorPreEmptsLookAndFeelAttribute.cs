using System;

namespace SmartPropertyGridExtendedLib.Attributes
{
    /// <summary>
    /// Indicates that the editor creator will be called before the look and feel creator.
    /// Normally, the editor creator is given after the look and feel creator.
    /// </summary>
    public class EditorPreEmptsLookAndFeelAttribute : Attribute
    {
        public EditorPreEmptsLookAndFeelAttribute(){}
    }
}
