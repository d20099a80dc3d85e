/*
 * Provides modal dialog plumbing, record actions and dropdown filtering for detail screens.
 * DialogPresenterBase tracks one Forms modal page at a time and dismisses the current one before
 * pushing the next. EntityActionHelper runs server calls for owner change, spam moves and follow
 * toggling inside ExecuteWithRetry; owner and spam actions then send a "Messaging_ScreenChanged"
 * reload, and follow toggling shows a toast. EntityFieldDependencyCoordinator links controlling
 * dropdowns to dependent ones. Callers register every element first, call BindDependencies once,
 * then call FieldUpdated after each change.
 */
using Xamarin.Forms;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.SAL;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace NorvoNo
{
    public abstract class DialogPresenterBase : IDialogPresenter
    {
        public abstract void ShowActionPicker(string title, ToolbarItem[] options);
        public abstract void ShowActionPicker(string title, Func<Task<ToolbarItem[]>> createOptions);
        public abstract void Show(string title, string message, Action onDismiss = null);
        public abstract void ShowOkCancel(string title, string message, string okText, string cancelText, Action okAction, Action cancelAction = null);
        public abstract void Show(DialogConfiguration configuration);
        public abstract void SetDialogHandler(DialogId dialogId, Action<DialogConfiguration> handler);
        public abstract Task<bool> ExecuteWithRetry(string title, Action actionToExecute);
        public abstract void UpdateDialogTitle(string message);

        /// <summary>
        /// Holds the page that ShowFormsPageDialogAsync pushed most recently, or null once it has
        /// been dismissed.
        /// </summary>
        public DialogPage CurrentDialogPage { get; set; }

        public async Task ShowFormsPageDialogAsync(DialogPage page)
        {
            // Closes any earlier tracked page first; otherwise the old page would stay on the
            // modal stack after CurrentDialogPage was overwritten.
            await this.DismissFormsPageDialogAsync();
            this.CurrentDialogPage = page;
            // With no MainPage the push is skipped, but the page is still recorded and its shadow
            // is still shown.
            await (Xamarin.Forms.Application.Current.MainPage?.Navigation.PushModalAsync(page) ?? Task.CompletedTask);
            await page.ShowBackgroundShadow();
        }

        public async Task DismissFormsPageDialogAsync()
        {
            await (this.CurrentDialogPage?.HideBackgroundShadow() ?? Task.CompletedTask);
            // Pops only when the page's navigation reports at least one modal page, after its
            // shadow has been hidden.
            if (this.CurrentDialogPage?.Navigation?.ModalStack?.Any() == true)
                await (this.CurrentDialogPage?.Navigation.PopModalAsync() ?? Task.CompletedTask);

            // Cleared even when nothing was popped, so the next show starts from a clean state.
            this.CurrentDialogPage = null;
        }
    }

    public static class EntityActionHelper
    {
        public static async void ChangeRecordOwner(IDialogPresenter dialogPresenter, DetailHeaderInfo detailHeaderInfo, RelatedObject relatedObject)
        {
            // Null when the header, owner field or its value is missing; it then excludes nobody
            // in ToActiveUsers and preselects nothing.
            var currentOwnerId = detailHeaderInfo?.GetOwnerField()?.RECORD_VALUE?.RECORD_ID;

            List<UserLite> users = null;
            if (await dialogPresenter.ExecuteWithRetry(ResourceName.Owner.ToLocalized(), () =>
            {
                // Blocks on the async load because ExecuteWithRetry takes a synchronous Action; it
                // always asks the server, not a cache.
                var usersResult = AlrivanServices.DataRing.GetAll<UserLite>(loadFromServer:true).GetAwaiter().GetResult();
                // On an unsuccessful result users stays null, so no picker opens even if the retry
                // wrapper reports success.
                if (usersResult.Success)
                {
                    users = usersResult.Data.ToActiveUsers(currentOwnerId, relatedObject.ObjectName).ToList();
                }
            }) && users != null)
            {
                ShowOwnerDialog(dialogPresenter, relatedObject, users, currentOwnerId);
            }
        }

        private static async void ShowOwnerDialog(IDialogPresenter dialogPresenter, RelatedObject relatedObject, List<UserLite> users, long? currentOwnerId = null)
        {
            // This is a lazy query, so the Select runs again for FirstOrDefault, Count and every
            // enumeration of ItemsSource.
            var userItems = users.Select(x => new KeyValuePair<long, string>(x.USER_ID, x.ToString()));
            await dialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<KeyValuePair<long, string>>(ResourceName.Owner.ToLocalized(), 
                async x => {
                    // The picker closes before the owner change runs under the Loading title.
                    await dialogPresenter.DismissFormsPageDialogAsync();

                    if (await dialogPresenter.ExecuteWithRetry(ResourceName.Loading.ToLocalized(), () =>
                    {
                        API.ChangeRecordOwner(
                            AlrivanServices.UserSettings.ApiKey,
                            relatedObject,
                            x.Key);
                    }))
                    {
                        // The reload is keyed by the record's full type and id, so only screens
                        // showing this record react.
                        MessagingCenter.Send(ReloadOptions.Create(relatedObject.ToFullObjectType(), relatedObject.ObjectId), "Messaging_ScreenChanged");
                    }
                })
            {
                // With no current owner, or an owner missing from the list, this is the default
                // pair (Key 0, Value null).
                SelectedItem = currentOwnerId != null ? userItems.FirstOrDefault(x => x.Key == currentOwnerId.Value) : default(KeyValuePair<long, string>),
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell)),
                ItemsSource = userItems,
                CanSearch = userItems.Count() >= 20,
                ValueConverter = new SelectorViewCellValueConverter(),
            });
        }

        public static async void MoveTicketToSpamQueue(IDialogPresenter dialogPresenter, long ticketId)
        {
            if (await dialogPresenter.ExecuteWithRetry(ResourceName.Loading.ToLocalized(), () =>
            {
                // The object type is fixed to "Ticket", and the reload below uses the same type
                // and id.
                API.MoveTicketToSpamQueue(AlrivanServices.UserSettings.ApiKey, new FullObjectType("Ticket"), ticketId);
            }))
            {
                //reload to give user feedback that the action happened
                MessagingCenter.Send(ReloadOptions.Create(new FullObjectType("Ticket"), ticketId), "Messaging_ScreenChanged");
            }
        }

        public static async void FollowUnFollow(IDialogPresenter dialogPresenter, DetailHeaderInfo detailHeaderInfo, RelatedObject relatedObject, Action<bool> OnFollowUpdated)
        {
            // Records that cannot be followed are ignored silently, with no dialog and no
            // callback.
            if (!detailHeaderInfo.CAN_FOLLOW)
            {
                return;
            }
            // A null, zero or negative FOLLOW_ID means not followed, so the action creates a
            // follow; FOLLOW_ID 57 means the action deletes follow 57.
            var shouldFollow = !(detailHeaderInfo.FOLLOW_ID > 0);

            if (await dialogPresenter?.ExecuteWithRetry(null, () =>
            {
                // Both id fields carry the existing follow id, or 0 when creating a new one.
                var follow = new Follow { RECORD_ID = relatedObject.ObjectId, RECORD_TYPE = relatedObject.ObjectName, FOLLOW_ID = detailHeaderInfo.FOLLOW_ID ?? 0, ID = detailHeaderInfo.FOLLOW_ID ?? 0 };

                if (shouldFollow)
                {
                    var action = API.CreateRecord(AlrivanServices.UserSettings.ApiKey, follow);
                    // Stores the new id so the next toggle takes the delete path.
                    detailHeaderInfo.FOLLOW_ID = action.FOLLOW_ID;
                }
                else
                {
                    try
                    {
                        if (API.DeleteRecord(AlrivanServices.UserSettings.ApiKey, follow))
                        {
                            detailHeaderInfo.FOLLOW_ID = null;
                        }
                    }
                    catch (RecordNotFoundException)
                    {
                        // A follow already gone on the server is treated as unfollowed, so local
                        // state matches.
                        detailHeaderInfo.FOLLOW_ID = null;
                    }
                }
            }))
            {
                // The callback gets the state the user asked for, true after following and false
                // after unfollowing.
                OnFollowUpdated?.Invoke(shouldFollow);

                var messageKey = shouldFollow ? ResourceName.MsgUserFollowingPost.ToLocalized() : ResourceName.MsgUserNotFollowingPost.ToLocalized();
                // The localized message is a format string filled with the record type's singular
                // label.
                var message = string.Format(messageKey, relatedObject.ToFullObjectType().ToSingularLabel());

                AlrivanServices.ToastProvider.ShowToast(message);
            }
        }
    }

    public class EntityFieldDependencyCoordinator
    {
        /// <summary>
        /// Keyed by FIELD_ID; registering the same field again replaces its element.
        /// </summary>
        private Dictionary<string, ISelectionInputDisplayElement<FieldDropdownOptionWrapper>> elementMap = new Dictionary<string, ISelectionInputDisplayElement<FieldDropdownOptionWrapper>>();
        /// <summary>
        /// Maps a controlling field id to the fields it filters; the Contains check keeps each
        /// dependent field listed once.
        /// </summary>
        private Dictionary<string, List<EntityField>> controllingFieldToEntityField = new Dictionary<string, List<EntityField>>();
        /// <summary>
        /// Contains a dependent element only while FieldUpdated is resetting its selection.
        /// </summary>
        private List<ISelectionInputDisplayElement<FieldDropdownOptionWrapper>> visitedElements = new List<ISelectionInputDisplayElement<FieldDropdownOptionWrapper>>();

        public void RegisterRenderItem(EntityField field, ISelectionInputDisplayElement<FieldDropdownOptionWrapper> element)
        {
            this.elementMap[field.FIELD_ID] = element;
            if (field.FIELD_DEFINITION.DEPENDENCY is EntityFieldDependency dependency)
            {
                if (!this.controllingFieldToEntityField.ContainsKey(dependency.CONTROLLING_FIELD_ID))
                {
                    this.controllingFieldToEntityField[dependency.CONTROLLING_FIELD_ID] = new List<EntityField>();
                }

                if (!this.controllingFieldToEntityField[dependency.CONTROLLING_FIELD_ID].Contains(field))
                {
                    this.controllingFieldToEntityField[dependency.CONTROLLING_FIELD_ID].Add(field);
                }
            }
        }

        /// <summary>
        /// Applies the initial filters; pairs whose controlling or dependent element was never
        /// registered are skipped.
        /// </summary>
        public void BindDependencies()
        {
            foreach(var kvp in this.controllingFieldToEntityField)
            {
                if(this.elementMap.TryGetValue(kvp.Key, out var controllingElement))
                {
                    foreach(var dependentField in kvp.Value)
                    {
                        if(this.elementMap.TryGetValue(dependentField.FIELD_ID, out var dependentElement))
                        {
                            ApplyDependencyFilter(controllingElement, dependentField, dependentElement);
                        }
                    }
                }


            }
        }

        public void FieldUpdated(string fieldId)
        {
            // Acts only when the changed field is both registered and a controlling field.
            if(this.elementMap.TryGetValue(fieldId, out var controllingElement) && this.controllingFieldToEntityField.TryGetValue(fieldId, out var dependentFields))
            {
                foreach(var field in dependentFields)
                {
                    if(this.elementMap.TryGetValue(field.FIELD_ID, out var dependentElement))
                    {
                        ApplyDependencyFilter(controllingElement, field, dependentElement);

                        this.visitedElements.Add(dependentElement);
                        // After narrowing the options, the dependent selection is reset to an
                        // empty wrapper so no value from the old option set remains.
                        dependentElement.SetSelection(new FieldDropdownOptionWrapper());
                        this.visitedElements.Remove(dependentElement);
                    }
                }
            }
        }

        private static void ApplyDependencyFilter(ISelectionInputDisplayElement<FieldDropdownOptionWrapper> controllingElement, EntityField entityField, ISelectionInputDisplayElement<FieldDropdownOptionWrapper> dependentElement)
        {
            string controllingElementSelection;
            // Only this view type exposes the selected string; any other controlling element
            // throws NotSupportedException.
            if(controllingElement is SelectionInputEditRenderItemView<FieldDropdownOptionWrapper, string> card)
            {
                controllingElementSelection = card.Value;
            }
            else
            {
                throw new NotSupportedException();
            }

            // Uses the first filter whose CONTROLLING_VALUE equals the selection exactly; a null
            // filter list gives no match.
            var appliedFilter = entityField.FIELD_DEFINITION.DEPENDENCY.OPTIONS_FILTERS?.FirstOrDefault(x => x.CONTROLLING_VALUE == controllingElementSelection);
                        
            if(appliedFilter != null)
            {
                var options = appliedFilter.OPTIONS?.Select(x => new FieldDropdownOptionWrapper { Option = x}).ToList()
                    ?? new List<FieldDropdownOptionWrapper>();
                                
                // A null entry at the front gives a blank choice: options [A, B] become [null, A,
                // B].
                options.Insert(0, null);
                dependentElement.VisibleKeys = options;
            }
            else
            {
                // With no matching filter, the dependent list shows only one empty option.
                dependentElement.VisibleKeys = new[] { new FieldDropdownOptionWrapper() };
            }
        }
    }
}
