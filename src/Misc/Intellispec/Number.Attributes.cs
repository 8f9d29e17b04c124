using System;
using System.Linq;

namespace Misc.Intellispec
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// This attribute indicates the item is not implemented at all.
    /// It will not be displayed in GUI.
    /// It might still be displayed in reports
    /// if configured properly.
    /// </summary>
    //-----------------------------------------------------------------------
    public class NotImplementedAttribute : System.Attribute
    {
        /// <summary>
        /// This attribute indicates the item is not implemented at all.
        /// </summary>
        public NotImplementedAttribute()
        {
        }
    }

    //-----------------------------------------------------------------------
    /// <summary>
    /// This attribute indicates the item has been introduced 
    /// starting from certain software version
    /// </summary>
    //-----------------------------------------------------------------------
    public class NotImplementedUntilVersion : System.Attribute
    {
        public readonly Misc.Version.Version Version;
        /// <summary>
        /// True for any running version strictly below the one given; equal versions count as
        /// implemented.
        /// </summary>
        public bool NotImplementedThisVersion { get { return SeriesVersion.Version < Version; } }
        /// <summary>
        /// The item is treated as implemented from version Major.Minor on, e.g. (3, 2) hides it on
        /// 3.1 but shows it on 3.2.
        /// </summary>
        public NotImplementedUntilVersion(int Major, int Minor)
        {
            this.Version = new Misc.Version.Version(Major, Minor);
        }
    }

    //-----------------------------------------------------------------------
    /// <summary>
    /// While this attribute can not determine the inspection names ;-)
    /// it determines when the supplier parameter was
    /// removed from Intellispec software
    /// </summary>
    //-----------------------------------------------------------------------
    public class NotUsedAfterVersionAttribute : System.Attribute
    {
        public readonly Misc.Version.Version Version;
        /// <summary>
        /// True only for running versions strictly above the one given; the given version itself
        /// still uses the item.
        /// </summary>
        public bool NotUsedThisVersion { get { return SeriesVersion.Version > Version; } }
        /// <summary>
        /// Major.Minor is the last version that uses the item.
        /// </summary>
        public NotUsedAfterVersionAttribute(int Major, int Minor)
        {
            this.Version = new Misc.Version.Version(Major, Minor);
        }
    }

    //-----------------------------------------------------------------------
    /// <summary>
    /// This supplier paramater should not show in any GUI as being user settable.
    /// Retrofits has  to be done. 
    /// </summary>
    //-----------------------------------------------------------------------
    public class NotDisplayedAsUserSelectableAttribute : System.Attribute
    {
        public NotDisplayedAsUserSelectableAttribute()
        {
        }
    }
    
    //-----------------------------------------------------------------------
    /// <summary>
    /// Assigns the inspection node type to the item.
    /// </summary>
    //-----------------------------------------------------------------------
    public class InspectionNodeTypeAttribute : System.Attribute
    {
        private readonly InspectionNodeType m_nodeType;

        public InspectionNodeType _NodeType
        {
            get { return m_nodeType; }
        }

        /// <summary>
        /// Stored as given and exposed read-only through _NodeType.
        /// </summary>
        public InspectionNodeTypeAttribute(InspectionNodeType nodeType)
        {
            m_nodeType = nodeType;
        }
    }

    /// <summary>
    /// A marker with no data; only its presence on an item carries meaning.
    /// </summary>
    public class FixtureGeneratorAttribute : System.Attribute
    {
        public FixtureGeneratorAttribute()
        {

        }
    }

} // namespace Misc.Intellispec
