/*
 * Plain record of a file's name, two timestamps, size and a nullable existence flag that starts
 * unset.
 */
using System;

namespace RestoreSupportPackage
{
    public class BasicFileInfo
    {
        public System.String FileName;
        public System.DateTime ModifiedTime;
        public System.DateTime CreationTime;
        public Int64 Size;
        public bool? Exists_ = null;

    }
}
