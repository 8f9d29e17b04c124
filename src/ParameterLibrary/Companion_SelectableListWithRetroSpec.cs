using System;
using Misc.PropertyDescriptionCompanion;

namespace ParameterLibrary
{
    using Misc.Reflection;
    using Selmerix.Localization;

    /// <summary>
    /// Base class for any selectable list that supports batch management with retrospec.
    /// </summary>
    public abstract class Companion_SelectableListWithRetroSpec<T> : ParameterCompanionBase
    {
        
        /// <summary>
        /// The type that this companion describes. 
        /// </summary>
        private static readonly Type s_describesType = typeof(SelectableListWithRetroSpec<T>);
        /// <summary>
        /// Sealed so subclasses all describe SelectableListWithRetroSpec&lt;T&gt; for their own T.
        /// </summary>
        public sealed override System.Type DescribesType { get { return s_describesType; } }




        /// <summary>
        /// Runs once per closed type, so each T registers its own list type.
        /// </summary>
        static Companion_SelectableListWithRetroSpec()
        {
            // Registers this generic companion for the list type of the same T; the extra true
            // flag goes with the generic base.
            Misc.PropertyDescriptionCompanion.CompanionBase.Provider.RegisterDescribedType(s_describesType, typeof(Companion_SelectableListWithRetroSpec<T>), true);
        }

        public Companion_SelectableListWithRetroSpec(PropertyItem prop, bool isRoot) : base(prop, isRoot) { }
        public Companion_SelectableListWithRetroSpec(Companion_SelectableListWithRetroSpec<T> src) : base(src) { }
        public Companion_SelectableListWithRetroSpec() : base() { }


    }
}
