// STAND-IN while 004_TorteFen/src/Controls/SettingsView*.cs are still out of the build (issue 8):
// MainPage holds a `SettingsView _settingsView` field. An empty part of the same partial class,
// so it also compiles beside the real parts; delete this file (and its Compile line in
// app/TorteFen.csproj) once SettingsView*.cs are in the build.
namespace TorteFen.Controls;

public sealed partial class SettingsView : Microsoft.UI.Xaml.Controls.UserControl
{
}
