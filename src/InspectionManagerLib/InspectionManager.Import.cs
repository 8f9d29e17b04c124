// Added: the import of a part program file into the lane (Part setup, Import or Export Part Programs), which
// the import screen calls and no file of the first commit declares. The file is copied into the lane's part
// program folder (under a new ID when one of the lane's programs already has its ID) and the lane's list of
// part programs is read again.
using System.IO;
using System.Text;
using GUIElementsLib;
using Misc.File;
using Misc.Intellispec;
using Selmerix.Localization;
using static Misc.Text.Message;

namespace InspectionManagerLib
{
	public partial class InspectionManager
	{
		/// <summary>False (with an error in msgs) when the file is no part program file.</summary>
		public bool ImportPart(FileName fullPath, Recorder msgs, bool suppressFixOnImport)
		{
			StringBuilder sb = new StringBuilder();
			ExtendedPartProgramFileInfo info = PartProgramFileHelper.ExtractInfo(sb, fullPath);
			if (info == null)
			{
				msgs.add(Misc.Text.MsgType.Error, Msg.S(Str.The_part_program_file_R0_is_corrupt_.Dflt, (Name)(string)fullPath));
				return false;
			}
			PartProgramID id = info._ID;
			if (_AvailablePartPrograms.Exists(pp => pp._ID == id && pp._Name != info._Name))
				id = PartProgramID_Manager.NextID();
			string target = System.IO.Path.Combine(ProjectFileLocations.BuildPartProgramPath(),
				PartProgramFileHelper.CreateFileNameWithExtension(sb, new PartProgramFileInfo(id, info._Name)));
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
			System.IO.File.Copy(fullPath, target, true);
			UpdateDiscoveredPartProgramList();
			UpdateDiscoveredPartProgramStates();
			return true;
		}
	}
}
