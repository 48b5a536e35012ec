/*
 * Shared base for the view models: it raises PropertyChanged for Title, IsRefreshing and
 * CursorPosition through SetProperty, and builds the pull-to-refresh commands that subclasses
 * bind.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Dorrimex.Maui.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        private string title = string.Empty;

        private bool isRefreshing = false;

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        public string Title { 
            get => title; 
            set => SetProperty(ref title, value); 
        }

        /// <summary>
        /// A pull-to-refresh command. A failed reload leaves the list as it was instead of
        /// escaping the command; the refresh itself stops the spinner.
        /// </summary>
        protected static Command RefreshCommand(Func<Task> refresh) => new(async () =>
        {
            try
            {
                await refresh();
            }
            catch
            {
            }
        });

        private int cursorPosition;
        public int CursorPosition
        {
            get => cursorPosition;
            set => SetProperty(ref cursorPosition, value);
        }

        /// <summary>
        /// Returns false and raises nothing when the value equals the stored one under the default
        /// comparer. Otherwise it stores the value, runs onChanged first and then notifies with the
        /// property name that CallerMemberName filled in.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName] string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copies the handler to a local so that a handler removed on another thread between
            // the null check and the call cannot cause a null invoke.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
