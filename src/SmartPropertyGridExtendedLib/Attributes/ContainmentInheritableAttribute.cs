using System;
using System.Collections.Generic;
using PropertyGridDescriptionCompanion;

namespace SmartPropertyGridExtendedLib.Attributes
{
    /// <summary>
    /// Labels a <see cref="PropertyDescriptionCompanion&lt;&gt;"/> that its descriable class can
    /// be inherited and describe containment relations for all inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ContainmentInheritableAttribute : Attribute
    {   
        /// <summary>
        /// The base-type of inheritence to be matched for companions.
        /// </summary>
        public Type[] InheritersBaseTypes { get; private set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="firstInheriterBaseType">The first inheritance base type to be matched for companions.</param>
        /// <param name="moreInheritersBaseTypes">Additional inheritance base type to be matched for companions.</param>
        public ContainmentInheritableAttribute(Type firstInheriterBaseType, params Type[] moreInheritersBaseTypes)
        {
            // The first type is a separate parameter so at least one base type is always given;
            // the result keeps the order in which the types were passed.
            List<Type> types = new List<Type>(1 + moreInheritersBaseTypes.Length);
            types.Add(firstInheriterBaseType);
            types.AddRange(moreInheritersBaseTypes);
            InheritersBaseTypes = types.ToArray();
        }
    }
}
