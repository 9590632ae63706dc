using System.ComponentModel;
using Lansano.Library.Component.ErrorLog;

namespace Chart2DControl.ViewModels
{
    /// <summary>
    /// ViewModelBase extends the capabilities of NotifyPropertyChanged into the Sortable DataView.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// ErrorLog is the data structure that is used to write errors if debug mode is on.
        /// </summary>
        protected IErrorLog ErrorLog { get; private set; }

        public ViewModelBase()
        {
            this.ErrorLog = new Lansano.Library.Component.ErrorLog.ErrorLog();
        }

        /// <summary>
        /// Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that has a new value.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first stops a handler removed on another thread from
            // making the invoke hit null between the check and the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                // A null or empty name is passed through unchanged; WPF bindings treat that as all
                // properties changed.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

        }
    }
}
