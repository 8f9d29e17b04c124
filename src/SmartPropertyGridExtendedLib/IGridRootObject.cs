using System.Collections.Generic;
using PropertyDescriptionCompanion;
using Selmerix.Localization;
using VisualHint.SmartPropertyGrid;
using Misc.GUI;

namespace SmartPropertyGridExtendedLib
    {
    /// <summary>
    /// An object that displays property grid roots must implement this.
    /// </summary>
    public interface IGridRootObject
        : ICanGetViewRootTitle
        {
        /// <summary>
        /// The custom category title
        /// </summary>
        MsgF GridRootObjectCategoryTitle
            {get;}

        string ObjectDisplayName {get;}
        string ObjectDescription {get;}
        string GetObjectDisplayName(object context);
        string GetObjectDescription(object context);
        /// <summary>
        /// Used as a key for the grid root object, so it is expected to be unique among roots.
        /// </summary>
        string UniqueGridRootObjectKey {get;}
        List<IUserDisplayable> UserDisplayableItems { get;}
        /// <summary>
        /// Receives view root keys and returns them in the order in which they should be displayed.
        /// </summary>
        List<string> SortViewRoots(List<string> keys);
        }
    }
