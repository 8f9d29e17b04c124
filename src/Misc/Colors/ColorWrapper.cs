using PSerialization.Attributes;

namespace Misc.Colors {
    /// <summary>
    /// Wrapper our System.Drawing.Color because it doesn't support P-Serialization.
    /// </summary>
    public class ColorWrapper {

        /// <summary>
        /// Display name stored next to the ARGB value; it is not used to rebuild the colour.
        /// </summary>
        [PSerializable]
        public string Name;

        /// <summary>
        /// The color that this wrapper represents, in ARGB form.
        /// </summary>
        [PSerializable]
        public int ARGB;

    }
}
