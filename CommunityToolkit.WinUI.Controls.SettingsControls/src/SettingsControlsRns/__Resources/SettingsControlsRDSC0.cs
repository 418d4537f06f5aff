using System;
using System.Linq;
using System.Reflection;
using Microsoft.UI.Xaml;
using Uno.UI;

namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources;

/// <summary>The SettingsCard control template, built by the class Uno's generator makes from SettingsCard.xaml.</summary>
internal class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC0
{
	private static readonly Type Template = CompiledTemplates.Find("__SettingsCard_");

	public UIElement Build(object owner, TemplateMaterializationSettings settings) => CompiledTemplates.Build(Template, owner, settings);
}

/// <summary>The SettingsExpander control template, built by the class Uno's generator makes from SettingsExpander.xaml.</summary>
internal class _SettingsExpander_88de5d8806c0c3ac070248304c96b3f1_SettingsExpanderRDSC0
{
	private static readonly Type Template = CompiledTemplates.Find("__SettingsExpander_");

	public UIElement Build(object owner, TemplateMaterializationSettings settings) => CompiledTemplates.Build(Template, owner, settings);
}

/// <summary>Finds a control template class generated from a .xaml file; its name holds a hash of the file path, so it is looked up by prefix.</summary>
internal static class CompiledTemplates
{
	internal static Type Find(string filePrefix) => typeof(CompiledTemplates).Assembly.GetTypes()
		.First(t => t.DeclaringType?.Name.StartsWith(filePrefix, StringComparison.Ordinal) == true && t.Name.EndsWith("_ConTem", StringComparison.Ordinal));

	internal static UIElement Build(Type template, object owner, TemplateMaterializationSettings settings)
		=> (UIElement)template.GetMethod("Build").Invoke(Activator.CreateInstance(template), new[] { owner, settings });
}
