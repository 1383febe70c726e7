using System;
using System.Windows;
using System.Windows.Input;
using Common.Models;

namespace WelveTia.Controls;

/// <summary>
/// The profile popup of the top menu: the signed-in user, the popup state and logout.
/// </summary>
public interface IProfileSettingsViewModel : IDisposable
{
    IAuth0User User { get; set; }

    bool IsPopupOpen { get; set; }

    Visibility IsCompanyNameVisible { get; }

    ICommand TogglePopupCommand { get; }

    ICommand LogoutCommand { get; }
}
