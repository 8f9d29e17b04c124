using System;
using System.Text;
using System.Collections.Generic;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Diagnostics;
using Misc.Intellispec;


namespace TreeDesignHandling
{
    /** <summary>
     *  Class that defines a condition.
     *  </summary>
     */
    public class TreeDesignConditionInfo : ConditionBase, IHasInstanceID
    {
        /** <summary>
         *  This condition info is the same as the node passed in?
         *  </summary>
         */
        public bool HasSameConditionAs(ConditionNode node)
        {
            // Inverted is compared by default, so an allow and a deny of the same condition differ
            // here.
            return HasSameConditionAs(node, true);
        }

        /** <summary>
         *  This condition info is the same as the node passed in?
         *  </summary>
         */
        public bool HasSameConditionAs(ConditionNode node, bool checkInverted)
        {
            // The Equals with a flag is inherited from the base class and is passed a tree node.
            // This lets stored conditions be matched against nodes of the condition tree.
            return this.Equals(node, checkInverted);
        }

        /** <summary>
         *  Creates the condition info.
         *  </summary>
         */
        public TreeDesignConditionInfo(bool inverted, CanAddInspectionTo baseCondition, 
                                       InspectionClassType? ict_, CameraImageType? cit_, ApplicationType? at_,
                                       SensorTypes? cameraType_, SensorTypes? scalarSensorType_)
            : base(inverted, baseCondition, ict_, cit_, at_, cameraType_, scalarSensorType_)
        {
        }

        /** <summary>
         *  Creates a copy.
         *  </summary>
         */
        public TreeDesignConditionInfo(TreeDesignConditionInfo src) : base(src)
        {
        }

        /** <summary>
         *  Creates and adds a condition to the list. 
         *  </summary>
         */
        private static void Add(List<TreeDesignConditionInfo> items, bool allowAdd, CanAddInspectionTo allowWhat,
                                InspectionClassType? specificInspection_, CameraImageType? specificImageType_, 
                                ApplicationType? specificApplicationType_, SensorTypes? specificCameraType_,
                                SensorTypes? specificScalarSensorType_)
        {
            // The stored flag is the opposite of allowAdd: allowing is stored as not inverted,
            // denying as inverted.
            TreeDesignConditionInfo info = new TreeDesignConditionInfo(!allowAdd, allowWhat, specificInspection_,
                                                                       specificImageType_,
                                                                       specificApplicationType_, 
                                                                       specificCameraType_, specificScalarSensorType_);
            items.Add(info);
        }

