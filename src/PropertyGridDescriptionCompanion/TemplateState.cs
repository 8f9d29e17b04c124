using System;

namespace PropertyGridDescriptionCompanion
{
	/// <summary>
	/// How far the texts of a property were edited from their template defaults.
	/// </summary>
	[Flags]
	public enum TemplateState
	{
		DefaultText = 0,
		EditedText = 1,
		EditedArguments = 2,
		TemplateSaved = 4,
	}

	/// <summary>
	/// The editor a grid uses to edit the texts of the companions it registered.
	/// </summary>
	public interface IPropertyDescriptionCompanionEditor
	{
	}
}
