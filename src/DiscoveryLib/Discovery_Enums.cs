/*
 * Four enums of fixed numeric codes: board control numbers, feature values, device type
 * identifiers, and the result of reading a feature value.
 */
namespace DiscoveryLib
{
   public enum ControlNumbersForSpayerBoards
   {
      Laser = 1,
      Contrast = 2,
   };

   public enum FeatureValue 
   {
         RGB_32BIT = 35651607,
         BAYER_RAW8 = 17301513,
         UYVY = 34603039,
   };

   public enum DeviceTypesT
   {
      DSC = 51,
      Force = 52,
      XRay = 53,
      HighFrequency = 54,
      Proximity = 55,
      Accoustic = 56,
      CockedCrown = 57,
      T4000 = 70
   };

   public enum GetFeatureValueStatus
   {
      Success = 0,
      Error = 1,
      FeatureNotSupported = 2
   };

}