        /** <summary>
         *  Adds a condition that describes that the fixture generator is allowed to have as a parent an 
         *  inspection of the ..._ck region type.
         *  </summary>
         */
        public static void Add_CanMakeChildOfFixtureGenerator(List<TreeDesignConditionInfo> items,
                                                              InspectionClassType specificInspection)
        {
            // The fixture generator rule always uses SpecificFixtureGenerator with the given
            // inspection in the inspection slot.
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificFixtureGenerator;
            Add(items, true, allowWhat, specificInspection, null, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the fixture generator is not allowed to have as a parent an 
         *  inspection of the ..._ck region type.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOfFixtureGenerator(List<TreeDesignConditionInfo> items,
                                                                 InspectionClassType specificInspection)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificFixtureGenerator;
            Add(items, false, allowWhat, specificInspection, null, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is allowed to have (generally speaking) the
         *  described condition.
         *  </summary>
         */
        public static void Add_CanMakeChildOf(List<TreeDesignConditionInfo> items, 
                                              CanAddInspectionTo allowWhat)
        {
            // A general condition has no specific values. All five slots are null.
            Add(items, true, allowWhat, null, null, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is not allowed to have (generally speaking) the
         *  described condition.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOf(List<TreeDesignConditionInfo> items, 
                                                 CanAddInspectionTo allowWhat)
        {
            Add(items, false, allowWhat, null, null, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanMakeChildOf(List<TreeDesignConditionInfo> items, InspectionClassType specificInspection)
        {
            // Inspections default to ConditionRoot. Region inspections are moved to SpecificRegion
            // so the rule matches the region branch of the tree.
            CanAddInspectionTo allowWhat = CanAddInspectionTo.ConditionRoot;
            // some inspections have a child that is the inspection itself, these are loaded
            // into the region element, so look for those and clear that out.
            InspectionNodeType nodeType = InspectionClassTypeUtils.GetNodeType(specificInspection).Value;
            if (nodeType == InspectionNodeType.Region)
            {
                allowWhat = CanAddInspectionTo.SpecificRegion;
            }

            Add(items, true, allowWhat, specificInspection, null, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanMakeChildOf(List<TreeDesignConditionInfo> items, ApplicationType specificApp)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificApplicationType;
            Add(items, true, allowWhat, null, null, specificApp, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is not allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOf(List<TreeDesignConditionInfo> items, ApplicationType specificApp)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificApplicationType;
            Add(items, false, allowWhat, null, null, specificApp, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanMakeChildOf(List<TreeDesignConditionInfo> items, CameraImageType specificImageType)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificImageType;
            Add(items, true, allowWhat, null, specificImageType, null, null, null);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is not allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOf(List<TreeDesignConditionInfo> items, CameraImageType specificImageType)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificImageType;
            Add(items, false, allowWhat, null, specificImageType, null, null, null);
        }

        /// <summary>
        /// Allows a specific scalar sensor. The value goes into the scalar slot, not the camera
        /// slot.
        /// </summary>
        public static void Add_CanMakeChildOfScalarSensorType(List<TreeDesignConditionInfo> items,
                                                              SensorTypes specificSensorType)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificScalarSensorType;
            Add(items, true, allowWhat, null, null, null, null, specificSensorType);
        }

        /// <summary>
        /// Denies a specific scalar sensor. It mirrors the allow version with the flag flipped.
        /// </summary>
        public static void Add_CanNotMakeChildOfScalarSensorType(List<TreeDesignConditionInfo> items,
                                                                SensorTypes specificSensorType)
        {
            CanAddInspectionTo allowWhat = CanAddInspectionTo.SpecificScalarSensorType;
            Add(items, false, allowWhat, null, null, null, null, specificSensorType);
        }

        /** <summary>
         *  Add a condition that describes that the inspection is not allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOf(List<TreeDesignConditionInfo> items, InspectionClassType specificInspection)
        {
            // Same region remapping as the allow overload, so an allow and a deny for one
            // inspection land on the same base condition.
            CanAddInspectionTo allowWhat = CanAddInspectionTo.ConditionRoot;
            // some inspections have a child that is the inspection itself, these are loaded
            // into the region element, so look for those and clear that out.
            InspectionNodeType nodeType = InspectionClassTypeUtils.GetNodeType(specificInspection).Value;
            if (nodeType == InspectionNodeType.Region)
            {
                allowWhat = CanAddInspectionTo.SpecificRegion;
            }

            Add(items, false, allowWhat, specificInspection, null, null, null, null);
        }

        /** <summary>
         *  Implements camera condition add.
         *  </summary>
         */
        private static void AddCamera(List<TreeDesignConditionInfo> items, bool allowAdd, CameraType camera)
        {
            switch (camera)
            {
                case CameraType.AnyCamera:
                    // AnyCamera carries no sensor value, so it is built directly with all specific
                    // slots null. It is inverted when allowAdd is false, just as Add does it.
                    items.Add(new TreeDesignConditionInfo(!allowAdd, CanAddInspectionTo.AnyCameraType, 
                                                          null, null, null, null, null));
                    break;

                case CameraType.GrayScale:
                    Add(items, allowAdd, CanAddInspectionTo.SpecificCameraType, null, null, null, 
                        SensorTypes.GreyScaleCamera, null);
                    break;

                case CameraType.Color:
                    Add(items, allowAdd, CanAddInspectionTo.SpecificCameraType, null, null, null, 
                        SensorTypes.ColorCamera, null);
                    break;

                default:
                    // A new CameraType value must get a case here, or adding a camera rule throws.
                    throw new IllegalDefaultCase(camera);
            }
        }

        /** <summary>
         *  Adds a condition that describes that the inspection is allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanMakeChildOf(List<TreeDesignConditionInfo> items, CameraType camera)
        {
            AddCamera(items, true, camera);
        }

        /** <summary>
         *  Adds a condition that describes that the inspection is not allowed to have a specific type as
         *  a parent.
         *  </summary>
         */
        public static void Add_CanNotMakeChildOf(List<TreeDesignConditionInfo> items, CameraType camera)
        {
            AddCamera(items, false, camera);
        }


        /// <summary>
        /// Parses the text written by ToString: "Y" or "N", then the base condition name, then at
        /// most one specific value. For example, "N,SpecificImageType,X" denies image type X.
        /// Returns false on bad input and leaves info null. A null string throws.
        /// </summary>
        public static bool TryParse(string s, out TreeDesignConditionInfo info)
        {
            info = null;
            // Extra fields after the third are ignored, so trailing text does not fail the parse.
            string[] parts = s.Split(new char[] { ',' });
            if (parts.Length < 2)
            {
                return false;
            }

            // The default here is always overwritten, because only "Y" or "N" get past the check
            // below.
            bool inverted = false; // false is allow, so we can allow by default.
            CanAddInspectionTo baseCondition = CanAddInspectionTo.ConditionRoot;
            InspectionClassType? ict_ = null;
            CameraImageType? cit_ = null;
            ApplicationType? at_ = null;
            SensorTypes? sensorType_ = null;
            SensorTypes? scalarSensorType_ = null;


            string invertedStr = parts[0].Trim();
            // "Y" means allowed, which is stored as not inverted. "N" is stored as inverted. The
            // match is case-sensitive.
            if (invertedStr == "Y")
            {
                inverted = false;
            }
            else if (invertedStr == "N")
            {
                inverted = true;
            }
            else
            {
                return false;
            }

            string baseConditionStr = parts[1].Trim();
            if (!EnumHelper.TryParse<CanAddInspectionTo>(baseConditionStr, out baseCondition))
            {
                return false;
            }

            // Each Needs check reads the same third field. A base condition is expected to need at
            // most one kind of specific value.
            if (ConditionBase.NeedsSpecificInspection(baseCondition))
            {
                if (parts.Length < 3)
                {
                    return false;
                }

                string inspectionStr = parts[2].Trim();
                InspectionClassType ict;
                if (!EnumHelper.TryParse<InspectionClassType>(inspectionStr, out ict))
                {
                    return false;
                }

                ict_ = ict;
            }

            if (ConditionBase.NeedsSpecificImageType(baseCondition))
            {
                if (parts.Length < 3)
                {
                    return false;
                }

                string cameraImageTypeStr = parts[2].Trim();
                CameraImageType cit;
                if (!EnumHelper.TryParse<CameraImageType>(cameraImageTypeStr, out cit))
                {
                    return false;
                }

                cit_ = cit;
            }

            if (ConditionBase.NeedsSpecificApplicationType(baseCondition))
            {
                if (parts.Length < 3)
                {
                    return false;
                }

                string appTypeStr = parts[2].Trim();
                ApplicationType at;
                if (!EnumHelper.TryParse<ApplicationType>(appTypeStr, out at))
                {
                    return false;
                }

                at_ = at;
            }

            if (ConditionBase.NeedsSpecificCameraType(baseCondition))
            {
                if (parts.Length < 3)
                {
                    return false;
                }

                string cameratypeStr = parts[2].Trim();
                SensorTypes ct;
                if (!EnumHelper.TryParse<SensorTypes>(cameratypeStr, out ct))
                {
                    return false;
                }

                // A sensor name that parses but is not a camera is rejected, so a scalar sensor
                // cannot fill the camera slot.
                if (!SensorTypeUtils.IsCamera(ct))
                {
                    return false;
                }

                sensorType_ = ct;
            }

            if (ConditionBase.NeedsSpecificScalarSensorType(baseCondition))
            {
                if (parts.Length < 3)
                {
                    return false;
                }

                string sensorTypeStr = parts[2].Trim();
                SensorTypes st;
                if (!EnumHelper.TryParse<SensorTypes>(sensorTypeStr, out st))
                {
                    return false;
                }

                // Likewise, a camera name is rejected for the scalar sensor slot.
                if (!SensorTypeUtils.IsScalar(st))
                {
                    return false;
                }

                scalarSensorType_ = st;
            }

            // Slots the base condition does not need stay null, whatever follows in the text.
            info = new TreeDesignConditionInfo(inverted, baseCondition, ict_, cit_, at_, sensorType_, scalarSensorType_);
            return true;
        }

        public override bool Equals(object obj)
        {
            TreeDesignConditionInfo conditionInfo = obj as TreeDesignConditionInfo;
            if (null == conditionInfo)
            {
                return false;
            }

            // Delegates to operator ==, which also compares the inverted flag.
            return this == conditionInfo;
        }

        public override int GetHashCode()
        {
            // Uses the base hash. Two equal infos then hash alike only if the base hash covers the
            // fields compared by Equals.
            return base.GetHashCode();
        }

        public static bool operator ==(TreeDesignConditionInfo lhs, TreeDesignConditionInfo rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(null, lhs))
            {
                // The nulls are checked by reference first, because using == here would call this
                // operator again and recurse.
                return System.Object.ReferenceEquals(null, rhs);
            }
            if (System.Object.ReferenceEquals(null, rhs))
            {
                return System.Object.ReferenceEquals(null, lhs);
            }

            // Inverted is always compared, so allowing and denying the same condition are never
            // equal.
            return lhs.Equals(rhs, true);
        }

        public static bool operator !=(TreeDesignConditionInfo lhs, TreeDesignConditionInfo rhs)
        {
            return !(lhs == rhs);
        }


        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            // Writes "N" for inverted and "Y" for allowed, the same mapping TryParse reads back.
            s.Append(_Inverted ? "N," : "Y,");
            s.Append(_BaseCondition.ToString());
            if (ConditionBase.NeedsSpecificInspection(_BaseCondition))
            {
                // .Value throws if a needed slot is null. Infos built by TryParse always fill the
                // slot that their base condition needs.
                s.Append("," + _SpecificInspection.Value.ToString());
            }

            if (ConditionBase.NeedsSpecificImageType(_BaseCondition))
            {
                s.Append("," + _SpecificImageType.Value.ToString());
            }

            if (ConditionBase.NeedsSpecificApplicationType(_BaseCondition))
            {
                s.Append("," + _SpecificApplicationType.Value.ToString());
            }

            if (ConditionBase.NeedsSpecificCameraType(_BaseCondition))
            {
                s.Append("," + _SpecificCameraType.Value.ToString());
            }

            if (ConditionBase.NeedsSpecificScalarSensorType(_BaseCondition))
            {
                s.Append("," + _SpecificScalarSensorType.Value.ToString());
            }

            return s.ToString();
        }


        /** Generates next ID */
        private static int nextID()
        {
            // The post-increment returns the old value, so the first instance gets -1 and the next
            // gets 0. The counter is static and not locked.
            return s_prevID++;
        }

        /** ID as count. */
        int IHasInstanceID.InstanceID { get { return m_instanceID; } }

        // static counters
        private static int s_prevID = -1;

        // data members
        readonly private int m_instanceID = nextID();
    }
}
