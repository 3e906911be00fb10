/*
 * Turns the last shown object into the body of a new one. It parses EditContent as JSON, removes
 * the Guid and Id properties and writes the indented result to EditRequest, ready for
 * CreateResourceCommand. It is enabled whenever EditContent has text, and the EditContent setter
 * re-raises it.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace WebAPITestClient.ViewModels.Commands.EditObjectCommands
{
    public class InsertResourceTemplateCommand : ICommand
    {
        private readonly MainView m_Viewmodel;

        public InsertResourceTemplateCommand(MainView viewmodel)
        {
            m_Viewmodel = viewmodel;
        }

        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            return !string.IsNullOrWhiteSpace(m_Viewmodel.EditContent);
        }

        public void Execute(object parameter)
        {
            // The shown object without its id serves as the template of a new object.
            var template = JToken.Parse(m_Viewmodel.EditContent) as JObject;
            // A JSON array or a plain value is not an object, so nothing is written.
            if (template == null)
            {
                return;
            }
            template.Remove("Guid");
            template.Remove("Id");
            m_Viewmodel.EditRequest = template.ToString(Formatting.Indented);
        }
    }
}
