/*
 * Lists the pending file attachments for one related object as a vertical stack of attachment
 * rows. The first load happens on the first size allocation, and each AttachmentsChanged event
 * from the registry triggers a reload. A reload queries the registry on a thread-pool thread, then
 * rebuilds every row on the main thread. With no attachments, Content is set to null, so the
 * section shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class PendingFileAttachmentsSectionView : EntityRenderItemView, ICleanable
    {
        readonly StackLayout stackLayout;
        readonly List<ICleanable> cleanables;
        readonly RelatedObject relatedObject;

        List<PendingFileAttachmentViewModel> pendingFileAttachments;
        /// <summary>
        /// Ensures that only one rebuild of the stack runs at a time.
        /// </summary>
        object reloadLock = new object();
        /// <summary>
        /// Makes the first load happen once, on the first layout pass rather than in the
        /// constructor.
        /// </summary>
        bool isFirstSizeAllocation = true;

        public PendingFileAttachmentsSectionView(RelatedObject relatedObject)
        {
            this.relatedObject = relatedObject;

            stackLayout = new StackLayout().Assign(out stackLayout);
            cleanables = new List<ICleanable>();
            // This subscription stays active until Cleanup removes it.
            AlrivanServices.PendingFileAttachmentsRegistry.AttachmentsChanged += PendingFileAttachmentsRegistry_AttachmentsChanged;
        }

        public void Cleanup()
        {
            AlrivanServices.PendingFileAttachmentsRegistry.AttachmentsChanged -= PendingFileAttachmentsRegistry_AttachmentsChanged;

            cleanables.ForEach(x => { Cleanup(); });
        }

        async void PendingFileAttachmentsRegistry_AttachmentsChanged(object sender, EventArgs e)
        {
            // The count is compared before and after the fetch. A drop from a non-zero count, for
            // example 3 to 2 or 2 to 0, broadcasts "Messaging_ScreenChanged"; a rise from 0 to 1
            // does not.
            var countBefore = pendingFileAttachments?.Count ?? 0;
            await FetchPendingFileAttachments();
            var countAfter = pendingFileAttachments?.Count ?? 0;

            // Marshals the UI rebuild onto the main thread, whatever thread raised the event.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (countAfter < countBefore && countBefore != 0)
                {
                    MessagingCenter.Send(ReloadOptions.Any, "Messaging_ScreenChanged");
                }

                ReloadPendingFileAttachments();
            });
        }

        public void ReloadPendingFileAttachments()
        {
            lock (reloadLock)
            {
                cleanables.ForEach(x => { Cleanup(); });
                // Each old row is cleaned up so it unregisters from the registry before it is
                // dropped from the stack.
                foreach (var child in stackLayout.Children)
                {
                    (child as PendingFileAttachmentView)?.Cleanup();
                }
                stackLayout.Children.Clear();

                if (pendingFileAttachments?.Any() == true)
                {
                    foreach (var attachment in pendingFileAttachments)
                    {
                        var attachmentView = new PendingFileAttachmentView(attachment);
                        stackLayout.Children.Add(attachmentView);
                    }

                    Content = stackLayout;
                }
                else
                {
                    Content = null;
                }
            }
        }

        protected async override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (isFirstSizeAllocation)
            {
                isFirstSizeAllocation = false;

                // The override is async void, so layout continues while the fetch runs, and the
                // rebuild happens when it completes.
                await FetchPendingFileAttachments();

                ReloadPendingFileAttachments();
            }
        }

        async Task FetchPendingFileAttachments()
        {
            // The registry query runs on the thread pool, and its result replaces the whole list
            // rather than being merged into it.
            pendingFileAttachments = await Task.Run(() => AlrivanServices.PendingFileAttachmentsRegistry.GetPendingFileAttachments(relatedObject));
        }
    }
}
