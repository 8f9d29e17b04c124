using System;

namespace PSerialization.Attributes
{
   internal static class AttributeFilter
   {
       /// <summary>
       /// Only these listed marker types apply; any other attribute, including subclasses of none
       /// of them, is rejected. Owners are fields, properties, arguments or constructors, treated
       /// as leaves.
       /// </summary>
       public static bool isApplicable(Attribute attr)
       {
           // We assume that the 'owner' of the custom attribute is a field/prop/arg/ctor - a 'leaf' entity
           // This is why we list supported attributes manually:
           if(attr is PSerializableLeafAttribute){
            return true;
           }
           if(attr is PSerializableAttribute){
            return true;
           }
           if(attr is PSerializedAsAttribute){
            return true;
           }
           if(attr is PSerializableCtorAttribute){
            return true;
           }
           if(attr is PXmlFormattingAttribute){
            return true;
           }
           if(attr is DefaultValueOnErrorProvidedByAttribute){
            return true;
           }
           return false;
       }
   }
}
