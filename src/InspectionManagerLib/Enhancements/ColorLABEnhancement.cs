/*
 * Keeps a color LAB enhancement step's enable flag and technique choice, and sends them to a
 * sensor as a ColorLABUpdate message. Construction, copying and the NewInstance overloads follow
 * the same pattern as AbsDiffEnhancement. A base constructor runs first, then initInstance or
 * initCopy, and initStatic runs once from the static constructor. GetRegionExtraction always
 * returns RegionExtraction.ColorLab. TransmitSetup_ starts from the extractions InspectionManager
 * reports, adds a fast flag for each slow one, falls back to fast color when nothing is set, and
 * passes the message's address to TransmitSetup_Final.
 */
namespace InspectionManagerLib.Enhancements
    {
    using System;
    using System.Drawing;
    using Selmerix.Localization;
    using Misc;
    using Misc.Serialization;
    using Misc.Intellispec;
    using Misc.Diagnostics;
    using Misc.Copying;
    using InspectionClassType = Misc.Intellispec.InspectionClassType;
    using RemoteClassLib;         
    using static RemoteClassLib.InspectionUpdateCommands;
    using RegionExtraction = RemoteClassLib.RegionExtraction;
    using Misc.Serialization;
    using ParameterLib;
    using ParameterLibrary;

    public class ColorLABEnhancement : EnhancementsBase, ICopyable<ColorLABEnhancement>
        {
        //--------------------------------------------------------
        // Enable
        //
        public PAR_ColorLAB_Enable                   _ColorLABEnable { get; set; }

        //--------------------------------------------------------
        // TechniquePicker
        //
        public PAR_ColorLAB_Technique                _Technique { get; set; }

        //---------------------------------------------------
        public ColorLABEnhancement()
            :this(false, null)
            { }
        //---------------------------------------------------
        public ColorLABEnhancement(ColorLABEnhancement src)
            : base(src)
            {
            // initCopy runs only after the base constructor has handled src for the inherited
            // part.
            initCopy(src);
            }
        //--------------------------------------------------
        public ColorLABEnhancement(bool initialize, Size? cameraDimensions_pix_)
            : base(cameraDimensions_pix_ )
            {
            // The parameterless constructor arrives here with initialize false and a null camera
            // size.
            initInstance(initialize );
            }
        //-----------------------------------------------------
        static ColorLABEnhancement()
            {
            ColorLABEnhancement.initStatic(typeof(ColorLABEnhancement));  // Check the names in the resource settings files.
            }
        //--------------------------------------------------
        public override InspectionClassType _InspectionClassType
            {
            get { return InspectionClassType.ColorLAB; }
            }
        
        //--------------------------------------------------
        public override TreeDesignInfo _TreeDesignInfo
            {
            get {  return this.GetDefaultTreeDesignInfo(); }
            }
        
        //---------------------------------------------------
        // Local instantiation.
        protected override InspectionBase NewInstance()
            {
            return new ColorLABEnhancement();
            }

        //---------------------------------------------------
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
            {
            return new ColorLABEnhancement(init, sensorDimensions_pix_);
            }

        //---------------------------------------------------
        protected override InspectionBase NewInstance(InspectionBase src)
            {
            // The cast assumes src is a ColorLABEnhancement; any other InspectionBase makes this
            // throw InvalidCastException.
            return new ColorLABEnhancement((ColorLABEnhancement)src);
            }

        //---------------------------------------------------
        protected override void declareCallbacks()
            {
            }

        //---------------------------------------------------
        protected override void registerCallbacks()
            {
            }

        //---------------------------------------------------
        protected override void verifyInitialization()
            {
            base.verifyInitialization();

            // Runs after the base check, so inherited state is checked first; the Parameter type
            // argument names which kind of member this check looks for.
            IntializationCheck.checkFieldsInitialized(this, typeof(ParameterLib.Parameter));
            }

        //---------------------------------------------------
        protected override void ensureVerify()
            {
            this.verifyInitialization();
            }

        //---------------------------------------------------
        public override void handleSerializationState(SerializationHandler.State state)
            {
            base.handleSerializationState(state);
            switch (state)
                {
                // Only this state adds work; every other state is left to the base handler, which
                // has already run above.
                case SerializationHandler.State.PostDeserialization_CompleteContruction:
                    {
                    setupCallbacks();
                    break;
                    } //--------------
                }
            }
        //-------------------------------------------------------------
        public override RegionExtraction GetRegionExtraction()
            {
            // A fixed value, independent of the parameter settings and of the extractions worked
            // out in TransmitSetup_.
            return RegionExtraction.ColorLab;
            }
        //---------------------------------------------------
        unsafe protected override bool TransmitSetup_(SensorID sensorID, InspectionMessageModifiers Modifier)
            {
            // Nothing below changes retv, so this method returns true.
            bool    retv = true;


            // Changing the types of enhancements require updating some setting code here.
            //
            ColorLABUpdate    message = new ColorLABUpdate();

            message.BaseData.InspectionID       = (int)_UniqueID;
            message.BaseData.Modifier           = Modifier;
            message.BaseData.InspectionType     = InspectionTypeDef.ColorLAB;

            message.Data.BaseParams             = GetBaseParams();
            message.Data._Enabled               = _ColorLABEnable._ColorLABEnable;
            // The enable flag and the technique are each read from an inner member of their
            // parameter objects.
            message.Data._Technique = this._Technique._Technique;

            // Desired data for client.
            //
            InspectionManager manager = InspectionManager.Instance();
            // This value is the starting point that the flag checks below extend.
            message.Data.RegionExtractMethod = manager.GetExtractionsNeededAfter(_DependsOn, _UniqueID);

            // Each test needs the whole flag, so it holds whether or not other flags are also set.
            // Example: ColorImageSlow | MonochromeImageSlow sets both booleans. The steps below
            // then add ColorImageFast and MonoImageFast and keep both slow flags.
            bool        needsColorImage = (message.Data.RegionExtractMethod & RegionExtractions.ColorImageSlow) == RegionExtractions.ColorImageSlow;
            bool        needsMonoImage  = (message.Data.RegionExtractMethod & RegionExtractions.MonochromeImageSlow) == RegionExtractions.MonochromeImageSlow;
            if (needsColorImage)
                {
                message.Data.RegionExtractMethod                            |= RegionExtractions.ColorImageFast;     // If color is asked for then do color extraction.
                }
            if (needsMonoImage)
                {
                message.Data.RegionExtractMethod                            |= RegionExtractions.MonoImageFast;      // If monochrome is asked for then do monochrome extraction.
                }
            
            // This check runs after the two additions, so the fallback applies only when the
            // manager returned NotSet. Any other value without a slow flag, such as a fast flag
            // alone, is sent as it came.
            if (message.Data.RegionExtractMethod == RegionExtractions.NotSet)    // If nothing is asked for so defaults to color.
                {
                message.Data.RegionExtractMethod = RegionExtractions.ColorImageFast;
                }

            // message is a local struct, so its address is valid only until this method returns;
            // GetType tells TransmitSetup_Final which layout the pointer refers to.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(&message), message.GetType());
            return retv;
            }

        #region ICopyable Members

        //-------------------------------------------------------------------
        ColorLABEnhancement ICopyable<ColorLABEnhancement>.getCopy()
            {
            return new ColorLABEnhancement(this);
            }

        //-------------------------------------------------------------------
        object ICopyable.getCopy_()
            {
            // The untyped copy goes through the typed one, so both paths build the copy with the
            // copy constructor.
            return ((ICopyable<ColorLABEnhancement>)this).getCopy();
            }
        #endregion
        }
    }
