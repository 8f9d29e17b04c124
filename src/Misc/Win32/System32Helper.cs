/*
 * Checks that a DLL exists in the system directory for a requested bitness and that its PE header
 * targets that bitness. GetSystem32Directory picks the directory. The header reader follows the
 * DOS header's pointer to the PE signature and then on to the optional header's magic.
 * CheckDLLPresent compares that magic with the bitness and returns null on success, or an error
 * text ending in the file path.
 */
using System;
using System.IO;

namespace Misc.Win32
{
    public static class System32Helper
    {
        /// <summary>
        /// For a 32-bit DLL on a 64-bit OS the result is the SysWOW64 directory beside the system
        /// directory; any bit count other than 32 or 64 throws ArgumentException.
        /// </summary>
        public static string GetSystem32Directory(Int32 osBitCount, Int32 dllBitCount)
        {
            if(32 == osBitCount)
            {
                return System.Environment.SystemDirectory;
            }
            else if(64 == osBitCount)
            {
                if(32 == dllBitCount)
                {
                    return Path.Combine(Path.GetDirectoryName(System.Environment.SystemDirectory), "SysWOW64");
                }
                else if(64 == dllBitCount)
                {
                    return System.Environment.SystemDirectory;
                }
                else
                {
                    throw new ArgumentException("Unknown dll bit count: " + dllBitCount);
                }
            }
            else
            {
                throw new ArgumentException("Unknown OS bit count: " + osBitCount);
            }
        }
        /// <summary>
        /// Reads n bytes as a little-endian unsigned number, so bytes 60 and 1 give 60 + 1 * 256 =
        /// 316. With n of 4 and a last byte of 128 or more, the sum passes Int32's range; in an
        /// unchecked context it wraps to a negative value, which is then rejected as an offset.
        /// </summary>
        static Int32 GetValue(Byte[] bytes, Int32 n)
        {
            Int32 result = 0;
            Int32 multiplier = 1;
            for(Int32 i = 0; i < n; i++)
            {
                result += multiplier * bytes[i];
                multiplier *= (Int32)Byte.MaxValue + 1;
            }
            return result;
        }
        /// <summary>
        /// The stages run in order, each only while sError is null. On failure the magic stays 0,
        /// so callers must check sError first. Errors from opening the file are not caught here.
        /// </summary>
        static Int16 GetCOFF_PEHeader_ImageOptionalHeader_Magic(String sPEFileFullPath, out String sError)
        {
            sError = null;
            Int16 sImageOptionalHeader_Magic = (Int16)0;
            using(FileStream fs = new FileStream(sPEFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                Byte[] aBytes = new Byte[16];
                Int64 seekResult = 0;
                Int32 readCount = 0;
                sError = "Not a valid PE file";
                readCount = fs.Read(aBytes, 0, 2);
                if(2 == readCount && 77 == aBytes[0] && 90 == aBytes[1])
                {
                    sError = null;
                }

                // DOS header uniquely identifies an executable file with the letters "MZ" in the lower 16 bits in the first process space page. 

                Int32 nCOFFHeaderOffset = -1;
                if(null == sError)
                {
                    // Offset 60 holds the four-byte pointer to the PE header, as the comment below
                    // notes. A short read leaves the offset at -1, which the next check treats as
                    // invalid.
                    seekResult = fs.Seek(60, SeekOrigin.Begin);
                    if(60 != seekResult)
                    {
                        sError = "No a valid PE file";
                    }
                    else
                    {
                        // 32 bit PECOFF Header, offset 3C (60), 4 bytes, DOS2.0: pointer to PE header
                        readCount = fs.Read(aBytes, 0, 4);
                        if(4 == readCount)
                        {
                            nCOFFHeaderOffset = GetValue(aBytes, 4);
                        }
                    }
                }

                // Determine whether the file is a valid ? portable executable.

                if(nCOFFHeaderOffset < 0)
                {
                    sError = "Not a valid PE file";
                }

                bool bIsPEFile = false;
                if(null == sError)
                {
                    seekResult = fs.Seek(nCOFFHeaderOffset, SeekOrigin.Begin);
                    if(seekResult == nCOFFHeaderOffset)
                    {
                        readCount = fs.Read(aBytes, 0, 4);
                        if(4 == readCount)
                        {
                            bIsPEFile = 80 == aBytes[0] && // 'P' letter
                                        69 == aBytes[1] && // 'E' letter
                                        0 == aBytes[2] &&
                                        0 == aBytes[3];
                        }
                    }
                }

                // This also fires when an earlier stage failed, since bIsPEFile is then still
                // false.
                if(!bIsPEFile)
                {
                    // the first 4 bytes must be letters "PE"
                    sError = "Not a valid PE file";
                }


                if(null == sError)
                {
                    // Skipping the 4-byte signature and the 20-byte COFF file header reaches the
                    // optional header's 2-byte magic field.
                    seekResult = fs.Seek(nCOFFHeaderOffset + 24, SeekOrigin.Begin);
                    if(seekResult == (nCOFFHeaderOffset + 24))
                    {
                        readCount = fs.Read(aBytes, 0, 2);
                        if(2 == readCount)
                        {
                            // A short read here leaves the magic at 0 with no error, so
                            // CheckDLLPresent reports it as a wrong architecture with magic
                            // 0x0000.
                            sImageOptionalHeader_Magic = (Int16)GetValue(aBytes, 2);
                        }
                    }
                }

                // 32 bit PECOFF Header <ImageOptionalHeader>, 10B = pe32, 20B = pe32+ 	
            }
            return sImageOptionalHeader_Magic;
        }

        /// <summary>
        /// Checks that a dll is present and it has the correct bit count compared to the OS bit count.
        /// </summary>
        /// <param name="sDLLFileName"></param>
        /// <param name="dllBitCount"></param>
        /// <returns>null or error string</returns>
        static public String CheckDLLPresent(String sDLLFileName, Int32 dllBitCount)
        {
            var sys32Dir = GetSystem32Directory(OperatingSystemInfo.BitCount, dllBitCount);
            String sDLLFullPath = Path.Combine(sys32Dir, sDLLFileName);
            if(!System.IO.File.Exists(sDLLFullPath))
            {
                return "File does not exist " + sDLLFullPath;
            }
            String sError = null;
            Int16 sImageOptionalHeader_Magic = GetCOFF_PEHeader_ImageOptionalHeader_Magic(sDLLFullPath, out sError);
            if(null == sError)
            {
                // 267 is 0x10B (PE32) and 523 is 0x20B (PE32+), per the header comment; any other
                // pairing with the requested bitness is an error.
                if(267 == sImageOptionalHeader_Magic && 32 == dllBitCount)
                {
                    return null;
                }
                else if(523 == sImageOptionalHeader_Magic && 64 == dllBitCount)
                {
                    return null;
                }
                else
                {
                    sError = String.Format("The PE file is of the wrong target architecture. IMAGE_NT_OPTIONAL_HEADER_MAGIC = 0x{0:x4}", sImageOptionalHeader_Magic);
                }
            }
            // Every error except a missing file gets the full path appended.
            sError = sError + ", " + sDLLFullPath;
            return sError;
        }
    }
}
