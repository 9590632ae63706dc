/*
 * Exposes a bindable Command dependency property and forwards the ICommand calls to whatever
 * command it currently holds. Setting Command runs OnCommandChanged, which moves the
 * CanExecuteChanged subscription from the old command to the new one, so listeners on this object
 * follow the bound command.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Chart2DControl.Commands
{
    public class CommandReference : Freezable, ICommand
    {
        public CommandReference()
        {
        }

        #region Public Properties

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// With no command bound this reports false, so controls using it stay disabled until
        /// Command is set.
        /// </summary>
        public bool CanExecute(object parameter) => Command != null ? Command.CanExecute(parameter) : false;

        public void Execute(object parameter)
        {
            Command.Execute(parameter);
        }

        #endregion

        #region Public Event

        public event EventHandler CanExecuteChanged;

        #endregion

        #region Private Methods

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandReference commandReference = d as CommandReference;
            var oldCommand = e.OldValue as ICommand;
            var newCommand = e.NewValue as ICommand;

            // Relays CanExecuteChanged from whichever command is currently bound to this object's
            // listeners, so they follow the bound command.
            if (oldCommand != null)
            {
                oldCommand.CanExecuteChanged -= commandReference.OnInnerCanExecuteChanged;
            }

            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += commandReference.OnInnerCanExecuteChanged;
            }
        }

        /// <summary>
        /// Raises this object's own event with itself as sender, so listeners see the wrapper
        /// rather than the inner command.
        /// </summary>
        private void OnInnerCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Freezable requires this factory to create new instances when it copies or clones the
        /// object.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CommandReference();
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// The change callback is registered here, so every assignment, from code or from a
        /// binding, rewires the event relay.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command),
                typeof(ICommand),
                typeof(CommandReference),
                new PropertyMetadata(new PropertyChangedCallback(OnCommandChanged)));

        #endregion
    }
}
