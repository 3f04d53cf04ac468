/*
 * Reads a number, factors it on a background thread and lists the rows. BeginWork truncates the
 * input, clears the shared Abort flag and starts one worker. DoWork runs Factorize and passes both
 * arrays through the Dispatcher to FinishWork, which fills the list and clears worker so another
 * run can start.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;

namespace Factorizator
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Setting this also colours the input box, pink on error and white otherwise.
        /// </summary>
        bool Error
        {
            get { return error; }
            set
            {
                error = value;
                inputNumber.Background = (value
                    ? Brushes.Pink
                    : Brushes.White);
            }
        }
        bool error;

        Thread worker;

        public MainWindow()
        {
            InitializeComponent();
        }

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Marked handled up front; every branch that does not act resets it to false, so
            // unmatched keys still reach the focused control.
            e.Handled = true;
            var txt = Keyboard.FocusedElement as TextBox;
            if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                switch (e.Key)
                {
                case Key.Return:
                    buttonCalculate_Click(this, new RoutedEventArgs());
                    break;

                case Key.Escape:
                    statusCancel_Click(this, new RoutedEventArgs());
                    break;

                case Key.F1:
                    DynamicLink.Launcher.StartModule("Help", "factorizator");
                    break;

                default:
                    e.Handled = false;
                    break;
                }
            }
            else if (txt == null &&
                e.KeyboardDevice.Modifiers == ModifierKeys.Control &&
                e.Key == Key.C)
            {
                // The copy shortcuts act only when no TextBox has focus, which leaves normal text
                // copying intact; Ctrl+C copies the selected row's first value and Ctrl+Shift+C
                // its second.
                contextCopyRem_Click(this, new RoutedEventArgs());
            }
            else if (txt == null &&
                e.KeyboardDevice.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift) &&
                e.Key == Key.C)
            {
                contextCopyDiv_Click(this, new RoutedEventArgs());
            }
            else
                e.Handled = false;
        }

        void inputNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit after a failed parse drops the error colour and message at once, before
            // Calculate is pressed again.
            if (Error)
            {
                Error = false;
                statusMessage.Text = "Ready";
            }
        }

        void buttonCalculate_Click(object sender, RoutedEventArgs e)
        {
            if (inputNumber.Text == "")
                return;
            decimal n;
            if (!decimal.TryParse(inputNumber.Text, out n))
            {
                Error = true;
                statusMessage.Text = "Bad number.";
                return;
            }
            BeginWork(n);
        }

        void contextCopyRem_Click(object sender, RoutedEventArgs e)
        {
            var selected = factorizationDisplay.SelectedItem as DecimalPair;
            if (selected == null)
                return;
            Clipboard.SetText(selected.First.ToString());
        }

        void contextCopyDiv_Click(object sender, RoutedEventArgs e)
        {
            var selected = factorizationDisplay.SelectedItem as DecimalPair;
            if (selected == null)
                return;
            Clipboard.SetText(selected.Second.ToString());
        }

        void contextClear_Click(object sender, RoutedEventArgs e)
        {
            factorizationDisplay.Items.Clear();
        }

        void statusCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the flag; Factorize checks it before each divisor and returns partial
            // arrays, so FinishWork still runs normally. With no run active, BeginWork clears it
            // later.
            FactorizatorAlgorithm.Abort = true;
        }

        void TextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            DynamicLink.Launcher.StartModule("Help", "factorizator");
        }

        void BeginWork(decimal num)
        {
            // One run at a time: a second one would share Abort and overwrite the list.
            if (worker != null)
                return;
            // Drops any fraction toward zero so Factorize sees a whole number: 12.7 becomes 12 and
            // -3.9 becomes -3.
            num = Math.Truncate(num);
            statusMessage.Text = "Calculating...";
            statusProgress.Visibility = Visibility.Visible;
            statusCancel.Visibility = Visibility.Visible;
            // Cleared before the worker starts, so a cancel right after starting still stops it.
            FactorizatorAlgorithm.Abort = false;
            worker = new Thread(DoWork);
            // A background thread does not keep the process alive once the window closes.
            worker.IsBackground = true;
            // The decimal is boxed into the object parameter that DoWork unboxes.
            worker.Start(num);
        }
        void DoWork(object param)
        {
            var num = (decimal)param;
            decimal[] fact, rem;
            FactorizatorAlgorithm.Factorize(num, out fact, out rem);
            // WPF controls may only be touched on their own thread, so the results go through the
            // Dispatcher; Invoke blocks this worker until FinishWork has run.
            Dispatcher.Invoke(new FinishWorkDelegate(FinishWork), new object[] { fact, rem });
        }
        delegate void FinishWorkDelegate(decimal[] resultFact, decimal[] resultNum);
        void FinishWork(decimal[] resultFact, decimal[] resultNum)
        {
            factorizationDisplay.Items.Clear();
            // num has one more entry than fact, so the final row gets 0 as its second value and
            // shows blank; for 12 the rows are 12/2, 6/2, 3/3 and 1.
            for (int i = 0; i < resultNum.Length; i++)
            {
                if (i < resultFact.Length)
                    factorizationDisplay.Items.Add(new DecimalPair(resultNum[i], resultFact[i]));
                else
                    factorizationDisplay.Items.Add(new DecimalPair(resultNum[i], 0));
            }
            statusMessage.Text = "Ready";
            statusProgress.Visibility = Visibility.Hidden;
            statusCancel.Visibility = Visibility.Hidden;
            // Clearing the reference lets the next BeginWork start a new run.
            worker = null;
        }
    }
}
