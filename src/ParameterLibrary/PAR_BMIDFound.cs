/*
 * Defines a parameter type whose value is an integer tolerance interval with a nominal value. Its
 * absolute bounds are 0 to 255, and its limits file name is a fixed constant. A static constructor
 * registers the type with PARLibraryElement. Each instance builds its own default interval in a
 * field initializer. That one field is exposed both as the read-only serialized property and as
 * the base class's internal value.
 */
using Misc.File;
using LimitsLib.Constraints;
using LimitsLib.Constraints2;
using PSerialization.Attributes;
using InspectionManagerLib;
using InspectionManagerLib.Limits;
using SmartPropertyGridExtendedLib.Attributes;
using System.ComponentModel;
using Misc.Delegates;




namespace ParameterLibrary
{
  [PSerializableIfContainedBy(       
    typeof(PARGroup),
    typeof(InspectionBase)
  )]
  
  [ContainmentInheritable(
    typeof(PARGroup),
    typeof(InspectionBase)
  )]
  public class PAR_BMIDFound:
    PARAtom_ToleranceIntervalWithNominal2< PARCOMPANION_BMIDFound >        
  {  
    /// <summary>
    /// A static constructor runs once, before the type is first used, so registration happens
    /// before any instance or static member is touched.
    /// </summary>
    static PAR_BMIDFound()
    {
      PARLibraryElement.initStatic( typeof(PAR_BMIDFound) );
    }
    
    //copy-constructor
    public PAR_BMIDFound() { }
    /// <summary>
    /// Copying is left entirely to the base constructor; this class adds no state of its own beyond
    /// the interval field.
    /// </summary>
    public PAR_BMIDFound( PAR_BMIDFound src ) : base(src) { }
    /***********************************************************************/    
              
    
    private static readonly FileName s_limitsFileName =         
      (FileName)"BodyMakerFound";
      
    protected override FileName _LimitsFileName {get { return s_limitsFileName; }}

    /// <summary>
    /// These bounds feed both the base overrides and the field initializer's projector, so changing
    /// them moves both.
    /// </summary>
    private static readonly decimal m_defaultAbsoluteMin = 0;
    private static readonly decimal m_defaultAbsoluteMax = 255;
    protected override decimal _DefaultAbsoluteMin { get { return m_defaultAbsoluteMin; } }
    protected override decimal _DefaultAbsoluteMax { get { return m_defaultAbsoluteMax; } }          
    
    /***********************************/
    [System.ComponentModel.ReadOnly(true)]
    [PSerializedAs( "BodyMakerFound" )]    
        [Category( "`BMID" )]
        [OptionalViewRoot("`BMID")]
        [PSerializable]
    public ToleranceIntervalWithNominal2_WithRetroSpec _MaxBodyMaker
    {
      get { return m_maxBodyMaker; }
      set { m_maxBodyMaker = value; }
    }
    /// <summary>
    /// Each new instance runs this factory, so instances do not share one default interval object.
    /// </summary>
    ToleranceIntervalWithNominal2_WithRetroSpec m_maxBodyMaker = 
            Init.Type<ToleranceIntervalWithNominal2_WithRetroSpec>( () =>
                {
                    // With nominal 50, tolerances of -50 and +205 give 0 and 255, which matches
                    // the absolute range.
                    IntervalProjector projector = new IntervalProjector( typeof(int), m_defaultAbsoluteMin, m_defaultAbsoluteMax, false );
                    ToleranceIntervalWithNominal2_WithRetroSpec.Defaults defaults = new ToleranceIntervalWithNominal2_WithRetroSpec.Defaults()
                    {
                        Apps_Min = (decimal)projector._ImageInterval._Min,
                        Apps_Max = (decimal)projector._ImageInterval._Max,
                        LowerTol_Outer = -50,
                        UpperTol_Outer = 205,
                        LowerTol_Inner = -50,
                        UpperTol_Inner = 205,
                        Nominal = 50,
                        Symmetry = ToleranceSymmetry.IndependentTolerances
                    };
                    // The projected range is set only after the defaults exist, because it reuses
                    // their bounds, which came from the projector's image interval.
                    projector.SetProjectedRange( defaults.Apps_Min, defaults.Apps_Max );
                    return new ToleranceIntervalWithNominal2_WithRetroSpec( defaults, projector, typeof(int) )
                    {                  
                        _DisplayMode = ToleranceDisplayMode.Hundredth,
                        _HideNominal = true
                    };
                }
            );  
                     
    /// <summary>
    /// This routes the internal value through _MaxBodyMaker, so the serialized property and the
    /// internal value always refer to the same field.
    /// </summary>
    protected override ToleranceIntervalWithNominal2_WithRetroSpec _InternalValue
    {
      get { return _MaxBodyMaker; }
      set { _MaxBodyMaker = value; }
    }    
  }
}
