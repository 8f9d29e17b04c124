using System;
using System.Drawing.Imaging;
using System.Windows.Forms;


using U8  = System.Byte;
using U32 = System.UInt32;


namespace Misc.Imaging
{
}
