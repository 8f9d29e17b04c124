/*
 * Defines a region inspection built from an inner and an outer rectangle and sends its setup to a
 * sensor. The three NewInstance overrides map onto the three constructors: default,
 * initialize-with-dimensions and copy. Verification runs only for the exact type. Callbacks are
 * set up again once deserialization finalizes the object. TransmitSetup_ packs the base
 * parameters, both rectangles, the extraction methods and the inline enhancements into one update
 * message, and passes its address on to TransmitSetup_Final.
 */
using System;

using Selmerix.Localization;

using Drawing = System.Drawing;
using Misc.Serialization;
using Remote = RemoteClassLib.InspectionUpdateCommands;
using ParameterLibrary;
using Misc.Copying;
using Misc.Intellispec;

namespace InspectionManagerLib.Regions
{
    public class RectangleRegion : RegionsBase
    {
        #region "Static methods and fields"
        /// <summary>
        /// Passes this concrete type to initStatic once, before any instance is created or any
        /// static member is used.
        /// </summary>
        static RectangleRegion()
        {
            initStatic(typeof(RectangleRegion));
        }

        protected override InspectionBase NewInstance() 
        {
            return (new RectangleRegion());
        }

        protected override InspectionBase NewInstance(bool init,
                                                      Drawing.Size? sensorDimensions_pix_)
        {
            return (new RectangleRegion(init, sensorDimensions_pix_));
        }

        /// <summary>
        /// The cast throws InvalidCastException when src is not a RectangleRegion or a type derived
        /// from it.
        /// </summary>
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            return (new RectangleRegion((RectangleRegion) src));
        }


        #endregion

        #region "Data declarations"
        #region "Parameters"
        public PAR_RectangleRing_Inner _RectangleRing_Inner { get; set; }
        public PAR_RectangleRing_Outer _RectangleRing_Outer { get; set; }
        #endregion
        #endregion

        #region "Construction / Destruction"
        /// <summary>
        /// Chains to the two-argument constructor, so the base gets null dimensions and
        /// initInstance receives false.
        /// </summary>
        public RectangleRegion() : this(false, null)
        {
        }

        /// <summary>
        /// The base copy runs first, so initCopy(Source) works on an object whose base state is
        /// already copied.
        /// </summary>
        public RectangleRegion(RectangleRegion Source) : base(Source)
        {
            initCopy(Source);
        }

        public RectangleRegion(bool initialize,
                               Drawing.Size? cameraDimensions_pix_) : base(cameraDimensions_pix_)
        {
            initInstance(initialize);
        }
        #endregion

        #region "Inspection"
        public override InspectionClassType _InspectionClassType
        {
            get
            {
                return (InspectionClassType.RectangleRegion); 
            }
        }

        public override TreeDesignInfo _TreeDesignInfo
        {
            get
            {
                return (GetDefaultTreeDesignInfo());
            }
        }
        #endregion

        #region "Initialization"
        protected override void declareCallbacks()
        {
        }

        protected override void registerCallbacks()
        {
        }

        protected override void verifyInitialization()
        {
            base.verifyInitialization();
        }

        /// <summary>
        /// Returns early for any derived type, so verifyInitialization runs here only for a plain
        /// RectangleRegion instance.
        /// </summary>
        protected override void ensureVerify()
        {
            Type thisType = this.GetType();

            if (thisType != typeof (RectangleRegion))
            {
                return;
            }
            verifyInitialization();
        }

        /// <summary>
        /// Base handling runs first for every state. Callbacks are set up again only at
        /// FinalizingObjectIfNeeded, after the base has processed that state.
        /// </summary>
        public override void handleSerializationState(SerializationHandler.State state)
        {
            base.handleSerializationState(state);

            if (state ==
                SerializationHandler.State.FinalizingObjectIfNeeded)
            {
                setupCallbacks();
            }
        }
        #endregion

        #region "Transmission"
        /// <summary>
        /// The message is a local on the stack, so the pointer handed to TransmitSetup_Final is
        /// valid only while this method runs. The result is always true.
        /// </summary>
        unsafe protected override bool TransmitSetup_(SensorID sensorID, Remote.InspectionMessageModifiers Modifier)
        {
            bool retV = true;

            // Create and fill in message
            Remote.RectangleRegionUpdate rectangle = new Remote.RectangleRegionUpdate();

            rectangle.BaseData.InspectionID = (int)_UniqueID;
            rectangle.BaseData.Modifier = Modifier;
            // The message type is fixed to Rectangle_Calibrated for every instance of this class.
            rectangle.BaseData.InspectionType = Remote.InspectionTypeDef.Rectangle_Calibrated;

            rectangle.Data.BaseParams = GetBaseParams();

            // Inner Rectangle
            rectangle.Data.InnerRectangle._CornerX = _RectangleRing_Inner._XValue;
            rectangle.Data.InnerRectangle._CornerY = _RectangleRing_Inner._YValue;
            rectangle.Data.InnerRectangle._Height = _RectangleRing_Inner._HeightValue;
            rectangle.Data.InnerRectangle._Width = _RectangleRing_Inner._WidthValue;

            // Outer Rectangle
            rectangle.Data.OuterRectangle._CornerX = _RectangleRing_Outer._XValue;
            rectangle.Data.OuterRectangle._CornerY = _RectangleRing_Outer._YValue;
            rectangle.Data.OuterRectangle._Height = _RectangleRing_Outer._HeightValue;
            rectangle.Data.OuterRectangle._Width = _RectangleRing_Outer._WidthValue;

            // Get the extraction methods needed for enhancements
            InspectionManager inspectionManager = InspectionManager.Instance();
            // Looks up, by this region's id, the extraction methods that the InspectionManager
            // singleton reports as needed.
            rectangle.Data.RegionExtractMethod = inspectionManager.GetExtractionsNeeded(_UniqueID);

            // Fill in enhancements for sizing
            rectangle.Data.InlineEnhancements.ElementCount = _InlineEnhancements.Count;
            int iEnhancement = 0;
            foreach (int inlineEnhancement in _InlineEnhancements)
            {
                rectangle.Data.InlineEnhancements.Elements[iEnhancement] = inlineEnhancement;
                iEnhancement++;
            }

            // The Type travels alongside the untyped pointer, because the pointer alone carries no
            // layout information.
            TransmitSetup_Final(sensorID, Modifier, (IntPtr)(void*)&rectangle, rectangle.GetType());
            return retV;
        }
        #endregion
    }
}
