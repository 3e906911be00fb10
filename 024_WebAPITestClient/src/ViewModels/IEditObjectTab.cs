/*
 * Declares the contract for a tab that edits API resources. It exposes bindable request, content
 * and detail text, lists of resource types and of named resource ids, the selected items, and a
 * command object for each action. It also has methods to set the tab up, fill the id list and show
 * an API response.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using WebAPITestClient.Models;
using WebAPITestClient.ViewModels.Commands.EditObjectCommands;

namespace WebAPITestClient.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public interface IEditObjectTab
    {
        ClearRequestCommand ClearRequestCommand { get; set; }
        CreateResourceCommand CreateResourceCommand { get; set; }
        DeleteResourceCommand DeleteResourceCommand { get; set; }
        string EditContent { get; set; }
        string EditDetails { get; set; }
        string EditRequest { get; set; }
        string EditRequestLength { get; set; }
        GetResourceCommand GetResourceCommand { get; set; }
        bool IsGuidSelected { get; set; }
        /// <summary>
        /// Each entry pairs a display name with the resource's Guid.
        /// </summary>
        ObservableCollection<KeyValuePair<string, Guid>> ResourceGuidList { get; set; }
        ObservableCollection<KeyValuePair<string, string>> ResourceTypes { get; set; }
        KeyValuePair<string, Guid> SelectedResource { get; set; }
        /// <summary>
        /// Nullable, unlike SelectedResource, so it can hold "no id chosen".
        /// </summary>
        Guid? SelectedGuid { get; set; }
        string TimeOfDayString { get; set; }
        UpdateResourceCommand UpdateResourceCommand { get; set; }
        KeyValuePair<string, string> SelectedResourceTypeEditTab { get; set; }
        InsertResourceTemplateCommand InsertResourceTemplateCommand { get; set; }
        ObservableCollection<KeyValuePair<string, string>> EditResourceTypes { get; set; }

        void InitEditObjectTab();
        /// <summary>
        /// The Task overload takes no input; the void overload below fills the list from an
        /// IAPIResponse the caller already has.
        /// </summary>
        Task FillResourceGuidList();
        void OutputEditResponse(IAPIResponse apiResponse);
        /// <summary>
        /// Uses the WPF routed-event handler signature, so it can be attached directly to a control
        /// event.
        /// </summary>
        void ReformatClick(object sender, RoutedEventArgs e);
        void FillResourceGuidList(IAPIResponse response);
    }
}
