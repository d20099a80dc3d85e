/*
 * A tappable label names the selected field, and a content area below it holds the editor view for
 * that field. Tapping opens a selector dialog listing a None entry followed by Fields. Picking an
 * entry dismisses the dialog, stores the choice and rebuilds the content through
 * BulkEditInfoProcessor. The choice is also copied to the view model when one is bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using NorvoNo.BL;
using CSharpForMarkup;

namespace NorvoNo
{
    public class BuildEditFieldsInputView : StackLayout
    {
        ContentView content;
        private EditLabel fieldEditLabel;
        /// <summary>
        /// Placeholder entry that is always listed first and is the initial selection.
        /// </summary>
        EntityField noneField = new EntityField
        {
            FIELD_LABEL = ResourceName.None.ToLocalized()
        };
        private BulkEditInfoProcessor bulkEditInfoProcessor;

        public BuildEditFieldsInputView(FullObjectType fullObjectType)
        {
            bulkEditInfoProcessor = new BulkEditInfoProcessor(fullObjectType);
            Children.Add(new EditLabel { Command = new Command(OnTapped) }.Assign(out fieldEditLabel));
            Children.Add(new ContentView().Assign(out content));
            SelectedField = noneField;
            UpdateContent();
        }

        public List<EntityField> Fields { get; set; }

        public EntityField SelectedField { get; set; }

        public BulkEditViewModel ViewModel
        {
            get => BindingContext as BulkEditViewModel;
            set => BindingContext = value;
        }

        private async void OnTapped()
        {
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(new SelectorPage<EntityField>(ResourceName.ChooseBulkEditField.ToLocalized(), async (x) =>
            {
                await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
                SelectedField = x;
                UpdateContent();
            })
            {
                SelectedItem = SelectedField,
                ItemsSource = new[] { noneField }.Concat(Fields ?? Enumerable.Empty<EntityField>()).ToList(),
                ItemTemplate = new DataTemplate(typeof(SelectorViewCell))
            });
        }

        void UpdateContent()
        {
            content.Content = bulkEditInfoProcessor.CreateView(SelectedField);
            // The choice is pushed only when BindingContext is a BulkEditViewModel. Setting
            // SelectedField directly does not call this, so the label and content keep showing the
            // old choice.
            if (ViewModel != null)
            {
                ViewModel.SelectedField = SelectedField;
            }
            fieldEditLabel.Text = SelectedField?.FIELD_LABEL;
        }
    }
}
