/*
 * A serializable boolean parameter that turns multi-polygon mode on or off. It can be inherited
 * into, and serialized within, parameter groups and polygon regions. The flag is stored in the
 * base class's _Value and reaches the property grid and serializer through _MultiPolygonEnabled.
 * The static constructor passes the type to PARLibraryElement.initStatic once, before the type is
 * first used.
 */
using InspectionManagerLib;
using Misc.File;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace ParameterLibrary {
    [ContainmentInheritable (typeof (PARGroup)
 ,typeof (InspectionManagerLib.Regions.PolygonRegion)
 )]
    [PSerializableIfContainedByAttribute (typeof (PARGroup)
 ,typeof (InspectionManagerLib.Regions.PolygonRegion)
 )]
    public class PAR_MultiPolygonEnabled : PARAtomSimpleValue<PARCOMPANION_MultiPolygonEnabled, bool>
    {
        protected override bool ValueEquals (bool rhs) {
            return _Value == rhs;
        }

        #region ours
        [System.ComponentModel.Category ("@Polygon Region")]
        [PSerializedAs ("MultiPolygonEnabled")]
        [PSerializable]
        public bool _MultiPolygonEnabled {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion ours

        #region construction
        /// <summary>
        /// New instances start disabled.
        /// </summary>
        public PAR_MultiPolygonEnabled () {
            _Value = false;
        }

        /// <summary>
        /// Copies by delegating entirely to the base copy constructor.
        /// </summary>
        public PAR_MultiPolygonEnabled (PAR_MultiPolygonEnabled src)
            : base(src) {
        }
        static PAR_MultiPolygonEnabled() {
            PARLibraryElement.initStatic(typeof (PAR_MultiPolygonEnabled));
        }
        #endregion
        /// <summary>
        /// Changes only the name shown through the property description companion; the serialized
        /// name stays "MultiPolygonEnabled".
        /// </summary>
        public void SetDisplayName (Selmerix.Localization.Msg msgDisplayName) {
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msgDisplayName);
        }
    }
}
