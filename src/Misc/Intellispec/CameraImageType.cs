/*
 * Attributes placed on CameraImageType values record an integer category value, the applications a
 * type belongs to, and whether it is a proper image type, and CameraImageTypeUtils reads them back
 * through EnumGUITools. ToList walks every enum value, optionally filtered by the proper marker.
 * ForApplication starts from the unfiltered list and picks the types tagged for one application.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using Misc.Enumerations;

namespace Misc.Intellispec
{
    public class RTCategoryTypeAttribute : Attribute
    {
        public readonly int RT_ICT_value;

        public RTCategoryTypeAttribute(int RT_ICT_value)
        {
            this.RT_ICT_value = RT_ICT_value;
        }
    }

    public class ApplicationsAttribute : Attribute
    {
        public readonly ApplicationType[] _Applications;

        /// <summary>
        /// The required first argument guarantees at least one application; for example (A, B, C)
        /// yields an array of length 3 holding A, B, C in that order.
        /// </summary>
        public ApplicationsAttribute(ApplicationType firstApp, params ApplicationType[] moreApps)
        {
            _Applications = new ApplicationType[1 + moreApps.Length];
            _Applications[0] = firstApp;
            for (int a = 0; a < moreApps.Length; a++) {
                _Applications[1 + a] = moreApps[a];
            }
        }
    }

    public class IsProperImageTypeAttribute : System.Attribute
    {
        public IsProperImageTypeAttribute()
        {
        }
    }

    public static class CameraImageTypeUtils
    {
        public static MsgF GetDisplayName(CameraImageType cit)
        {
            return EnumGUITools.GetDisplayName(cit);
        }

        public static List<CameraImageType> ToList(bool properImageTypesOnly)
        {
            System.Array values = Enum.GetValues(typeof(CameraImageType));
            // Capacity is sized to the full value count, which is the most the filter can return.
            List<CameraImageType> list = new List<CameraImageType>(values.Length);
            foreach (CameraImageType ct in Enum.GetValues(typeof(CameraImageType))) {
                bool isProper = (null != EnumGUITools.EnumGetItemAttribute<IsProperImageTypeAttribute>(ct));
                bool bUseInResult = properImageTypesOnly ? isProper : true;
                if (bUseInResult) {
                    list.Add(ct);
                }
            }
            return list;
        }

        public static List<CameraImageType> ForApplication(ApplicationType app)
        {
            List<CameraImageType> allTypes = ToList(false);

            // eNotSpecified returns every image type unfiltered, with ImageType_Unspecified
            // appearing once.
            if (ApplicationType.eNotSpecified == app) {
                return allTypes;
            }
            else {
                List<CameraImageType> appTypes = new List<CameraImageType>();
                // ImageType_Unspecified always leads the list for a specific application; if it
                // also carries an ApplicationsAttribute naming app, the loop adds it a second
                // time.
                appTypes.Add(CameraImageType.ImageType_Unspecified);

                foreach (CameraImageType ct in allTypes) {
                    ApplicationsAttribute appAttrib = EnumGUITools.EnumGetItemAttribute<ApplicationsAttribute>(ct);
                    // Values without an ApplicationsAttribute are skipped, as are values whose
                    // application list does not contain app.
                    ApplicationType[] typeApps = (appAttrib != null) ? appAttrib._Applications : null;
                    if (typeApps != null) {
                        bool bOurApp = false;
                        foreach (ApplicationType a in typeApps) {
                            if (a == app) {
                                bOurApp = true;
                                break;
                            }
                        }
                        if (bOurApp) {
                            appTypes.Add(ct);
                        }
                    }
                }
                return appTypes;
            }
        }
    }
}
