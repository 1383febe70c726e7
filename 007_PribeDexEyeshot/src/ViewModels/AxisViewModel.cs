/*
 * Holds an axis's Guid and name as bindable properties; each setter stores the value and raises a
 * change notification only when the value differs from the current one.
 */
using Common.ViewModels.Base;

namespace PribeDex.Eyeshot.ViewModels
{
    using System;

    using PribeDex.Eyeshot.ModelBuilderData;

    public class AxisViewModel : BaseViewModel
    {
        private Guid guid;
        private string name;

        public Guid Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                if (this.guid == value)
                {
                    return;
                }

                this.guid = value;
                this.OnPropertyChanged(nameof(this.Guid));
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Ordinal comparison means a change in letter case alone still counts as a change
                // and raises the notification.
                if (string.Equals(this.name, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged(nameof(this.Name));
            }
        }
    }
}
