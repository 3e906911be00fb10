/*
 * Code-behind for the main WPF window. It creates a MainView view model with a WpfContext, makes
 * it the DataContext and forwards button, combo box and focus events to its methods. It keeps two
 * list boxes scrolled through Execute.OnUIThread: the view-object list scrolls to the bottom, and
 * the view model can scroll the log list to the top. Log entries are serialized to JSON with a
 * shared serializer, both for the text search filter and for showing the selected entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WebAPITestClient.HelperClasses.ViewSpecific;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace WebAPITestClient
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Runs before InitBinding, which creates the view model and hands it a scroll callback
            // that goes through Execute.OnUIThread.
            Execute.InitializeWithDispatcher();
            InitBinding();
        }

        public MainView MainView { get; set; }
        /// <summary>
        /// Shared by the search filter and the selected-log view. Its StringEnumConverter writes
        /// enum values as their names, so a search matches an enum's name rather than its number.
        /// </summary>
        private static readonly JsonSerializer m_jsonSerializer;

        static MainWindow()
        {
            m_jsonSerializer = new JsonSerializer();
            m_jsonSerializer.Converters.Add(new StringEnumConverter());
        }
        private void InitBinding()
        {
            MainView = new MainView(new WpfContext());
            DataContext = MainView;
            MainView.PropertyChanged += MainViewPropertyChanged;
            BtnReformat.Click += MainView.ReformatClick;

            // Lets the view model scroll the log list without referring to the control itself.
            MainView.ScrollLogToTop = ScrollLogToTop;
        }

        private void ListBoxViewObjects_TextChanged(object sender, TextChangedEventArgs e)
        {
            ScrollToBottom();
        }

        private void ScrollToBottom()
        {
            Execute.OnUIThread(() =>
                {
                    // A child count of zero means the template has no visual children yet, so the
                    // scroll is skipped.
                    if (ListBoxViewObjects != null && VisualTreeHelper.GetChildrenCount(ListBoxViewObjects) != 0)
                    {
                        // Assumes the template's first child has a ScrollViewer as its own first
                        // child. A template with a different structure makes this cast throw.
                        var scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(ListBoxViewObjects, 0), 0);
                        scrollViewer.ScrollToBottom();
                    }
                });
        }
        private void ScrollLogToTop()
        {
            Execute.OnUIThread(() =>
                {
                    if (LogListBox != null && VisualTreeHelper.GetChildrenCount(LogListBox) != 0)
                    {
                        var scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(LogListBox, 0), 0);
                        scrollViewer.ScrollToTop();
                    }
                });
        }
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ScrollToBottom();
        }

        private void MainViewPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only changes to ViewObjectList move the scroll position. Other property changes are
            // ignored.
            if (propertyChangedEventArgs.PropertyName == nameof(MainView.ViewObjectList))
            {
                ScrollToBottom();
            }
        }

        private async void TestSignalR_Subscribe_Load_Click(object sender, RoutedEventArgs e)
        {
            // Both load-test buttons stay disabled while the subscribe call is awaited, so a
            // second subscribe or an unsubscribe cannot start during it.
            TestSignalRUnsubscribeLoad.IsEnabled = false;
            TestSignalRSubscribeLoad.IsEnabled = false;

            await MainView.LoadTestSubscribe(TestSignalRNumberOfConnections.Text);

            TestSignalRUnsubscribeLoad.IsEnabled = true;
            TestSignalRSubscribeLoad.IsEnabled = true;
        }

        private void TestSignalR_Unsubscribe_Load_Click(object sender, RoutedEventArgs e)
        {
            TestSignalRUnsubscribeLoad.IsEnabled = false;
            TestSignalRSubscribeLoad.IsEnabled = false;

            // This call is not awaited, so the buttons are enabled again as soon as it returns.
            MainView.LoadTestUnsubscribe();

            TestSignalRUnsubscribeLoad.IsEnabled = true;
            TestSignalRSubscribeLoad.IsEnabled = true;
        }

        private void tbSearchFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (LogListBox != null)
            {
                // Assigning a new predicate makes the view re-evaluate every item. The predicate
                // reads the search box at evaluation time.
                LogListBox.Items.Filter = obj =>
                {
                    // If the search box is null, searchText is null, and the empty check below
                    // lets every item through.
                    var searchText = TbSearchFilter?.Text.ToLowerInvariant();
                    var log = obj as Log;

                    if (log == null || string.IsNullOrEmpty(searchText))
                    {
                        return true;
                    }

                    // Matches against the whole lower-cased JSON, keys included. For example,
                    // typing "Err" becomes "err" and matches any log whose property names or
                    // values contain "err".
                    var jsonContent = JObject.FromObject(log, m_jsonSerializer).ToString().ToLowerInvariant();
                    return jsonContent.Contains(searchText);
                };
            }
        }

        private void SelectedLogChanged(object sender, SelectionChangedEventArgs eventArgs)
        {
            var listView = (ListView)sender;
            if (listView.SelectedItem != null)
            {
                // JObject.ToString produces indented JSON. Clearing the selection sets an empty
                // string instead.
                MainView.ActiveLog = JObject.FromObject(listView.SelectedItem, m_jsonSerializer).ToString();
            }
            else
            {
                MainView.ActiveLog = String.Empty;
            }
        }

        private async void CbResourceGuidlist_OnDropDownOpened(object sender, EventArgs e)
        {
            // The wait cursor stays on only while the list is being filled.
            MainView.WaitCursorActive = true;
            await MainView.FillResourceGuidList();
            MainView.WaitCursorActive = false;
        }

        private void btClearLogs_Click(object sender, RoutedEventArgs e)
        {
            MainView.LogEntries.Clear();
        }

        private async void CbResourceTypeStatusTab_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MainView.WaitCursorActive = true;
            await MainView.FillStatusResourceGuidList();
            MainView.WaitCursorActive = false;
        }

        private void OnCredentialsInputLostFocus(object sender, RoutedEventArgs e)
        {
            MainView.CredentialsInputLostFocus();
        }

        private void TbOperatorGroup_OnDropDownOpened(object sender, EventArgs e)
        {
            MainView.UpdateAvailableOperatorGroupList(true);
        }
    }
}
