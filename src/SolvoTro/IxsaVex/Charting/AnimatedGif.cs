using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Summary description for AnimatedGif.
	/// </summary>
	[CLSCompliant(true)]
	public class AnimatedGif
	{
		# region Private Data
			
		internal ArrayList propFrameList = new ArrayList();
		internal short propFrameSpeed = 500;
		internal short propLoopCount = 0;
		internal bool propTransparentWhiteEnabled = false;
	
		# endregion
		/// <summary>
		/// frames that comprise animated gif
		/// </summary>
		[Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("The frames that when combined will turn into Animated Gif."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ArrayList FrameList
		{
			get {return propFrameList;}
			set
			{
				try
				{
					propFrameList = value;
				}
				catch
				{
				}
			}	
		}
		/// <summary>
		/// The speed of the frame animation (inverse of frame speed)
		/// </summary>
		[Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Speed in hundreths of a second of the time spent displaying each frame."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public short FrameSpeed
		{
			get {return propFrameSpeed;}
			set
			{
				propFrameSpeed = value;
			}	
		}
		
		/// <summary>
		/// The loop count of the animation
		/// </summary>
		[Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Defines the number of times the animation will loop."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public short LoopCount
		{
			get {return propLoopCount;}
			set
			{
				propLoopCount = value;
			}	
		}

		/// <summary>
		/// Flags whether animation has transparency on
		/// </summary>
		[Browsable(false),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		DefaultValue(false),
		Description("Specifies whether or not there will be transparency in the Animated Gif."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public bool TransparentWhiteEnabled
		{
			get {return propTransparentWhiteEnabled;}
			set
			{
				propTransparentWhiteEnabled = value;
			}	
		}
		/// <summary>
		/// Writes every frame in FrameList into one GIF file. Each frame is disposed by the using
		/// block, so the images can't be used again after this call. An empty list creates the file
		/// but writes no bytes to it. Any exception is passed on to the caller, which can leave a
		/// partial file behind.
		/// </summary>
		public void ExportAnimatedGif(string fileName)
		{
            try
			{
                // BitConverter bytes go into the little-endian fields the GIF format expects.
                // LoopCount 0 is written as 0. LoopCount 1 omits the extension block entirely.
                byte[] loopbytes = BitConverter.GetBytes(propLoopCount);
                if (propLoopCount >= 2)
                {
                    // Values of 2 or more are stored one lower, so LoopCount 3 writes 2.
                    loopbytes = BitConverter.GetBytes(propLoopCount - 1);
                }
                // FrameSpeed is in hundredths of a second, so 500 gives 5 seconds per frame.
                byte[] framespeedbytes = BitConverter.GetBytes(propFrameSpeed);
                MemoryStream ms = new MemoryStream();
                //app extension block, always same data. 19 bytes.
                byte[] extensionblock = new byte[19] {
					0x21, // Extension Introducer
					0xff, // GIF file application extension introducer
					0x0B, // 11 bytes of application extension data to follow
					0x4E, // application name - 8 chars, required
					0x45, // application name - 8 chars, required
					0x54, // application name - 8 chars, required
					0x53, // application name - 8 chars, required
					0x43, // application name - 8 chars, required
					0x41, // application name - 8 chars, required
					0x50, // application name - 8 chars, required
					0x45, // application name - 8 chars, required
					0x32, // Reserved, up to 3 bytes authentition code
					0x2E, // Reserved, up to 3 bytes authentition code
					0x30, // Reserved, up to 3 bytes authentition code
					0x03, // Application Data, therefore 3 bytes
					0x01, // Sub-block index
					loopbytes[0], // Low byte of # loops
					loopbytes[1], // High byte of # loops
					0x00}; // End the extension.
                //image extension block, varies only with frame speed
                byte[] gcextensionblock = new byte[8] {
					0x21, // Extension Introducer
					0xf9, // Graphic Control Label 
					0x04, // Block Size = 4 bytes
					0x08,// Packed Fields field. Transparent flag.
					framespeedbytes[0], // Low byte of frame speed (hundreths of a sec)
					framespeedbytes[1], // High byte of frame speed (hundreths of a sec)
					0x00,// Transparent Color Index (never set, colors control transparency)
					0x00}; // block terminator -end extension block
                // Setting the low bit of the packed field turns on the transparent-color flag. The
                // transparent index itself stays 0.
                if (propTransparentWhiteEnabled)
                {
                    gcextensionblock[3] = 0x09;
                }
                // FileMode.Create truncates any existing file with this name.
                FileStream fs = new FileStream(fileName, FileMode.Create,  FileAccess.Write,  FileShare.None, 8192, false);
                BinaryWriter writer = new BinaryWriter(fs);
                int frames = propFrameList.Count;
                for (int i = 0; i < frames; i++)
                {
                    // Every entry in FrameList must be an Image. Any other entry makes img null,
                    // and the failure ends the export in the catch.
                    using(Image img = propFrameList[i] as Image)
                    {
                        // The memory stream is reused for every frame. It is reset after each
                        // frame so that ToArray holds only the current frame.
                        img.Save(ms, ImageFormat.Gif);
                        byte[] gifimgdata = ms.ToArray();
                        //create the gif file, begin with header, lsd, and gct.
                        if (i == 0)
                        {
                            // Only the first frame contributes its leading 781 bytes. Later frames
                            // reuse them as they are written.
                            writer.Write(gifimgdata, 0, 781);
                            // and the application extension block
                            if (propLoopCount != 1) //skip if it's to play once only
                                writer.Write(extensionblock, 0, 19);
                        }
                        // then iterate thru the gc ext block and image descriptor.
                        writer.Write(gcextensionblock, 0, 8);
                        // Skips this frame's first 789 bytes and drops its last byte. For a
                        // 1000-byte frame, that copies bytes 789 through 998, which is 211 bytes.
                        // The single file trailer is added after the last frame.
                        writer.Write(gifimgdata, 789, (gifimgdata.Length - 790));
                        // finally, image trailer block to wrap up the file
                        if (i == frames - 1)
                            writer.Write((byte)';');
                    }
                    //finally, clear the memorystream after each frame
                    ms.SetLength(0);
                }
                // The writer wraps fs, so closing the writer also closes fs.
                fs.Flush();
                writer.Close();
                fs.Close();
                //dispose of the memory stream
                if (ms != null)
                    ms.Close();
            }
			catch (Exception)
			{
				throw;
			}
		}

	}
}
