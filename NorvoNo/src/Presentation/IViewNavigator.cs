using System;
using System.Linq;
using System.IO;
using NorvoNo.Reference;
using NorvoNo.Utility;
using NorvoNo.Core;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.ViewModels;

namespace NorvoNo.Presentation
{
    /// <summary>
    /// Screen navigation contract shared by the platforms, so view models can move between pages
    /// without touching platform code.
    /// </summary>
    public interface IViewNavigator
    {
        /// <summary>
        /// Navigates you to the edit page of the specified editOptions
        /// </summary>
        /// <param name="editOptions"></param>
        void NavigateToEdit(NavigateToEditOptions editOptions);

        /// <summary>
        /// Navigates user to details view page of object 
        /// </summary>
        /// <param name="fot">object type</param>
        /// <param name="recordId">Object id</param>
        /// <param name="showTabType">Optional parameter of show tab type</param>
        /// <param name="placeholderDetailHeaderInfo">Optional placeholder detail header info, can be used to prevent View from loading and just set object name instead.</param>
        void NavigateToDetails(FullObjectType fot, long recordId, DetailTabType? showTabType = null, DetailHeaderInfo placeholderDetailHeaderInfo = null);

        /// <summary>
        /// Navigates user to device event record
        /// </summary>
        /// <param name="deviceEventId">Id of event based on mobile platform</param>
        void NavigateToDeviceEventDetail(string deviceEventId);

        /// <summary>
        /// Navigates to FileCloudConnectorsListScreen with a specified FileCloudProvider selected and record id specified.
        /// </summary>
        /// <param name="provider">Cloud provider</param>
        /// <param name="recordId">Id of record this file will be linked to</param>
        void NavigateToCloudFile(FileCloudProvider provider, long recordId);

        /// <summary>
        /// Navigates to FileDetailsPage with downloaded file byte content, filename and contentType
        /// </summary>
        /// <param name="rawBytes">Byte content of downloaded file</param>
        /// <param name="fileName">Name of file</param>
        /// <param name="contentType">Content type of file</param>
        void NavigateToFile(byte[] rawBytes, string fileName, string contentType);

        /// <summary>
        /// Navigates to FileDetailsPage with a file ID
        /// </summary>
        /// <param name="fileId">File record Id</param>
        void NavigateToFile(long fileId);

        /// <summary>
        /// Navigates user to title card record list page for specified object type, search text and record id
        /// </summary>
        /// <param name="config">config for data to load</param>
        void NavigateToTitleCardList(TitleCardLoadMoreConfig config);

        /// <summary>
        /// Navigates user to calendar view of who are have scheduled events today
        /// </summary>
        /// <param name="selectedDate">Date to display calendar for.</param>
        void NavigateToCalendar(DateTime selectedDate);

        /// <summary>
        /// Navigates user to activity set apply page 
        /// </summary>
        /// <param name="fot">object type</param>
        /// <param name="recordId">object id</param>
        /// <param name="activitySetApplyViewModel">activity set apply view model</param>
        void NavigateToActivitySetApply(FullObjectType fot, long recordId, ActivitySetApplyViewModel activitySetApplyViewModel = null);


        /// <summary>
        /// Navigate to Product apply view. If product only changed is set to true, system will not update products already linked to
        /// the current record.
        /// </summary>
        /// <param name="entityPricebook"></param>
        /// <param name="setPricebookOnly"></param>
        void NavigateToPricebookApply(EntityPricebook entityPricebook, bool setPricebookOnly);

        /// <summary>
        /// Navigate to opportunity status edit
        /// </summary>
        /// <param name="opportunityId">Opportunity record ID</param>
        void NavigateToEditOpportunityState(long opportunityId);

        /// <summary>
        /// Navigate to milestone edit
        /// </summary>
        /// <param name="milestoneEditViewModel"></param>
        void NavigateToEditMilestone(MilestoneEditViewModel milestoneEditViewModel);
        /// <summary>
        /// Opens the detail view of a dashboard card, and the dashboard id may be null.
        /// </summary>
        void NavigateToDashboardCardDetails(string id, long? dashId);
        /// <summary>
        /// Opens a list that loads every record described by the given options.
        /// </summary>
        void NavigateToLoadAllList(LoadAllOptions loadAllOptions);
        /// <summary>
        /// Opens the screen that generates a merge document from the given view model.
        /// </summary>
        void NavigateToGenerateMergeDocument(MergeDocumentViewModel mergeDocumentViewModel);
        /// <summary>
        /// Opens the search screen.
        /// </summary>
        void Search();


        /// <summary>
        /// Opens an email form
        /// </summary>
        /// <param name="userActionProvider">Source of the call</param>
        /// <param name="toEmailAddresses"></param>
        /// <param name="subject"></param>
        /// <param name="bccEmail"></param>
        void ComposeEmail(UserActionProvider userActionProvider, string toEmailAddresses, string subject = null, string bccEmail = null);

        /// <summary>
        /// Displays an screen that allows to add a link between parent and child object
        /// </summary>
        /// <param name="parentObject"></param>
        /// <param name="childObject"></param>
        void AddLink(RelatedObject parentObject, RelatedObject childObject);

        /// <summary>
        /// Opens a URL in a browser
        /// </summary>
        /// <param name="url"></param>
        void OpenUrlInBrowser(string url);

        /// <summary>
        /// Opens an AudioRecordingView for uploading a recorded memo
        /// </summary>
        void AddAudioRecording(FullObjectType recordingFullObjectType, RelatedObject relatedObject);

        /// <summary>
        /// Navigates to send email page
        /// </summary>
        /// <param name="emailRecipient"></param>
        void NavigateToSendEmail(EmailRecipient emailRecipient =null);

        /// <summary>
        /// Navigate to system audit log detail page
        /// </summary>
        /// <param name="recordId">SAL Id</param>
        void NavigateToSystemAuditLogDetail(long recordId);

        /// <summary>
        /// Navigates to the Ticket Properties screen for the specified ticket
        /// </summary>
        /// <param name="ticketId"></param>
        void NavigateToTicketProperties(long ticketId);

        /// <summary>
        /// Navigates to the specified ticket given its number
        /// </summary>
        /// <param name="ticketNumber"></param>
        void NavigateToTicketDetailsByNumber(long ticketNumber);
    }
}
