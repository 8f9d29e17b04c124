/*
 * Companion describing plain Object, with an empty map set shared by all instances. Its
 * constructors only forward to ParameterCompanionBase, and both copy interfaces end in the copy
 * constructor.
 */
using System;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.PropertyDescriptionCompanion;
using Misc.Reflection;
using SmartPropertyGridExtendedLib;

namespace ParameterLibrary
{
    public sealed class EmptyCompanion : ParameterCompanionBase, ICopyable<EmptyCompanion>
    {
        /// <summary>
        /// Built once in the static constructor; every instance returns this same object from
        /// _Maps.
        /// </summary>
        private static readonly CompanionBase.Maps s_maps;

        public override Type DescribesType
        {
            get { return typeof(Object); }
        }

        protected override CompanionBase.Maps _Maps
        {
            get { return s_maps; }
        }

        public EmptyCompanion(PropertyItem prop, bool isRoot)
            : base(prop, isRoot)
        {
        }

        public EmptyCompanion(EmptyCompanion src)
            : base(src)
        {
        }

        public EmptyCompanion()
            : base()
        {
        }

        static EmptyCompanion()
        {
            s_maps = new CompanionBase.Maps();
        }

        #region ICopyable<EmptyCompanion> Members

        EmptyCompanion ICopyable<EmptyCompanion>.getCopy()
        {
            return new EmptyCompanion(this);
        }

        #endregion

        #region ICopyable Members

        object ICopyable.getCopy_()
        {
            // The untyped copy forwards to the typed one, so both return a new EmptyCompanion
            // built from this instance.
            return ((ICopyable<EmptyCompanion>)this).getCopy();
        }

        #endregion
    }
}
