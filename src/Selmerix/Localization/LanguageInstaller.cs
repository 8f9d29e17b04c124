/*
 * Installs a language pack in four stages on a LanguageInstallationFile: read the manifest, merge
 * its selectable languages, distribute its files, then copy string resources to the drop-in
 * folder. The first stage that fails stops the rest, and Install returns false. The read, merge
 * and distribute stages add their errors to the caller's list. The languages found by the merge
 * stay available through GetAffectedLanguages after Install returns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using static Selmerix.Localization.Msg;

namespace Selmerix.Localization
{
	class LanguageInstaller
	{
		string m_sInstallSourceDir;
		string m_sInstallTargetDir;
		string m_sInstallFileName;
		List<SelectableLanguage> m_affectedLanguages = new List<SelectableLanguage>();
		public List<SelectableLanguage> GetAffectedLanguages()
		{
			return m_affectedLanguages;
		}

		/// <summary>
		/// The given path is split into directory and file name; Install joins them again to locate
		/// the manifest.
		/// </summary>
		public LanguageInstaller( string sInstallSourceFullPath, string sInstallTargetDir)
		{
			m_sInstallSourceDir = Path.GetDirectoryName(sInstallSourceFullPath);
			m_sInstallFileName = Path.GetFileName(sInstallSourceFullPath);
            m_sInstallTargetDir = sInstallTargetDir;
        }

		public bool Install(List<string> errors)
		{
			// ------------------ Collect information ----------------
			string sInstallPath = m_sInstallFileName;
			string sManifestFullPath = Path.Combine(m_sInstallSourceDir, sInstallPath);
			LanguageInstallationFile installFile = new LanguageInstallationFile(sManifestFullPath, m_sInstallSourceDir, m_sInstallTargetDir);

			List<string> errorsList = new List<string>();
			bool bSuccess = installFile.Read(errorsList);
			errors.AddRange(errorsList);
			if (!bSuccess)
				return false;


			// ------------------ Update SelectableLanguages ----------------
			errorsList.Clear();
			// Clearing first means a repeated Install reports only the languages from its own
			// merge.
			m_affectedLanguages.Clear();
			bSuccess = installFile.CreateOrMergeSelectableLanguages(errorsList, m_affectedLanguages);
			errors.AddRange(errorsList);
			if (!bSuccess)
				return false;


			// ------------------ Copy files over ----------------
			errorsList.Clear();
			bSuccess = installFile.DistributeFiles(errorsList);
			errors.AddRange(errorsList);
			if (!bSuccess)
				return false;

			// ------------------ Copy API string resurces to DropIn folder ----------------
			errorsList.Clear();
			// This needs the affected languages filled in by the merge stage, so it must run after
			// that stage.
			bSuccess = installFile.CopyResourcesToDropInFolder(m_affectedLanguages, errorsList);
			if(!bSuccess)
				return false;
			return true;
		}
    }
}
