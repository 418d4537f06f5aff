using CommunityToolkit.Mvvm.ComponentModel;

namespace TorteFen.ViewModels;

// SKELETON (issue 6 replaces it)
public sealed partial class MainViewModel : ObservableObject
{
}
