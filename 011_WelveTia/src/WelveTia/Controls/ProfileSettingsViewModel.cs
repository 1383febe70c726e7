using Common.Extensions;
using Common.Implementations.License;
using Common.Interfaces.License;
using Common.Models;
using Common.ViewModels;
using Domain.License;

using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Common.ViewModels.Base;

namespace WelveTia.Controls;

/// <summary>
/// Exposes the signed-in user, the avatar popup state and logout, and follows user changes from the
/// notifier.
/// </summary>
public class ProfileSettingsViewModel : BaseViewModel, IProfileSettingsViewModel
{
    private readonly IUserNotifier userNotifier;
    private readonly IUserLicenseSystem userLicenseSystem;
    private readonly ISignedOutDialogService signedOutDialogService;

    // A private field that stores the shared instance of the IAuth0User, acting as a data model for storing the user's personal information and subscription status
    private IAuth0User user = new Auth0User(); // Initiate as a new, empty Auth0User object so that the properties are not null and don't throw a binding exception
    public ProfileSettingsViewModel(IUserNotifier userNotifier, IUserLicenseSystem userLicenseSystem, ISignedOutDialogService signedOutDialogService)
    {
        this.userNotifier = userNotifier;
        this.userLicenseSystem = userLicenseSystem;
        this.signedOutDialogService = signedOutDialogService;

        // This subscription is released only by Dispose; without that call the notifier keeps this
        // view model alive.
        this.userNotifier.UserChanged += OnUserChanged;
    }

    public void Dispose() => userNotifier.UserChanged -= OnUserChanged;

    // A public property that exposes the shared model to the application
    public IAuth0User User
    {
        get => user;
        set
        {
            // Setting the same user again raises no change notification.
            if (Equals(user, value)) { return; }

            user = value;

            // Company name visibility depends on the user, so it is refreshed whenever the user
            // changes.
            OnPropertyChanged(nameof(IsCompanyNameVisible));
            // Notify the user avatar that the user's picture has been updated
            OnPropertyChanged(nameof(User));
        }
    }

    // A private field that stores whether the UserAvatar is open or not
    private bool isPopupOpen;

    // A public property to expose the UserAvatar status
    public bool IsPopupOpen
    {
        get => isPopupOpen;
        set
        {
            if (isPopupOpen == value) { return; }
            isPopupOpen = value;

            // A new command object is built on each read, so raising this makes bindings fetch a
            // fresh one.
            OnPropertyChanged(nameof(TogglePopupCommand)); // Change the toggle button
            OnPropertyChanged(nameof(IsPopupOpen));

        }
    }

    // A visibility property that determines if the company name is to be displayed - if the company name is not visible it must not take up any space
    public Visibility IsCompanyNameVisible
    {
        get
        {
            // Collapsed rather than hidden, so an empty company name takes no layout space.
            if (User is not null && !string.IsNullOrEmpty(User.CompanyName))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }

    // A command that toggles the popup (user avatar window) open and close.
    public ICommand TogglePopupCommand => new RelayCommand(TogglePopup);

    private void TogglePopup()
    {
        IsPopupOpen = !IsPopupOpen;
    }

    // A command that logs the user out from Auth0 asynchronously.
    public ICommand LogoutCommand => new AsyncRelayCommand(LogoutAsync);

    private async Task LogoutAsync()
    {
        await userLicenseSystem.LogoutAsync();

        // The popup closes only after the logout call completes.
        IsPopupOpen = false; // Close the user avatar window when logout is pressed
    }

    private void OnUserChanged(object sender, UserInfoEventArgs e)
    {
        // Without a running application the change is ignored, since the user must be set on the
        // UI thread.
        var dispatcher = Application.Current?.Dispatcher;
        if (dispatcher is null) { return; }

        // Invoke returns the async lambda's task without awaiting it, so exceptions thrown inside
        // are not seen here.
        var task = dispatcher.Invoke(async () =>
        {
            User = e.User;

            // A signed-out user gets a prompt each time such a change arrives.
            if (!User.LoggedIn)
            {
                ShowMessageUponLogout();
            }
        });
    }

    private void ShowMessageUponLogout() => signedOutDialogService.PromptUser(User);
}
