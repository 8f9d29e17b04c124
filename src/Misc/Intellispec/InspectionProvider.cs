/*
 * Declares an attribute that tags an item with an inspection category and a node type, the
 * category enum it uses, and an enum of inspection outcomes. Each outcome member carries a
 * display-name attribute and an appearance attribute, so code that reads these attributes can
 * label and style a result.
 */
#region Using directives

using Misc.Attributes;
using System;
using Misc;

#endregion

namespace Misc.Intellispec
{
    #region CLASS InspectionCategoryAttribute

    /// <summary>
    /// Атрибут категорій методів контролю
    /// </summary>
    public class InspectionCategoryAttribute : Attribute
    {
        private readonly InspectionCategory m_category;
        public InspectionCategory _Category
        {
            get { return m_category; }
        }
        private readonly InspectionNodeType m_nodeType;
        public InspectionNodeType _NodeType
        {
            get { return m_nodeType; }
        }


        #region Constructors

        /// <summary>
        /// Both values are set only here, because the backing fields are readonly, and as attribute
        /// arguments they must be compile-time constants such as enum members.
        /// </summary>
        public InspectionCategoryAttribute(InspectionCategory category, InspectionNodeType nodeType)
        {
            m_category = category;
            m_nodeType = nodeType;
        }

        #endregion
    }

    #endregion

    #region Enum InspectionCategory

    public enum InspectionCategory
    {
        /// <summary>
        /// As the first member, _undefined has the value zero and is the default for an unset
        /// InspectionCategory field.
        /// </summary>
        _undefined,
        Region,
        Enhancement,    // поліпшення зображення
        Registration,   // порівняння зображень
        Orientation,    // орієнтація зображень
        Algorithm,      // подальше опрацювання
        Dimension,      // алгоритми визначення розмірностей
        Correlation,    // порівняння з еталоном
        ScalarCompare,     // логічні операції з числовими значеннями
        LogicalOperation
    }

    #endregion

	#region Enum InspectionResult //Результати перевірки
	public enum InspectionResult
	{
		/// <summary>
		/// No values are given explicitly, so declaration order sets them: InspectionGood is 0 and
		/// InspectionNotComplete is 3, and reordering members changes any stored numbers.
		/// </summary>
		[EnumItemDisplayName(1237, 1, "@Good")]
		[Appearance(AppearanceValue.GoodResult)]
		InspectionGood,
        [EnumItemDisplayName(1163, 1, "@Warning")]
        [Appearance(AppearanceValue.WarningResult)]
        InspectionWarning,
        [EnumItemDisplayName(1238, 1, "@Bad")]
        [Appearance(AppearanceValue.FailResult)]
		InspectionBad,
        [EnumItemDisplayName(1239, 1, "@Not Completed")]
        [Appearance(AppearanceValue.UndefinedResult)]
        InspectionNotComplete
    }
    #endregion
}
