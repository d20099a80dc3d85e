/*
 * Dialog presentation contract: action pickers, message and ok-cancel dialogs, configured dialogs,
 * and page dialogs shown or dismissed asynchronously.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorvoNo
{
    public interface IDialogPresenter
    {
        void ShowActionPicker(string title, ToolbarItem[] options);
        /// <summary>
        /// Takes an async factory for the options instead of a fixed array.
        /// </summary>
        void ShowActionPicker(string title, Func<Task<ToolbarItem[]>> createOptions);
        void Show(string title, string message, Action onDismiss = null);
        Task ShowFormsPageDialogAsync(DialogPage page);
        void ShowOkCancel(string title, string message, string okText, string cancelText, Action okAction, Action cancelAction = null);
        void Show(DialogConfiguration configuration);
        /// <summary>
        /// Registers a handler that receives the configuration for the given dialog id.
        /// </summary>
        void SetDialogHandler(DialogId dialogId, Action<DialogConfiguration> handler);
        Task<bool> ExecuteWithRetry(string title, Action actionToExecute);
        Task DismissFormsPageDialogAsync();
        DialogPage CurrentDialogPage { get; set; }
        void UpdateDialogTitle(string message);
    }
}
