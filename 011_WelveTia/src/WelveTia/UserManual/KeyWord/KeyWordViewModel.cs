/*
 * Plain data holder pairing a view model with a keyword count.
 */
using Common.ViewModels.Base;

namespace WelveTia.UserManual.KeyWord {
    public class KeyWordViewModel {
        public int KeyWordCount {
            get;
            set;
        }

        public BaseViewModel ViewModel {
            get;
            set;
        }
    }
}
