namespace Common.Language.Dialogs {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DialogsLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public DialogsLanguage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Language.Dialogs.DialogsLanguage", typeof(DialogsLanguage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The application will now close..
        /// </summary>
        public string ApplicationClosesText {
            get {
                return ResourceManager.GetString("ApplicationClosesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application closes.
        /// </summary>
        public string ApplicationClosesTitle {
            get {
                return ResourceManager.GetString("ApplicationClosesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to approximately.
        /// </summary>
        public string Approximately {
            get {
                return ResourceManager.GetString("Approximately", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not show again.
        /// </summary>
        public string DoNotShowAgain {
            get {
                return ResourceManager.GetString("DoNotShowAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download as PDF.
        /// </summary>
        public string DownloadAsPdf {
            get {
                return ResourceManager.GetString("DownloadAsPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence service cannot be reached. Check your connection and try again..
        /// </summary>
        public string InaccessibleLicenseServiceText {
            get {
                return ResourceManager.GetString("InaccessibleLicenseServiceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence service not reachable.
        /// </summary>
        public string InaccessibleLicenseServiceTitle {
            get {
                return ResourceManager.GetString("InaccessibleLicenseServiceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence was lost. Save your work; the program is locked until a licence is active again..
        /// </summary>
        public string LicenseLostText {
            get {
                return ResourceManager.GetString("LicenseLostText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence lost.
        /// </summary>
        public string LicenseLostTitle {
            get {
                return ResourceManager.GetString("LicenseLostTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The licence system has been changed. Restart the program for the change to take effect..
        /// </summary>
        public string LicenseSystemVerifyBoxText {
            get {
                return ResourceManager.GetString("LicenseSystemVerifyBoxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Licence system changed.
        /// </summary>
        public string LicenseSystemVerifyBoxTitle {
            get {
                return ResourceManager.GetString("LicenseSystemVerifyBoxTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A sign-in is already in progress. Finish it in the browser window..
        /// </summary>
        public string LoginAlreadyInProgressText {
            get {
                return ResourceManager.GetString("LoginAlreadyInProgressText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign-in in progress.
        /// </summary>
        public string LoginAlreadyInProgressTitle {
            get {
                return ResourceManager.GetString("LoginAlreadyInProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have been signed out..
        /// </summary>
        public string LogoutNotificationText {
            get {
                return ResourceManager.GetString("LogoutNotificationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signed out.
        /// </summary>
        public string LogoutNotificationTitle {
            get {
                return ResourceManager.GetString("LogoutNotificationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minutes left.
        /// </summary>
        public string MinutesLeft {
            get {
                return ResourceManager.GetString("MinutesLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The program is already running. Close the other instance before starting a new one..
        /// </summary>
        public string MultipleInstancesRunningText {
            get {
                return ResourceManager.GetString("MultipleInstancesRunningText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program already running.
        /// </summary>
        public string MultipleInstancesRunningTitle {
            get {
                return ResourceManager.GetString("MultipleInstancesRunningTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All seats are taken for the licence types.
        /// </summary>
        public string NoLicenseAllSeatsTakenTextMultiple {
            get {
                return ResourceManager.GetString("NoLicenseAllSeatsTakenTextMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact your local sales person to get a licence..
        /// </summary>
        public string NoLicenseContactLocalSalesPerson {
            get {
                return ResourceManager.GetString("NoLicenseContactLocalSalesPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No licence was found, so the file cannot be opened..
        /// </summary>
        public string NoLicenseFoundOpenFileText {
            get {
                return ResourceManager.GetString("NoLicenseFoundOpenFileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No licence was found..
        /// </summary>
        public string NoLicenseFoundText {
            get {
                return ResourceManager.GetString("NoLicenseFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No licence found.
        /// </summary>
        public string NoLicenseFoundTitle {
            get {
                return ResourceManager.GetString("NoLicenseFoundTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Without a licence the program runs with limitations..
        /// </summary>
        public string NoLicenseLimitationText {
            get {
                return ResourceManager.GetString("NoLicenseLimitationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not own a licence that can open this file..
        /// </summary>
        public string NoLicenseNotOwnedFileOpenText {
            get {
                return ResourceManager.GetString("NoLicenseNotOwnedFileOpenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not own a licence for this program..
        /// </summary>
        public string NoLicenseNotOwnedText {
            get {
                return ResourceManager.GetString("NoLicenseNotOwnedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No licence purchased.
        /// </summary>
        public string NoLicensePurchasedTitle {
            get {
                return ResourceManager.GetString("NoLicensePurchasedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All seats are taken for the licence type.
        /// </summary>
        public string NoLicenseSeatsTakenTextSingle {
            get {
                return ResourceManager.GetString("NoLicenseSeatsTakenTextSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All seats taken.
        /// </summary>
        public string NoLicenseSeatsTakenTitle {
            get {
                return ResourceManager.GetString("NoLicenseSeatsTakenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Without a licence the open file cannot be saved..
        /// </summary>
        public string SaveOpenFileNoLicenseText {
            get {
                return ResourceManager.GetString("SaveOpenFileNoLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File cannot be saved.
        /// </summary>
        public string SaveOpenFileNoLicenseTitle {
            get {
                return ResourceManager.GetString("SaveOpenFileNoLicenseTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to seconds left.
        /// </summary>
        public string SecondsLeft {
            get {
                return ResourceManager.GetString("SecondsLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in.
        /// </summary>
        public string SignInButtonText {
            get {
                return ResourceManager.GetString("SignInButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to With the web licence you sign in with your user account..
        /// </summary>
        public string WebLicenseSystemSwitchExtraText {
            get {
                return ResourceManager.GetString("WebLicenseSystemSwitchExtraText", resourceCulture);
            }
        }
    }
}
