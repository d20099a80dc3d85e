/*
 * Reuses the generic note editor to add one note to many records at once by sending the collected
 * fields, together with the view model's ids, in a single API call. ApplyBulkAddNotesAsync yields
 * true once that call reports success and is cancelled if the page is cleaned up first.
 */
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;

namespace NorvoNo
{
    public class BulkAddNotesPage : EditPage
    {
        private BulkAddNotesViewModel viewModel;
        private TaskCompletionSource<bool> addNotesTcs = new TaskCompletionSource<bool>();

        public BulkAddNotesPage(BulkAddNotesViewModel viewModel) :
            base(new EditOptions(new FullObjectType(ObjectType.Note), 0))
        {
            this.viewModel = viewModel;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            addNotesTcs?.TrySetCanceled();
        }

        protected override Detail SaveFields(System.Collections.Generic.List<EditField> fields)
        {
            var result = API.SaveBulkAddNotes(AlrivanServices.UserSettings.ApiKey, viewModel.FullObjectType, viewModel.Ids, fields);

            if (result)
            {
                addNotesTcs?.TrySetResult(true);
                addNotesTcs = null;
            }

            // Always returns null; the outcome reaches callers only through addNotesTcs.
            return null;
        }

        public Task<bool> ApplyBulkAddNotesAsync()
        {
            return addNotesTcs?.Task ?? Task.FromResult<bool>(false);
        }
    }

}
