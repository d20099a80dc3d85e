/*
 * Builds an editable list of dates to remember for one entity item and keeps three collections in
 * step: the entity's FIELDS list, dateToRememberInputViews, and the children of a StackLayout
 * whose last child is the add button. Each input view is bound to an EntityField and to its
 * REPEAT_YEARLY and CREATE_TASK_YEARLY subvalues, which are created when missing. Adding or
 * removing a row updates all three collections and raises OnModified. The add button hides once
 * the row count reaches Constants.MAXIMUM_DATES_TO_REMEMBER, and EntityFields returns only the
 * fields of rows that are not empty.
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NorvoNo
{
    public class DatesToRememberRenderItemView : EditRenderItemView
    {
        StackLayout stackLayout;
        FullObjectType parentFullObjectType;
        EntityRenderItem entityRenderItem;
        View addNewView;
        /// <summary>
        /// Holds the input-view rows of stackLayout in the same order, and its Count drives both
        /// CanAddMore and where new rows are inserted.
        /// </summary>
        List<DateToRememberInputView> dateToRememberInputViews;

        /// <summary>
        /// Raised when a row is added or removed, and whenever an input view runs its
        /// ModifiedCommand.
        /// </summary>
        public event Action OnModified;

        public DatesToRememberRenderItemView(FullObjectType parentFullObjectType, EntityRenderItem entityRenderItem)
        {
            this.stackLayout = new StackLayout();
            this.Content = stackLayout;
            this.parentFullObjectType = parentFullObjectType;
            this.entityRenderItem = entityRenderItem;

            this.dateToRememberInputViews = new List<DateToRememberInputView>();

            this.addNewView = CreateAddNewChildItemButton(ResourceName.Date.ToLocalized(), ResourceName.AddNewDate.ToLocalized(), new Command(OnAddNewClicked));

            foreach (var field in entityRenderItem.FIELDS ?? Enumerable.Empty<EntityField>())
            {
                // Every loaded field gets a fresh FIELD_ID, replacing any value it already had.
                field.FIELD_ID = Guid.NewGuid().ToString();

                var inputView = CreateDateToRememberInputView(field);
                this.stackLayout.Children.Add(inputView);
            }

            // On iOS, an item with no dates starts with one blank row, already added to FIELDS, so
            // an input shows without pressing the add button.
            if(PlatformResolver.Platform == AppPlatform.IOS)
            {
                if(entityRenderItem.FIELDS == null || entityRenderItem.FIELDS.Count == 0)
                {
                    var inputView = CreateDateToRememberInputView(null);
                    this.stackLayout.Children.Add(inputView);
                }
            }

            // Added after all rows so that it stays the last child, which the insert index in
            // OnAddNewClicked depends on.
            stackLayout.Children.Add(addNewView);
            UpdateAddViewVisibility();
        }

        bool CanAddMore => dateToRememberInputViews.Count < Constants.MAXIMUM_DATES_TO_REMEMBER;

        void OnAddNewClicked()
        {
            OnModified?.Invoke();

            var inputView = CreateDateToRememberInputView(null);
            // The new view was already appended to dateToRememberInputViews, so Count - 1 is the
            // number of earlier rows and the new row lands just before the add button: with [a, b,
            // add], Count becomes 3 and inserting at 2 gives [a, b, new, add].
            this.stackLayout.Children.Insert(this.dateToRememberInputViews.Count - 1, inputView);
            inputView.OccasionEntry.Focus();

            UpdateAddViewVisibility();
        }

        void UpdateAddViewVisibility()
        {
            this.addNewView.IsVisible = this.CanAddMore;
        }

        DateToRememberInputView CreateDateToRememberInputView(EntityField field)
        {
            // A null field means a new row: it is dated today, typed IDateToRemember, and appended
            // to FIELDS, so the model holds it before the user types anything.
            if(field == null)
            {
                field = new EntityField()
                {
                    FIELD_ID = Guid.NewGuid().ToString(),
                    RECORD_VALUE = new CompositeRecordKey {
                        RECORD_TYPE = "IDateToRemember",
                    },
                    DATE_VALUE = DateTime.Now.Date
                };

                if (this.entityRenderItem.FIELDS == null)
                {
                    this.entityRenderItem.FIELDS = new List<EntityField>();
                }

                this.entityRenderItem.FIELDS.Add(field);
            }

            if(field.SUBVALUES == null)
            {
                field.SUBVALUES = new List<EntityFieldSubvalue>();
            }

            void EnsureEntityFieldSubvalueExists(string subValueName, out EntityFieldSubvalue entityFieldSubvalue)
            {
                // The lookup ignores case, so a subvalue stored under different casing is reused
                // instead of duplicated, and a missing one starts as false.
                entityFieldSubvalue = field.SUBVALUES.FirstOrDefault(x => string.Equals(x.SUBVALUE_NAME, subValueName, StringComparison.OrdinalIgnoreCase));
                if(entityFieldSubvalue == null)
                {
                    entityFieldSubvalue = new EntityFieldSubvalue()
                    {
                        SUBVALUE_NAME = subValueName,
                        BOOLEAN_VALUE = false
                    };
                    field.SUBVALUES.Add(entityFieldSubvalue);
                }
            }

            EnsureEntityFieldSubvalueExists("REPEAT_YEARLY", out var repeatYearlyEntityFieldSubvalue);
            EnsureEntityFieldSubvalueExists("CREATE_TASK_YEARLY", out var createTaskYearlyEntityFieldSubvalue);

            // MaxLength is 255 when the parent object is a Lead and 128 otherwise, including when
            // parentFullObjectType is null.
            var result = new DateToRememberInputView()
            {
                AutomationId = AutomationIds.EditDetails_Date,
                MaxLength = parentFullObjectType?.ObjectType == ObjectType.Lead ? 255 : 128,
                ModifiedCommand = new Command(() => OnModified?.Invoke())
            };

            result.ReminderView.BindingContext = createTaskYearlyEntityFieldSubvalue;
            result.RepeatYearlyView.BindingContext = repeatYearlyEntityFieldSubvalue;
            result.BindingContext = field;
            result.RemoveButton.Command = new Command(() =>
            {
                // Removal undoes creation in all three collections, so rows, views and stored
                // fields stay matched.
                this.stackLayout.Children.Remove(result);
                this.dateToRememberInputViews.Remove(result);
                this.entityRenderItem.FIELDS.Remove(field);

                OnModified?.Invoke();
                CheckForEmptyElements();
                UpdateAddViewVisibility();
            });

            dateToRememberInputViews.Add(result);

            return result;
        }

        void CheckForEmptyElements()
        {
            if(Device.RuntimePlatform == Device.Android)
            {
                // On Android, the add button is hidden while any row is still empty.
                var hasEmptyElements = dateToRememberInputViews?.Any(x => x.IsContentEmpty) == true;
                this.addNewView.IsVisible = hasEmptyElements == false;
            }
        }

        public List<EntityField> EntityFields
        {
            get 
            {
                // Empty rows are filtered out here, but their fields remain in
                // entityRenderItem.FIELDS.
                return dateToRememberInputViews?.Where(x => !x.IsContentEmpty).Select(x => x.BindingContext as EntityField).ToList();
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }
    }
}
