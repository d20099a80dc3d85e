namespace NorvoNo
{
    /// <summary>
    /// Every member has an explicit number, from 0 upwards. Add a new event with the next unused
    /// number rather than renumbering, since a number changes meaning if it is reused. Undefined is
    /// 457, not 0, so a default-initialised value is Account_Added_Users.
    /// </summary>
    public enum UserAction
    {
        /// <summary>
        /// Sent when a user adds a user to their account (whether a trial or paid account).
        /// </summary>
        Account_Added_Users = 0,

        /// <summary>
        /// Sent when a user cancels their account.
        /// </summary>
        Account_Cancel = 1,

        /// <summary>
        /// Sent when a user downgrades from a higher package to a lower one.
        /// </summary>
        Account_Downgrade = 2,

        /// <summary>
        /// To fire when a user creates a gratis account.
        /// </summary>
        Account_Gratis_Created = 3,

        /// <summary>
        /// Sent when a user changes the maximum number of users available on their account. This would occur when adding or removing users.
        /// </summary>
        Account_MaxUsers_Changed = 4,

        /// <summary>
        /// Sent when a paid account downgrades to a gratis account (after account cancellation - not for subscriptions that will lapse and then move into gratis). This is an option that users would have to do manually on the live server after doing the Account_Cancel option.
        /// </summary>
        Account_Paid_ToGratis = 5,

        /// <summary>
        /// To fire on any occasions where a new subscription is started - such as when a user creates an account or reactivates or upgrades subscription after an account lapses (e.g. end of trial).
        /// </summary>
        Account_Subscription_Started = 6,

        /// <summary>
        /// To fire when a user creates a trial account.
        /// </summary>
        Account_Trial_Created = 7,

        /// <summary>
        /// Fire when the trial is restarted.
        /// </summary>
        Account_Trial_Started = 8,

        /// <summary>
        /// Sent when a trial account downgrades to a gratis account (after account cancellation - not for subscriptions that will lapse and then move into gratis).
        /// </summary>
        Account_Trial_ToGratis = 9,

        /// <summary>
        /// Sent when a trial account moves to a paid account (after account creation - not for subscriptions that will lapse and then move into gratis).
        /// </summary>
        Account_Trial_ToPaid = 10,

        /// <summary>
        /// Sent when a user upgrades from a lower package to a higher one.
        /// </summary>
        Account_Upgrade = 11,

        /// <summary>
        /// Sent when a user clicks to assign an activity set to an item (but doesn't include the choice of which record to assign).
        /// </summary>
        ActivitySet_AssignToItem = 12,

        /// <summary>
        /// Sent when a user clicks on a Timeline item of the activity set type to see further information.
        /// </summary>
        ActivitySet_View = 13,

        /// <summary>
        /// To fire when a user adds a new mapping between custom fields.
        /// </summary>
        Add_Dependency_Mapping = 14,

        /// <summary>
        /// Send when a call is made to the v2 API from a third-party integration.
        /// </summary>
        API_V21 = 15,

        /// <summary>
        /// Same as those above, for v2.2 
        /// </summary>
        API_v22 = 16,
        /// <summary>
        /// Same as those above, for v2.3
        /// </summary>
        API_v23 = 17,
        /// <summary>
        /// Fire when accessing Alrivan from a mobile device.
        /// </summary>
        App_Accessed_Mobile_Android = 18,
        /// <summary>
        /// Fire when accessing Alrivan from a mobile device.
        /// </summary>
        App_Accessed_Mobile_Ios = 19,

        /// <summary>
        /// Tracking when users access Alrivan and is measured in unique daily/monthly access (not # of actual access to pages as Google tracks).
        /// </summary>
        App_Accessed = 20,

        /// <summary>
        /// App rating notification has been shown to the user (first time only per device).
        /// </summary>
        AppRating_PromptShown = 21,

        /// <summary>
        /// The user has filled out the feedback form.
        /// </summary>
        AppRating_FeedbackGiven = 22,

        /// <summary>
        /// The user has chosen to rate the app.
        /// </summary>
        AppRating_RatingGiven = 23,

        /// <summary>
        /// App rating notification has been declined by the user (they have ticked the "Don't ask me again" box).
        /// </summary>
        AppRating_Declined = 24,

        /// <summary>
        /// Fires when editing access is granted on login.
        /// </summary>
        Base_Login = 25,

        /// <summary>
        /// Fires when read only access is granted on login.
        /// </summary>
        Base_ReadonlyLogin = 26,

        /// <summary>
        /// Edit data access level
        /// </summary>
        BaseForm_Login = 27,

        /// <summary>
        /// read only data access level
        /// </summary>
        BaseForm_ReadonlyLogin = 28,

        /// <summary>
        /// To fire when a user clicks the button to edit their subscription details but before filling out their credit card data.
        /// </summary>
        BillingInfo_CreditCard_Form = 29,

        /// <summary>
        /// To fire when a user clicks the button to resolve a past due amount through their subscription billing details.
        /// </summary>
        BillingInfo_Resolved = 30,

        /// <summary>
        /// To fire when a user clicks the button to update their subscription details and fill out their credit card data.
        /// </summary>
        BillingInfo_CreditCard_Update_Success = 31,

        /// <summary>
        /// To fire when a user clicks the button to update their subscription details but it fails to update their card details.
        /// </summary>
        BillingInfo_CreditCard_Update_Failed = 32,

        /// <summary>
        /// To fire when a user clicks to attach an image (or other file) from Box to a record.
        /// </summary>
        Box_AttachToItem = 33,

        /// <summary>
        /// Fire when user scans a business card to create a record.
        /// </summary>
        Buscard_Initiated = 34,

        /// <summary>
        /// Fire when user creates a record from a business card scan.
        /// </summary>
        Buscard_Saved = 35,

        /// <summary>
        /// To fire when a user enables Alrivan to be added to the mobile device calendar.
        /// </summary>
        Calendar_Device_Enabled = 36,

        /// <summary>
        /// To fire when a user adds a new contact to be included in the Alrivan calendar sync.
        /// </summary>
        Calendar_AlrivanUsers_Added = 37,

        /// <summary>
        /// To fire when a user unlinks Alrivan from Exchange or Google for calendar or email sync.
        /// </summary>
        CalendarSync_Cancel = 38,

        /// <summary>
        /// To fire when a user opts to link Alrivan with their Exchange account for calendar and/or email sync.
        /// </summary>
        CalendarSync_StartExchange = 39,

        /// <summary>
        /// To fire when a user opts to link Alrivan with their Google account for calendar and/or email sync.
        /// </summary>
        CalendarSync_StartGoogle = 40,
        /// <summary>
        /// Fire when user clicks the dialog between Phone dialer and Alrivan.
        /// </summary>
        CallLog_ShowDialog = 41,
        /// <summary>
        /// Fire when user logs a call in Alrivan using the phone dialer within the mobile app.
        /// </summary>
        CallLog_LoggedCall = 42,

        /// <summary>
        /// To fire when a user unlinks a file to a record.
        /// </summary>
        CloudFile_UnlinkItem = 43,

        /// <summary>
        /// To fire when a user clicks the comment button on the timeline – don’t need to fire an event on linking as this is essentially the same as pressing the comment button. This is a 1-1 event.
        /// </summary>
        Comment_AttachToItem = 44,

        /// <summary>
        /// To fire when a comment is added.
        /// </summary>
        Comment_Create = 45,

        /// <summary>
        /// To fire when a comment is deleted.
        /// </summary>
        Comment_Delete = 46,

        /// <summary>
        /// To fire when a comment is edited.
        /// </summary>
        Comment_Edit = 47,

        /// <summary>
        /// To fire when a user views a comment from the timeline (of other activity, or from the sidebar – to capture all viewings) – NOT a comment they’ve just created or edited.
        /// </summary>
        Comment_View = 48,

        /// <summary>
        /// Tracks the number of emails generated by the system. Emails being sent where users can view them and actively engage.
        /// </summary>
        ConfirmationEmailSent = 49,

        /// <summary>
        /// To fire when a user performs a bulk delete of contact records
        /// </summary>
        Contact_BulkDelete = 50,

        /// <summary>
        /// To fire when a user performs a bulk edit for contact records.
        /// </summary>
        Contact_BulkEdit = 51,

        /// <summary>
        /// To fire when a user clicks on a contact phone number legacy.
        /// </summary>
        Contact_Call = 52,

        /// <summary>
        /// Fire when user creates a contact not via the Business Card Scanning function.
        /// </summary>
        Contact_Create = 53,

        /// <summary>
        /// To fire when a contact is created from the Business Card Scanning function (based on how the record is initiated, not the type of data scanned).
        /// </summary>
        Contact_Create_BusinessCard = 54,

        /// <summary>
        /// To fire when a user creates a contact by sharing a record on an Android device.
        /// </summary>
        Contact_Create_Shared = 55,

        /// <summary>
        /// To fire when a user deletes a contact.
        /// </summary>
        Contact_Delete = 56,

        /// <summary>
        /// To fire when a user deletes a tag from a contact record.
        /// </summary>
        Contact_DeleteTag = 57,

        /// <summary>
        /// To fire when a user clicks on a contact email address.
        /// </summary>
        Contact_Email = 58,

        /// <summary>
        /// Contact_Failed_BusinessCard To fire when the information scanned through Business Card Scanning (contact or lead) to add to the Alrivan module, fails. Note in testing this can occur when opportunity details are scanned – but there is no option to create an opportunity.
        /// </summary>
        Contact_Failed_BusinessCard = 59,

        /// <summary>
        /// To fire when a user clicks on a contact address to perform a search using Google Maps.
        /// </summary>
        Contact_MapAddress = 60,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Contact_Search = 61,

        /// <summary>
        /// To fire when a user clicks on a contact phone number.
        /// </summary>
        Contact_Txt = 62,

        /// <summary>
        /// To fire when a user updates a contact - including changing the owner of a record.
        /// </summary>
        Contact_Update = 63,

        /// <summary>
        /// To fire when a user updates a contact updated via the Business Card Scanning function.
        /// </summary>
        Contact_Update_BusinessCard = 64,

        /// <summary>
        /// Fire when user accesses a contact or lead details screen.
        /// </summary>
        Contact_View = 65,

        /// <summary>
        /// Fire when user bulk adds contacts to a Call List as a voice type.
        /// </summary>
        Contact_BulkAdd_CallList_Voice = 66,

        /// <summary>
        /// Tracks usage of coupon codes. Coupon codes are issued as part of marketing promotions to offer discounts etc.
        /// </summary>
        CouponApplied = 67,

        /// <summary>
        /// Fired when a user uses the "Create Rule" feature within the layout editor
        /// </summary>
        Create_Layout_Rule = 68,

        /// <summary>
        /// Fire when user uses the Add Button function to define a Custom Button or Merge Document Button on the layout.
        /// </summary>
        Create_Page_Layout_Button = 69,

        /// <summary>
        /// Fire when custom field is started to be added to a Layout.
        /// </summary>
        CustomField_View = 70,

        /// <summary>
        /// A user updates a custom field
        /// </summary>
        CustomField_Update = 71,

        /// <summary>
        /// To fire when a user clicks on an custom object phone number legacy.
        /// </summary>
        CustomObject_Call = 72,

        /// <summary>
        /// To fire when a user creates a custom object.
        /// </summary>
        CustomObject_Create = 73,

        /// <summary>
        /// To fire when a user deletes a custom object.
        /// </summary>
        CustomObject_Delete = 74,

        /// <summary>
        /// To fire when a user clicks on a custom object email address.
        /// </summary>
        CustomObject_Email = 75,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        CustomObject_Search = 76,

        /// <summary>
        /// To fire when a user clicks on a custom object phone number.
        /// </summary>
        CustomObject_Txt = 77,

        /// <summary>
        /// To fire when a user updates a custom object.
        /// </summary>
        CustomObject_Update = 78,

        /// <summary>
        /// Fire when user accesses a custom object details screen.
        /// </summary>
        CustomObject_View = 79,

        /// <summary>
        /// To fire when a user adds a dashboard.
        /// </summary>
        Dashboard_AddNew = 80,

        /// <summary>
        /// To fire when a user clicks the clear dashboard option.
        /// </summary>
        Dashboard_BulkDelete = 81,

        /// <summary>
        /// To fire when a user edits the dashboard config.
        /// </summary>
        Dashboard_Edit = 82,

        /// <summary>
        /// To fire when a user access an historical dashboard (legacy events).
        /// </summary>
        Dashboard_Home = 83,

        /// <summary>
        /// To fire when a user adds a dashboard card.
        /// </summary>
        DashboardCard_AddNew = 84,

        /// <summary>
        /// To fire when a user edits a dashboard card (not including changing the size/position of a card).
        /// </summary>
        DashboardCard_Edit = 85,

        /// <summary>
        /// To fire when a user deletes dashboard cards.
        /// </summary>
        DashboardCard_BulkDelete = 86,

        /// <summary>
        /// To fire when a user clicks to attach an image (or other file) from Dropbox to a record.
        /// </summary>
        Dropbox_AttachToItem = 87,

        /// <summary>
        /// To fire when a user clicks on the button to add an event. This is a 1-1 event.
        /// </summary>
        Event_AddToItem = 88,

        /// <summary>
        /// To fire when a user clicks on an event phone number legacy.
        /// </summary>
        Event_Call = 89,

        /// <summary>
        /// To fire when a user creates an event.
        /// </summary>
        Event_Create = 90,

        /// <summary>
        /// To fire when a user deletes an event.
        /// </summary>
        Event_Delete = 91,

        /// <summary>
        /// To fire when a user edits and updates an event.
        /// </summary>
        Event_Edit = 92,

        /// <summary>
        /// To fire when a user clicks on an event email address.
        /// </summary>
        Event_Email = 93,

        /// <summary>
        /// To fire when a user clicks on an event address to perform a search using Google Maps.
        /// </summary>
        Event_MapAddress = 94,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Event_Search = 95,

        /// <summary>
        /// To fire when a user clicks on an event phone number.
        /// </summary>
        Event_Txt = 96,

        /// <summary>
        /// To fire when a user clicks on an event to view event details, including when being taken to events within the timeline and event linker side bar panel.
        /// </summary>
        Event_View = 97,

        /// <summary>
        /// Explicit value 98, between Event_View and Export_AllData.
        /// </summary>
        Exchange_Setup = 98,

        /// <summary>
        /// To fire when a user chooses to export all Alrivan data from the Shortcuts menu.
        /// </summary>
        Export_AllData = 99,

        /// <summary>
        /// To fire when a user chooses to export Contact data from the Shortcuts menu.
        /// </summary>
        Export_Contacts = 100,

        /// <summary>
        /// To fire when a user chooses to export Opportunity data from the Shortcuts menu.
        /// </summary>
        Export_Opportunities = 101,

        /// <summary>
        /// To fire when a user chooses to export Organization data from the Shortcuts menu.
        /// </summary>
        Export_Organizations = 102,

        /// <summary>
        /// To fire when a user chooses to export Project data from the Shortcuts menu.
        /// </summary>
        Export_Projects = 103,

        /// <summary>
        /// To fire when a user chooses to export Task data from the Shortcuts menu.
        /// </summary>
        Export_Tasks = 104,

        /// <summary>
        /// To fire when a user chooses to export Lead data from the Shortcuts menu.
        /// </summary>
        Export_Leads = 105,

        /// <summary>
        /// To fire when a user clicks the 'Bulk Delete' option for a group of linked email records on a timeline.
        /// </summary>
        Email_BulkDelete = 106,

        /// <summary>
        /// To fire when a user clicks on the 'Bulk Delete' option from the email template screen.
        /// </summary>
        Email_BulkDeleteTemplates = 107,

        /// <summary>
        /// To fire when a user deletes an email.
        /// </summary>
        Email_Delete = 108,

        /// <summary>
        /// To fire when a user deletes a tag from an email.
        /// </summary>
        Email_DeleteTag = 109,


        /// <summary>
        /// To fire when a user saves an email as a draft. Not required if using 'sent' events.
        /// </summary>
        Email_Save = 110,

        /// <summary>
        /// To fire when a user clicks on the 'Pencil' icon within the email builder screen. Not required if using 'sent' events.
        /// </summary>
        Email_Schedule_Send = 111,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Email_Search = 112,

        /// <summary>
        /// To fire when a user send a captured or logged email to the email archive - not for validation as part of the email builder. Send email via Alrivan from Activities > Emails, or the + button on a related contact record timeline.
        /// </summary>
        Email_SendMail = 113,

        /// <summary>
        /// To fire when a user clicks on an email or a group of emails including where the user has been directed to a New Email Builder page (to add bulk emails to an email call list).
        /// </summary>
        Email_View = 114,

        /// <summary>
        /// To fire when a user creates an email template.
        /// </summary>
        EmailTemplate_Create = 115,

        /// <summary>
        /// To fire when a user edits an email template.
        /// </summary>
        EmailTemplate_Edit = 116,

        /// <summary>
        /// To fire when a user selects an email template from the templates library.
        /// </summary>
        EmailTemplate_View = 117,

        /// <summary>
        /// Fired on change
        /// </summary>
        Field_Dependencies_Tab = 118,

        /// <summary>
        /// To fire when a user clicks to attach an image (or other file) to a record. This is a 1-1 event.
        /// </summary>
        File_AttachToItem = 119,

        /// <summary>
        /// To fire when a user deletes a file.
        /// </summary>
        File_Delete = 120,

        /// <summary>
        /// To fire when a user unlinks a file to a record.
        /// </summary>
        File_RemoveFromItem = 121,

        /// <summary>
        /// To fire when a user views a file.
        /// </summary>
        File_View = 122,

        /// <summary>
        /// To fire when a user views a file category.
        /// </summary>
        FileCategory_View = 123,

        /// <summary>
        /// To fire when a user follows another user.
        /// </summary>
        Follow_Follow = 124,

        /// <summary>
        /// To fire when a user un-follows another user.
        /// </summary>
        Follow_UnFollow = 125,

        /// <summary>
        /// To fire when a user views a list of followers.
        /// </summary>
        Follow_View = 126,

        /// <summary>
        /// Fire when user views a global search record.
        /// </summary>
        GlobalSearch_ViewRecord = 127,

        /// <summary>
        /// To fire when a user clicks to attach an image (or other file) from Google Drive to a record.
        /// </summary>
        GoogleDrive_AttachToItem = 128,

        /// <summary>
        /// To fire when a user unlinks an image (or other file) from a record.
        /// </summary>
        GoogleDrive_UnlinkItem = 129,

        /// <summary>
        /// To fire when a user turns off Alrivan and Google Contacts sync.
        /// </summary>
        GoogleSync_ContactSyncOff = 130,

        /// <summary>
        /// To fire when a user turns on Alrivan and Google Contacts sync.
        /// </summary>
        GoogleSync_ContactSyncOn = 131,

        /// <summary>
        /// To fire when a user manually resyncs Alrivan and Google Contacts.
        /// </summary>
        GoogleSync_ContactResync = 132,

        /// <summary>
        /// To fire when a user turns off Alrivan and Google sync.
        /// </summary>
        GoogleSync_Disabled = 133,

        /// <summary>
        /// To fire when a user turns on Alrivan and Google sync.
        /// </summary>
        GoogleSync_Enabled = 134,

        /// <summary>
        /// To fire when a user logs into their Alrivan gmail add on.
        /// </summary>
        GmailAddon_Login = 135,

        /// <summary>
        /// To fire when a user clicks on the Contact Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Contacts = 136,

        /// <summary>
        /// To fire when a user clicks on the Lead Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Leads = 137,

        /// <summary>
        /// To fire when a user clicks on the Opportunity Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Opportunities = 138,

        /// <summary>
        /// To fire when a user clicks on the Organization Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Organizations = 139,

        /// <summary>
        /// To fire when a user clicks on the Project Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Projects = 140,

        /// <summary>
        /// To fire when a user clicks on the Task Import option within the Shortcuts menu – and as the user is taken to the relevant import screen (not just when going to the option list).
        /// </summary>
        Import_Tasks = 141,

        /// <summary>
        /// To fire when a user accesses the side bar panel within their browser.
        /// </summary>
        AlrivanSidebar_Installed = 142,

        /// <summary>
        /// To fire when a user installs the Alrivan bot on their Slack account. Fire once only per install/unique Slack account user.
        /// </summary>
        Integration_Bot_Install = 143,

        /// <summary>
        /// To fire when a user uninstalls the Alrivan bot from their Slack account. Fire once only per uninstall/unique Slack account user.
        /// </summary>
        Integration_Bot_Uninstall = 144,

        /// <summary>
        /// To fire when a user links a Slack team to their account.
        /// </summary>
        Integration_Bot_SlackTeamAdded = 145,

        /// <summary>
        /// To fire when a user links a Slack channel to their account.
        /// </summary>
        Integration_Bot_SlackChannelAdded = 146,

        /// <summary>
        /// To fire when a user's Slack user name is linked to their account.
        /// </summary>
        Integration_Bot_SlackUserConnected = 147,

        /// <summary>
        /// To fire when a user deletes a Slack team integration.
        /// </summary>
        Integration_Bot_SlackTeamDisconnected = 148,

        /// <summary>
        /// Fire when user navigates to the Evernote slide bar to connect their account. Fire once per user.
        /// </summary>
        Integration_Evernote_Connect = 149,

        /// <summary>
        /// Fire when user successfully creates a note in Evernote. Fire once per note (not per user).
        /// </summary>
        Integration_Evernote_AddNote = 150,
        

        /// <summary>
        /// To fire when a user has activated a Mail Chimp list to be updated with the contact object.
        /// </summary>
        Integration_Mail_Chimp_AutoImport_Enabled_Contacts = 151,

        /// <summary>
        /// To fire when a user has activated a Mail Chimp list to be updated with the lead object.
        /// </summary>
        Integration_Mail_Chimp_AutoImport_Enabled_Leads = 152,

        /// <summary>
        /// To fire when a user has imported a Mail Chimp contact list.
        /// </summary>
        Integration_Mail_Chimp_Import_Contacts = 153,

        /// <summary>
        /// To fire when a user has imported a Mail Chimp lead list.
        /// </summary>
        Integration_Mail_Chimp_Import_Leads = 154,

        /// <summary>
        /// To fire when a user has connected with their Mail Chimp account to share data.
        /// </summary>
        Integration_Mail_Chimp_Save_APIKey = 155,

        /// <summary>
        /// To fire when a user has sent a contact list to Mail Chimp.
        /// </summary>
        Integration_Mail_Chimp_Send_Contacts = 156,

        /// <summary>
        /// To fire when a user has sent a Lead list to Mail Chimp.
        /// </summary>
        Integration_Mail_Chimp_Send_Leads = 157,

        /// <summary>
        /// To fire when a user initiates data copying for the relevant module via HTML or API requests.
        /// </summary>
        Integration_Quickbooks_CopyDetailsToAlrivan = 158,

        /// <summary>
        /// To fire when a user initates data copying for the relevant module via HTML or API requests.
        /// </summary>
        Integration_Quickbooks_CopyDetailsToQuickbooks = 159,

        /// <summary>
        /// To fire when a user adds the Quickbooks app.
        /// </summary>
        Integration_Quickbooks_Install = 160,

        /// <summary>
        /// To fire when Quickbooks customer Id is added to the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_LinkItem_Customer = 161,

        /// <summary>
        /// To fire when Quickbooks estimate Id is added to the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_LinkItem_Estimate = 162,

        /// <summary>
        /// To fire when Quickbooks invoice Id is added to the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_LinkItem_Invoice = 163,

        /// <summary>
        /// To fire when Quickbooks payment Id is added to the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_LinkItem_Payment = 164,

        /// <summary>
        /// To fire when Quickbooks vendor Id is added to the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_LinkItem_Organization = 165,

        /// <summary>
        /// To fire when a user removes the Quickbooks integration from their account.
        /// </summary>
        Integration_Quickbooks_Uninstall = 166,

        /// <summary>
        /// To fire when Quickbooks customer Id is removed from the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_UnlinkItem_Customer = 167,

        /// <summary>
        /// To fire when Quickbooks estimate Id is removed from the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_UnLinkItem_Estimate = 168,

        /// <summary>
        /// To fire when Quickbooks invoice Id is removed from the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_UnLinkItem_Invoice = 169,

        /// <summary>
        /// To fire when Quickbooks payment Id is removed from the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_UnLinkItem_Payment = 170,

        /// <summary>
        /// To fire when Quickbooks vendor Id is removed from the record via OBJECT_LINKS.
        /// </summary>
        Integration_Quickbooks_UnLinkItem_Organization = 171,

        /// <summary>
        /// To fire when a user updates contact records into their Xero account.
        /// </summary>
        Integration_Xero_CopyDetailsToXero = 172,

        /// <summary>
        /// To fire when a user updates contact records from Xero based on details Alrivan detail updates.
        /// </summary>
        Integration_Xero_CopyDetailsToAlrivan = 173,

        /// <summary>
        /// To fire when a user creates a contact into their Xero account.
        /// </summary>
        Integration_Xero_Create_Contact = 174,

        /// <summary>
        /// To fire when a user installs the Xero integration on their account.
        /// </summary>
        Integration_Xero_Install = 175,

        /// <summary>
        /// To fire when a user creates an invoice and sends it through to Xero.
        /// </summary>
        Integration_Xero_InvoiceDraftCreated = 176,

        /// <summary>
        /// To fire when a user links a contact to Xero.
        /// </summary>
        Integration_Xero_LinkItem_Contact = 177,

        /// <summary>
        /// To fire when a user links an invoice to Xero.
        /// </summary>
        Integration_Xero_LinkItem_Invoice = 178,

        /// <summary>
        /// To fire when a user has exceeded the hourly limit of API requests.
        /// </summary>
        Integration_Xero_Rate_Limit_Exceeded = 179,

        /// <summary>
        /// To fire when a user removes the Xero integration from their account.
        /// </summary>
        Integration_Xero_Uninstall = 180,

        /// <summary>
        /// To fire when a user unlinks a contact from Xero.
        /// </summary>
        Integration_Xero_UnlinkItem_Contact = 181,

        /// <summary>
        /// To fire when a user unlinks an invoice from Xero.
        /// </summary>
        Integration_Xero_UnlinkItem_Invoice = 182,


        /// <summary>
        /// To fire when a user successfully creates a new Lambda function.
        /// </summary>
        Lambda_Function_Create = 183,

        /// <summary>
        /// To fire when a user successfully deletes a Lambda function.
        /// </summary>
        Lambda_Function_Delete = 184,

        /// <summary>
        /// Fired on change
        /// </summary>
        Layout_Assignments_Tab = 185,

        /// <summary>
        /// Fired on change
        /// </summary>
        Layout_Rules_Tab = 186,

        /// <summary>
        /// Fires when a record is assigned
        /// </summary>
        Lead_Assign = 187,

        /// <summary>
        /// Fires when lead status is changed
        /// </summary>
        Lead_ChangeStatus = 188,

        /// <summary>
        /// To fire when a user clicks on a lead phone number legacy.
        /// </summary>
        Lead_Call = 189,

        /// <summary>
        /// To fire when a user creates a lead.
        /// </summary>
        Lead_Create = 190,

        /// <summary>
        /// To fire when a lead is created from the Business Card Scanning function (based on how the record is initiated, not the type of data scanned).
        /// </summary>
        Lead_Create_BusinessCard = 191,

        /// <summary>
        /// To fire when a user creates a lead by sharing a record on an Android device.
        /// </summary>
        Lead_Create_Shared = 192,

        /// <summary>
        /// To fire when the information scanned through Business Card Scanning (contact or lead) to add to the Alrivan module, fails. Note in testing this can occur when opportunity details are scanned – but there is no option to create an opportunity.
        /// </summary>
        Lead_Failed_BusinessCard = 193,


        /// <summary>
        /// To fire when a user deletes a tag from a lead record.
        /// </summary>
        Lead_DeleteTag = 194,

        /// <summary>
        /// To fire when a user deletes a lead.
        /// </summary>
        Lead_Delete = 195,

        /// <summary>
        /// To fire when a user updates a lead.
        /// </summary>
        Lead_Edit = 196,

        /// <summary>
        /// To fire when a user clicks on a lead email address.
        /// </summary>
        Lead_Email = 197,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Lead_Search = 198,

        /// <summary>
        /// To fire when a user accesses a lead details screen.
        /// </summary>
        Lead_View = 199,

        /// <summary>
        /// To fire when a user clicks on a lead address to perform a search using Google Maps.
        /// </summary>
        Lead_MapAddress = 200,

        /// <summary>
        /// To fire when a user merges multiple leads.
        /// </summary>
        Lead_Merge = 201,

        /// <summary>
        /// To fire when a user performs a bulk delete of lead records
        /// </summary>
        Lead_BulkDelete = 202,

        /// <summary>
        /// To fire when a user performs a convert for lead records either Contact or Organisation & Contact.
        /// </summary>
        Lead_Convert = 203,


        /// <summary>
        /// This event fired when a lead is added to the assignment queue.
        /// </summary>
        Lead_AssignmentQueued = 204,

        /// <summary>
        /// This event is only registered if a lead is automatically assigned by the auto assignment / round robin service.
        /// </summary>
        Lead_Assignment_Rule_Assert = 205,

        /// <summary>
        /// To fire when a user clicks on a lead phone number.
        /// </summary>
        Lead_Txt = 206,

        /// <summary>
        /// Fire when user bulk adds leads to a Call List as a voice type.
        /// </summary>
        Lead_BulkAdd_CallList_Voice = 207,

        /// <summary>
        /// Fired on change
        /// </summary>
        LeadSources_View = 208,

        /// <summary>
        /// Fired on change
        /// </summary>
        LeadStatuses_View = 209,

        /// <summary>
        /// This event is fired if a user tries to exceed the account limit regarding custom fields allowed.
        /// </summary>
        LimitReached_CustomFields = 210,

        /// <summary>
        /// This event is fired if a user tries to exceed the account limit regarding email templates allowed.
        /// </summary>
        LimitReached_EmailTemplates = 211,

        /// <summary>
        /// This event is fired if a user tries to exceed the account limit regarding the maximum file storage allowed.
        /// </summary>
        LimitReached_FileStorage = 212,

        /// <summary>
        /// This event is fired if a user tries to exceed the record limit.    
        /// </summary>
        LimitReached_Records = 213,

        /// <summary>
        /// OBJECT_LINKS, Add Link
        /// </summary>
        Link_Add = 214,

        /// <summary>
        /// OBJECT_LINKS, Delete Link
        /// </summary>
        Link_Delete = 215,

        /// <summary>
        /// This event is fired on add/edit list view.
        /// </summary>
        ListView_Create = 216,

        /// <summary>
        /// This event is fired on delete of the list view.
        /// </summary>
        ListView_Delete = 217,

        /// <summary>
        /// This event is fired on edit list view.
        /// </summary>
        ListView_Edit = 218,

        /// <summary>
        /// To fire when a user logs in.
        /// </summary>
        Login = 219,

        /// <summary>
        /// To fire when a user logs in from the Login screen via SSO Microsoft Office365 authorization. This event can be used to detect where customers might prefer a simple SSO for our Office 365 as compared to warning them that only the Office 365 is supported in the sidebar.
        /// </summary>
        Login_Office365_SSO = 220,

        /// <summary>
        /// To fire when a user taps the Sign In button from the Welcome Screen or Login screen.
        /// </summary>
        Login_Tap_Login = 221,

        /// <summary>
        /// To fire when a user taps the Sign In with Google Apps button from the Welcome Screen or Login screen.
        /// </summary>
        Login_Tap_Login_GoogleApps = 222,

        /// <summary>
        /// To fire when a user taps the Sign In with Office 365 button from the Welcome Screen or Login screen.
        /// </summary>
        Login_Tap_Login_Office365 = 223,

        /// <summary>
        /// To fire when a user taps Reset Password from the Welcome Screen or Login screen.
        /// </summary>
        Login_Tap_ResetPassword = 224,

        /// <summary>
        /// To fire when a user taps Reset Password from the Welcome Screen or Google Login screen.
        /// </summary>
        Login_Tap_ResetPassword_GoogleApps = 225,

        /// <summary>
        /// To fire when a user taps on the Hyperlink in the Reset Password email from Alrivan that directs them to the Reset Password Confirm screen.
        /// </summary>
        Login_Tap_ResetPasswordConfirm = 226,

        /// <summary>
        /// To fire when a user opens the login page.
        /// </summary>
        Login_View = 227,

        /// <summary>
        /// To fire when the Reset Password Confirm screen is loaded.
        /// </summary>
        Login_View_ResetPasswordConfirm = 228,

        /// <summary>
        /// Fires when a user is logged out
        /// </summary>
        Logout = 229,


        /// <summary>
        /// To fire when a user views a milestone.
        /// </summary>
        Milestone_View = 230,

        /// <summary>
        /// To fire when a user clicks on the button to add a note in Evernote or OBJECT_NOTES Honeycomb. This is a 1-1 event.
        /// </summary>
        Note_AddToItem = 231,

        /// <summary>
        /// To fire when a user deletes an Evernote or OBJECT_NOTES Honeycomb note.
        /// </summary>
        Note_Delete = 232,

        /// <summary>
        /// To fire when a user edits an Evernote or OBJECT_NOTES Honeycomb note.
        /// </summary>
        Note_Edit = 233,

        /// <summary>
        /// To fire when a user uses the New Recording option to create a voice note (recording) in Evernote or OBJECT_NOTES Honeycomb.
        /// </summary>
        Note_Recording_Create = 234,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Note_Search = 235,

        /// <summary>
        /// To fire when a user clicks on a note or a drop-down list of attached notes within a the relevant bar panel or the note activity within the timeline activities.
        /// </summary>
        Note_View = 236,

        /// <summary>
        /// To fire when a user clicks to attach an image (or other file) from OneDrive to a record.
        /// </summary>
        OneDrive_AttachToItem = 237,

        /// <summary>
        /// Fired on change
        /// </summary>
        Object_Field_Tab = 238,

        /// <summary>
        /// To fire when a user changes the owner of an opportunity.
        /// </summary>
        Opportunity_Assign = 239,

        /// <summary>
        /// To fire when a user performs a bulk delete of opportunity records
        /// </summary>
        Opportunity_BulkDelete = 240,

        /// <summary>
        /// To fire when a user changes the state of an opportunity to Won or Closed.
        /// </summary>
        Opportunity_ChangeState = 241,

        /// <summary>
        /// To fire when a user clicks on an opp phone number legacy.
        /// </summary>
        Opportunity_Call = 242,

        /// <summary>
        /// To fire when a user convertes a lead to an opportunity.
        /// </summary>
        Opportunity_Convert = 243,

        /// <summary>
        /// To fire when a user creates an opportunity.
        /// </summary>
        Opportunity_Create = 244,

        /// <summary>
        /// To fire when a user deletes an opportunity.
        /// </summary>
        Opportunity_Delete = 245,

        /// <summary>
        /// To fire when a user clicks on an opp email address.
        /// </summary>
        Opportunity_Email = 246,

        /// <summary>
        /// To fire when a user clicks on an opp address to perform a search using Google Maps.
        /// </summary>
        Opportunity_MapAddress = 247,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Opportunity_Search = 248,

        /// <summary>
        /// To fire when a user clicks on an opp phone number.
        /// </summary>
        Opportunity_Txt = 249,

        /// <summary>
        /// To fire when a user updates an opportunity.
        /// </summary>
        Opportunity_Update = 250,

        /// <summary>
        /// To fire when a user accesses a opportunity details screen.
        /// </summary>
        Opportunity_View = 251,

        /// <summary>
        /// Fired on change
        /// </summary>
        OpportunityCategory_View = 252,

        /// <summary>
        /// Fired on change
        /// </summary>
        OpportunityState_Update = 253,

        /// <summary>
        /// Fired on change
        /// </summary>
        OpportunityStateReason_View = 254,

        /// <summary>
        /// Fire when user bulk adds Organization records to a Call List for Voice
        /// </summary>
        Organization_BulkAdd_CallList_Voice = 255,

        /// <summary>
        /// To fire when a user performs a bulk delete of organisation records
        /// </summary>
        Organization_BulkDelete = 256,

        /// <summary>
        /// To fire when a user performs a bulk edit for organisation records.
        /// </summary>
        Organization_BulkEdit = 257,

        /// <summary>
        /// To fire when a user clicks on an organisation phone number legacy.
        /// </summary>
        Organization_Call = 258,

        /// <summary>
        /// To fire when a user creates an organisation.
        /// </summary>
        Organization_Create = 259,

        /// <summary>
        /// To fire when a user deletes an organisation.
        /// </summary>
        Organization_Delete = 260,

        /// <summary>
        /// To fire when a user clicks on an organisation email address.
        /// </summary>
        Organization_Email = 261,

        /// <summary>
        /// To fire when a user clicks on an organisation address to perform a search using Google Maps.
        /// </summary>
        Organization_MapAddress = 262,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Organization_Search = 263,

        /// <summary>
        /// To fire when a user clicks on an organisation phone number.
        /// </summary>
        Organization_Txt = 264,

        /// <summary>
        /// To fire when a user updates an organisation.
        /// </summary>
        Organization_Update = 265,

        /// <summary>
        /// To fire when a user accesses an organisation details screen.
        /// </summary>
        Organization_View = 266,

        /// <summary>
        /// To fire when a user clicks on the default native call option.
        /// </summary>
        Other_Call = 267,

        /// <summary>
        /// To fire when a user clicks on the default native email call option.
        /// </summary>
        Other_Email = 268,

        /// <summary>
        /// To fire when a user clicks on the default native maps option.
        /// </summary>
        Other_MapAddress = 269,

        /// <summary>
        /// To fire when a user clicks on the default native sms/txt option.
        /// </summary>
        Other_Txt = 270,

        /// <summary>
        /// To fire when a user logs into their Alrivan Outlook sidebar.
        /// </summary>
        Outlook_Sidebar_Compose_Authorize = 271,

        /// <summary>
        /// To fire when a user saves an Outlook event from the sidebar.
        /// </summary>
        Outlook_Sidebar_Email_SaveAs_Event = 272,

        /// <summary>
        /// To fire when a user saves a lead from an Outlook email.
        /// </summary>
        Outlook_Sidebar_Email_SaveAs_Lead = 273,

        /// <summary>
        /// To fire when a user saves an opportunity from an Outlook email.
        /// </summary>
        Outlook_Sidebar_Email_SaveAs_Opportunity = 274,

        /// <summary>
        /// To fire when a user saves a project from an Outlook email.
        /// </summary>
        Outlook_Sidebar_Email_SaveAs_Project = 275,

        /// <summary>
        /// To fire when a user saves a task from an Outlook email.
        /// </summary>
        Outlook_Sidebar_Email_SaveAs_Task = 276,

        /// <summary>
        /// To fire when a user logs into their Alrivan Outlook sidebar.
        /// </summary>
        Outlook_Sidebar_Login = 277,

        /// <summary>
        /// To fire when a user successfully opens the Outlook Sidebar.
        /// </summary>
        Outlook_Sidebar_OpenSidebar = 278,

        /// <summary>
        /// To fire when a user saves an email in Outlook via the Alrivan Outlook sidebar.
        /// </summary>
        Outlook_Sidebar_Saveandlink = 279,

        /// <summary>
        /// Fired on change
        /// </summary>
        Page_Layouts_Tab = 280,

        /// <summary>
        /// To fire when a user changes the assigned pipeline of a record.
        /// </summary>
        Pipeline_AssignToItem = 281,

        /// <summary>
        /// To fire when a user changes the stage of a pipeline record.
        /// </summary>
        Pipeline_ChangeStage = 282,

        /// <summary>
        /// To fire when a user deletes a pipeline.
        /// </summary>
        Pipeline_Delete = 283,

        /// <summary>
        /// To fire when a user views a pipeline.
        /// </summary>
        Pipeline_View = 284,

        /// <summary>
        /// To fire when a user views a pipeline stage.
        /// </summary>
        PipelineStage_View = 285,

        /// <summary>
        /// Fire when user clicks to delete a phone call log record
        /// </summary>
        PhoneCall_Delete = 286,

        /// <summary>
        /// To fire when a user clicks the Add a Milestone button add a project milestone.
        /// </summary>
        Project_AddMilestone = 287,

        /// <summary>
        /// To fire when a user changes the project owner.
        /// </summary>
        Project_Assign = 288,

        /// <summary>
        /// To fire when a user performs a bulk delete of project records
        /// </summary>
        Project_BulkDelete = 289,

        /// <summary>
        /// To fire when a user clicks on a project phone number legacy.
        /// </summary>
        Project_Call = 290,

        /// <summary>
        /// To fire when a user moves the project through the different stages of its workflow.
        /// </summary>
        Project_ChangeStatus = 291,

        /// <summary>
        /// To fire when a user marks a milestone as complete.
        /// </summary>
        Project_CompleteMilestone = 292,

        /// <summary>
        /// To fire when a user creates a new project.
        /// </summary>
        Project_Create = 293,

        /// <summary>
        /// To fire when a user deletes a project.
        /// </summary>
        Project_Delete = 294,

        /// <summary>
        /// To fire when a user deletes a project milestone.
        /// </summary>
        Project_DeleteMilestone = 295,

        /// <summary>
        /// To fire when a user clicks on a project email address.
        /// </summary>
        Project_Email = 296,

        /// <summary>
        /// To fire when a user clicks on a project address to perform a search using Google Maps.
        /// </summary>
        Project_MapAddress = 297,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Project_Search = 298,

        /// <summary>
        /// To fire when a user clicks on a project phone number.
        /// </summary>
        Project_Txt = 299,

        /// <summary>
        /// To fire when a user updates a project.
        /// </summary>
        Project_Update = 300,

        /// <summary>
        /// To fire when a user accesses a project details screen.
        /// </summary>
        Project_View = 301,

        /// <summary>
        /// Fired on change
        /// </summary>
        ProjectCategory_View = 302,

        /// <summary>
        /// This event should fire whenever a new "Alert" or "Notice" push notification is sent to a device. Normal notification type does not need this to fire.
        /// </summary>

        Push_Notification_API_Published_Android = 303,
        /// <summary>
        /// For Android and iOS
        /// </summary>

        Push_Notification_API_Published_iOS = 304,
        /// <summary>
        /// This event fires when a notification is displayed in a user's notification screen only - and before they see it.
        /// </summary>
        Push_Notification_Displayed = 305,

        /// <summary>
        /// To fire when the user chooses to turn off push notifications.
        /// </summary>
        Push_Notification_Disabled = 306,

        /// <summary>
        /// To fire when the user has chosen not to enable push notifications of any kind - i.e. has not accepted the prompt from the device (e.g. blocks iOS or has turned off for Android).
        /// </summary>
        Push_Notification_NotEnabledOnPrompt = 307,

        /// <summary>
        /// To fire when a user taps on a push notification from the notification screen only.
        /// </summary>
        Push_Notification_UserAction = 308,

        /// <summary>
        /// To fire when a user creates a recording.
        /// </summary>
        RecordingTranscribed = 309,

        /// <summary>
        /// To fire when a user clicks to bulk delete all items in the recycle bin (whether their own or those of other users).
        /// </summary>
        Recycle_Bin_Empty_All = 310,

        /// <summary>
        /// To fire when a user clicks to bulk delete their own recycle bin items.
        /// </summary>
        Recycle_Bin_Empty_My = 311,

        /// <summary>
        /// To fire when a user clicks to delete a record from the recycle bin.
        /// </summary>
        Recycle_Bin_Records_Delete = 312,

        /// <summary>
        /// To fire when a user clicks to restore a record from the recycle bin.
        /// </summary>
        Recycle_Bin_Records_Restore = 313,

        /// <summary>
        /// Tracks the credit users earn from referring new users, when the referrals signup for an Alrivan account (free, paid account or expired trial that converts to free account)
        /// </summary>
        Referral_Credit_Earned = 314,

        /// <summary>
        /// To fire when a referred user signs up for an Alrivan account (after the verify link is actioned) and the card is pending to be credited to the referral user upon the next invoice.
        /// </summary>
        Referral_Credit_Pending = 315,

        /// <summary>
        /// To fire when a user sends an email invite to a friend. Note: this requires an event to be associated with each of the entries in an email send flow, e.g. user entering 5 emails in the 'Send Invites' form would send this event 5 times.
        /// </summary>
        Referral_Email_Invite_Send = 316,

        /// <summary>
        /// To fire when a user clicks on the 'Tweet' button in the referral system to send a pre-populated tweet on their Twitter account.
        /// </summary>
        Referral_Twitter_Shared = 317,

        /// <summary>
        ///  To fire when a user clicks on the button to refer a friend.
        /// </summary>
        ReferFriend_ShowDialog = 318,

        /// <summary>
        ///  To fire when a user shares a link to refer a friend (as opposed to when they click on the button to refer a friend i.e. share tab is chosen resulting in a link and message being copied to clipboard ready to share).
        /// </summary>
        ReferFriend_Shared = 319,

        /// <summary>
        /// Fired on change
        /// </summary>
        Relationship_view = 320,

        /// <summary>
        /// To fire when a user clicks to create any activity report.
        /// </summary>
        Report_Activity_Create = 321,

        /// <summary>
        ///  To fire when a user clicks to save any activity report.
        /// </summary>
        Report_Activity_Save = 322,

        /// <summary>
        /// To fire when a user wants to create a new report.
        /// </summary>
        Report_Create = 323,

        /// <summary>
        /// To fire when a user deletes any report.
        /// </summary>
        Report_Delete = 324,

        /// <summary>
        /// To fire when a user chooses to export any report from preview.
        /// </summary>
        Report_Export = 325,

        /// <summary>
        /// To fire when a user creates a folder for reports.
        /// </summary>
        Report_Folder_Create = 326,

        /// <summary>
        /// To fire when a user clicks My Reports.
        /// </summary>
        Report_Folder_My = 327,

        /// <summary>
        /// To fire when a user clicks Contact Reports.
        /// </summary>
        Report_Folder_Contact = 328,

        /// <summary>
        /// To fire when a user clicks All Reports.
        /// </summary>
        Report_Folder_All = 329,

        /// <summary>
        /// To fire when a user clicks Shared Reports.
        /// </summary>
        Report_Folder_Shared = 330,

        /// <summary>
        /// To fire when a user clicks Task Reports.
        /// </summary>
        Report_Folder_Task = 331,

        /// <summary>
        /// To fire when a user clicks Organization Reports.
        /// </summary>
        Report_Folder_Organisation = 332,

        /// <summary>
        /// To fire when a user clicks Lead Reports.
        /// </summary>
        Report_Folder_Lead = 333,

        /// <summary>
        /// To fire when a user clicks Opportunity Reports.
        /// </summary>
        Report_Folder_Opportunity = 334,

        /// <summary>
        /// To fire when a user clicks Project Reports.
        /// </summary>
        Report_Folder_Project = 335,

        /// <summary>
        /// To fire when a user clicks Other Reports.
        /// </summary>
        Report_Folder_Other = 336,

        /// <summary>
        /// To fire when a user saves a report.
        /// </summary>
        Report_Save = 337,

        /// <summary>
        /// Explicit value 338, between Report_Save and Report_SetAlert.
        /// </summary>
        Report_Schedule = 338,

        /// <summary>
        ///  To fire when a user clicks set alert either to save the alert.
        /// </summary>
        Report_SetAlert = 339,

        /// <summary>
        /// Report Opportunity Category Breakdown
        /// </summary>
        Report_Opportunity_Category_Breakdown = 340,

        /// <summary>
        /// Report Reasons For Losing Opportunities
        /// </summary>
        Report_Reasons_Losing_Opportunities = 341,

        /// <summary>
        /// Report Opportunity Pipeline Stage Distribution
        /// </summary>
        Report_Opportunity_Pipeline_Stage_Distribution = 342,

        /// <summary>
        /// Report Opportunity Funnel Analysis
        /// </summary>
        Report_Opportunity_Funnel_Analysis = 343,

        /// <summary>
        /// Report Open Opportunities By Responsible User
        /// </summary>
        Report_Open_Opportunities_Responsible_User = 344,

        /// <summary>
        /// Report Opportunities By Organization
        /// </summary>
        Report_Opportunities_Organization = 345,

        /// <summary>
        /// Report Opportunities Custom Field
        /// </summary>
        Report_Opportunities_Custom_Field = 346,

        /// <summary>
        /// Report Total Incoming Opportunities
        /// </summary>
        Report_Total_Incoming_Opportunities = 347,

        /// <summary>
        /// Report Value Of Opportunities Won
        /// </summary>
        Report_Value_Opportunities_Won = 348,

        /// <summary>
        /// Report Completed Tasks And Events
        /// </summary>
        Report_Completed_Tasks_Events = 349,

        /// <summary>
        /// To fire when a user saves or previews a report, where the type is the BigSquidDomo destination type.
        /// </summary>
        Report_BigSquidDomo = 350,

        /// <summary>
        /// To fire when a user saves or previews a report, where the type is the GrowCom destination type.
        /// </summary>
        Report_GrowCom = 351,

        /// <summary>
        /// To fire when a user saves or previews a report, where the type is the Power BI destination type.
        /// </summary>
        Report_PowerBI = 352,

        /// <summary>
        /// To fire when a user uses any flow with the MSFlow API, including test connections.
        /// </summary>
        IFTTT_MSFlow = 353,

        /// <summary>
        /// This event is registered if a user changes a record owner or assigned team via the Alrivan assignment interface.
        /// </summary>
        Save_Assignments = 354,

        /// <summary>
        /// To fire when a user sets or updates a custom field.
        /// </summary>
        Save_Custom_Field = 355,

        /// <summary>
        /// Register when a user adds a field mapping integration.
        /// </summary>
        Save_Mappings = 356,

        /// <summary>
        /// To fire when a user invites a new user to join their account.
        /// </summary>
        Settings_Users_Invite = 357,

        /// <summary>
        /// To fire when a user removes another user from account.
        /// </summary>
        Settings_Users_Delete = 358,

        /// <summary>
        /// To fire when a user creates a new activity set type.
        /// </summary>
        Settings_ActivitySet_Create = 359,

        /// <summary>
        /// To fire when a user creates a new pipeline.
        /// </summary>
        Settings_Pipeline_Create = 360,

        /// <summary>
        /// To fire when a user deletes a pipeline.
        /// </summary>
        Settings_Pipeline_Delete = 361,

        /// <summary>
        /// To fire when a user creates a new custom field in all module types.
        /// </summary>
        Settings_CustomFields_Create = 362,

        /// <summary>
        /// To fire when a user enables one of the pre-built WebForm options (contacts or leads).
        /// </summary>
        Settings_WebToContact_Enable = 363,

        /// <summary>
        /// To fire when a user creates a new category.
        /// </summary>
        Settings_Category_Create = 364,

        /// <summary>
        /// To fire when a user updates the default record visibility setting.
        /// </summary>
        Settings_DefaultItemVisibility_Update = 365,

        /// <summary>
        /// To fire when a user enables the default lead capture Web to lead form.
        /// </summary>
        Settings_WebToLead_Enable = 366,

        /// <summary>
        /// To fire when a user record is verified for email signing.
        /// </summary>
        Settings_EmailSigningDomain_Verified = 367,

        /// <summary>
        /// To fire when a user creates a new lead rule.
        /// </summary>
        Settings_Lead_Assignment_Rule_Create = 368,

        /// <summary>
        /// To fire when a user signs in and new trial user signup is completed and the Alrivan applicaiton is ready for the new user to start using.
        /// </summary>
        Sign_On = 369,

        /// <summary>
        /// To fire when a user successfully signs up for an Alrivan account (available only when done online).
        /// </summary>
        Signup_Completed = 370,

        /// <summary>
        /// This event is registered if a trial user invites more than 1 other user to their Alrivan account after signup.
        /// </summary>
        Signup_Users_Invited_Gratis = 371,

        /// <summary>
        /// This event is registered for convenience (just using the Added Users event is possible, but users may need to know how many users they created after signup) if a trial user invites other users via the After Signup page.
        /// </summary>
        Signup_Users_Invited_Trial = 372,

        /// <summary>
        ///  This event is registered when Stripe processes a successful payment
        /// </summary>
        Stripe_Payment_Succeeded = 373,

        /// <summary>
        ///  This event occurs from the Stripe API when a new subscription is created, but also for events such as addition of users, etc
        /// </summary>
        Stripe_Subscription_Updated = 374,

        /// <summary>
        /// To fire when user creates a new tag.
        /// </summary>
        Tag_AddUpdate = 375,

        /// <summary>
        /// To fire when user clicks the delete button for a tag.
        /// </summary>
        Tag_Delete = 376,

        /// <summary>
        /// To fire when user clicks on the tag to view the items associated with it.
        /// </summary>
        Tag_ViewItems = 377,

        /// <summary>
        /// To fire when user changes the assignee of a task.
        /// </summary>
        Task_Assign = 378,

        /// <summary>
        /// To fire when a user clicks on the button to add a task. This is a 1-1 event.
        /// </summary>
        Task_AddToItem = 379,

        /// <summary>
        /// To fire when a user performs a bulk delete of task records
        /// </summary>
        Task_BulkDelete = 380,

        /// <summary>
        /// To fire when a user performs a bulk edit for changes to tasks regarding due dates.
        /// </summary>
        Task_BulkDueDateChange = 381,

        /// <summary>
        /// To fire when a user clicks on a task phone number legacy.
        /// </summary>
        Task_Call = 382,

        /// <summary>
        /// To fire when a user marks a task as complete.
        /// </summary>
        Task_Complete = 383,

        /// <summary>
        /// To fire when a user creates a task.
        /// </summary>
        Task_Create = 384,

        /// <summary>
        /// To fire when a user deletes a task.
        /// </summary>
        Task_Delete = 385,

        /// <summary>
        /// To fire when a user clicks on a task email address.
        /// </summary>
        Task_Email = 386,

        /// <summary>
        /// To fire when a user clicks on a task address to perform a search using Google Maps.
        /// </summary>
        Task_MapAddress = 387,

        /// <summary>
        /// To fire when a user selects an item from the search tool side bar.
        /// </summary>
        Task_Search = 388,

        /// <summary>
        /// To fire when a user clicks on a task phone number.
        /// </summary>
        Task_Txt = 389,

        /// <summary>
        /// To fire when a user updates a task.
        /// </summary>
        Task_Update = 390,

        /// <summary>
        /// To fire when a user accesses a task details screen.
        /// </summary>
        Task_View = 391,

        /// <summary>
        /// Fired on change
        /// </summary>
        TaskCategory_View = 392,

        /// <summary>
        /// To fire when a user creates a team.
        /// </summary>
        Team_Create = 393,

        /// <summary>
        /// To fire when a user deletes a team.
        /// </summary>
        Team_Delete = 394,

        /// <summary>
        /// To fire when a user update a team.
        /// </summary>
        Team_Update = 395,

        /// <summary>
        /// To fire when a user views a team.
        /// </summary>
        Team_View = 396,

        /// <summary>
        /// To fire when a user invites another user to a team.
        /// </summary>
        TeamMember_Create = 397,

        /// <summary>
        /// To fire when a user removes another user from a team.
        /// </summary>
        TeamMember_Delete = 398,

        /// <summary>
        /// To fire when a user sets another user as a team lead or member.
        /// </summary>
        TeamMember_Update = 399,

        /// <summary>
        /// To fire when a user views a team member.
        /// </summary>
        TeamMember_View = 400,

        /// <summary>
        /// To fire when a user enables the enterprise permissions system.
        /// </summary>
        Settings_Permissions_EnterpriseEnabled = 401,

        /// <summary>
        /// To fire when a user disables the enterprise permissions system.
        /// </summary>
        Settings_Permissions_EnterpriseDisabled = 402,

        /// <summary>
        /// To fire when a user adds a role.
        /// </summary>
        Settings_Permissions_Roles_AddRole = 403,

        /// <summary>
        /// To fire when a user removes a role.
        /// </summary>
        Settings_Permissions_Roles_DeleteRole = 404,

        /// <summary>
        /// To fire when a user edits a role.
        /// </summary>
        Settings_Permissions_Roles_EditRole = 405,

        /// <summary>
        /// To fire when a user adds a user or team to a role.
        /// </summary>
        Settings_Permissions_Roles_AssignUser = 406,

        /// <summary>
        /// To fire when a user removes a user or team from a role.
        /// </summary>
        Settings_Permissions_Roles_UnassignUser = 407,

        /// <summary>
        /// To fire when a user clones a profile.
        /// </summary>
        Settings_Permissions_Profiles_CloneProfile = 408,

        /// <summary>
        /// To fire when a user adds a new profile.
        /// </summary>
        Settings_Permissions_Profiles_AddProfile = 409,

        /// <summary>
        /// To fire when a user edits a profile's permissions.
        /// </summary>
        Settings_Permissions_Profiles_EditProfile = 410,

        /// <summary>
        /// To fire when a user deletes a profile.
        /// </summary>
        Settings_Permissions_Profiles_DeleteProfile = 411,

        /// <summary>
        /// To fire when a user assigns a profile to specific teams or users.
        /// </summary>
        Settings_Permissions_Profiles_AssignUser = 412,

        /// <summary>
        /// To fire when a user unassigns a profile from specific teams or users.
        /// </summary>
        Settings_Permissions_Profiles_UnassignUser = 413,

        /// <summary>
        /// To fire when a user changes an instance's default setting.
        /// </summary>
        Settings_Permissions_InstanceDefaultChange = 414,

        /// <summary>
        /// To fire when a user changes the organization-wide sharing settings for an object.
        /// </summary>
        Settings_Permissions_OrganizationWideSharingChange = 415,

        /// <summary>
        /// To fire when a user adds a new sharing rule.
        /// </summary>
        Settings_Permissions_SharingRules_AddRule = 416,

        /// <summary>
        /// To fire when a user removes a sharing rule.
        /// </summary>
        Settings_Permissions_SharingRules_DeleteRule = 417,

        /// <summary>
        /// To fire when a user edits a sharing rule.
        /// </summary>
        Settings_Permissions_SharingRules_EditRule = 418,

        /// <summary>
        /// To fire when a user opts to link Alrivan with their Voice account.
        /// </summary>
        Settings_Voice_Enable = 419,

        /// <summary>
        /// To fire when a user opts to disable their Voice account.
        /// </summary>
        Settings_Voice_Disable = 420,

        /// <summary>
        /// To fire when a user opts to add a new phone number for use with Voice.
        /// </summary>
        Settings_Voice_Add_PhoneNumber = 421,

        /// <summary>
        /// To fire when a user opts to verify a caller ID phone number for use with Voice.
        /// </summary>
        Settings_Voice_Verify_PhoneNumber = 422,

        /// <summary>
        /// To fire when a user opts to save a new voice message for inbound call handling.
        /// </summary>
        Settings_Voice_VoiceMessage_Inbound_Save = 423,

        /// <summary>
        /// To fire when a user sets inbound call handling to the Shotgun option.
        /// </summary>
        Settings_Voice_Type_Shotgun = 424,

        /// <summary>
        /// To fire when a user sets inbound call handling to the Round Robin option.
        /// </summary>
        Settings_Voice_Type_RoundRobin = 425,

        /// <summary>
        /// To fire when a trial is extended.
        /// </summary>
        Stripe_Trial_Extended = 426,

        /// <summary>
        /// To fire when a user saves an outbound call log or makes an outbound number.
        /// </summary>
        Voice_VoiceMessage_Outbound_Save = 427,

        /// <summary>
        /// To fire when a user opts to enable call forwarding for their Voice account.
        /// </summary>
        Voice_CallForward_Enable = 428,

        /// <summary>
        /// To fire when a user opts to save an inbound Voice call.
        /// </summary>
        Voice_Call_Inbound_Save = 429,

        /// <summary>
        /// To fire when a user opts to save an outbound Voice call. AKA Alrivan Number.
        /// </summary>
        Voice_Call_Outbound_Save = 430,

        /// <summary>
        /// To fire when a user opts to add a comment to a voice call log.
        /// </summary>
        Voice_Call_Addcomment = 431,

        /// <summary>
        /// To fire when a user opts to view a Voice call log.
        /// </summary>
        Voice_Call_View = 432,

        /// <summary>
        /// To fire when a user opts to save a Voice call log to List View.
        /// </summary>
        Voice_Call_ListView_View = 433,

        /// <summary>
        /// To fire when a user opts to save a Voice call log As Task.
        /// </summary>
        Voice_Call_SaveAs_Task = 434,

        /// <summary>
        /// To fire when a user opts to save a Voice call log As Project.
        /// </summary>
        Voice_Call_SaveAs_Project = 435,

        /// <summary>
        /// To fire when a user opts to save a Voice call log As Opportunity.
        /// </summary>
        Voice_Call_SaveAs_Opportunity = 436,

        /// <summary>
        /// To fire when a user opts to save a Voice call log As Lead.
        /// </summary>
        Voice_Call_SaveAs_Lead = 437,


        /// <summary>
        /// To fire when the welcome screen is viewed.
        /// </summary>
        WelcomeScreen_View_NoSignup = 438,

        /// <summary>
        /// To fire when Sign In button from welcome screen is tapped.
        /// </summary>
        WelcomeScreen_Tap_Login = 439,

        /// <summary>
        /// To fire when the welcome screen is viewed.
        /// </summary>
        WelcomeScreen_View_WSignup = 440,

        /// <summary>
        /// To fire when Sign Up button from welcome screen is tapped.
        /// </summary>
        WelcomeScreen_Tap_Signup = 441,

        /// <summary>
        /// Explicit value 442, between WelcomeScreen_Tap_Signup and Workflow_Process_Create.
        /// </summary>
        Widget_Activate = 442,


        /// <summary>
        /// To fire when a  user saves a new Workflow process.
        /// </summary>
        Workflow_Process_Create = 443,

        /// <summary>
        /// To fire when a user activates a Workflow process.
        /// </summary>
        Workflow_Process_Activate = 444,

        /// <summary>
        /// To fire when a user adds a time trigger to a workflow.
        /// </summary>
        Workflow_AddTimeTrigger = 445,

        /// <summary>
        /// To fire when a user adds the Add Task action to a workflow.
        /// </summary>
        Workflow_AddAction_AddTask = 446,

        /// <summary>
        /// To fire when a user adds the SendAnEmail action to a workflow.
        /// </summary>
        Workflow_AddAction_SendAnEmail = 447,

        /// <summary>
        /// To fire when a user adds the AddNewRecord action to a workflow.
        /// </summary>
        Workflow_AddAction_AddNewRecord = 448,

        /// <summary>
        /// To fire when a user adds the Update action to a workflow.
        /// </summary>
        Workflow_AddAction_Update = 449,

        /// <summary>
        /// To fire when a user adds the Webhook action to a workflow.
        /// </summary>
        Workflow_AddAction_Webhook = 450,

        /// <summary>
        /// To fire when a user adds the webhook lambda option to a workflow.
        /// </summary>
        Workflow_AddAction_Lambda = 451,

        /// <summary>
        /// Fire when user clicks preview a quick chart in Report designer
        /// </summary>
        Report_Chart_Preview = 452,

        /// <summary>
        /// Fire when user clicks save a quick chart in Report designer
        /// </summary>
        Report_Chart_Save = 453,

        /// <summary>
        /// Fire when user clicks the dialog to capture a photo
        /// </summary>
        TakePhoto_Initiated = 454,

        /// <summary>
        /// Fire when user clicks saving a photo
        /// </summary>
        TakePhoto_Saved = 455,

        /// <summary>
        /// Fired on change
        /// </summary>
        User_View = 456,

        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 457,

        AddCalendarUsers = 458,
        AppActivated = 459,
        AttachFile = 460,
        AudioAttached = 461,
        ChangeLeadOwner = 462,
        ChangeLeadStatus = 463,
        ChangeMilestoneOwner = 464,
        ChangeOpportunityPipeline = 465,
        ChangeOpportunityStage = 466,
        ChangeOpportunityState = 467,
        ChangeProjectOwner = 468,
        ChangeProjectStatus = 469,
        ChangeTaskOwner = 470,
        CompleteMarkTask = 471,
        CONTACT_ORGANIZATION_LINK_CREATED = 472,
        ContactCreated = 473,
        ContactsCallCommunicationComponentTapped = 474,
        ContactsEmailCommunicationComponentTapped = 475,
        ContactsMapAddressCommunicationComponentTapped = 476,
        ContactsTextMessageCommunicationComponentTapped = 477,
        ConvertOpportunity = 478,
        CustomObjectsCallCommunicationComponentTapped = 479,
        CustomObjectsEmailCommunicationComponentTapped = 480,
        CustomObjectsTextMessageCommunicationComponentTapped = 481,
        Delete_FileAttachment = 482,
        DeleteCloudFileAttachment = 483,
        DeleteFileAttachment = 484,
        DeleteGoogleDriveAttachment = 485,
        DismissedNotificationsMessage = 486,
        DoNotificationAction = 487,
        EnableNotifications_OsPromptDecline = 488,
        EventsCallCommunicationComponentTapped = 489,
        EventsEmailCommunicationComponentTapped = 490,
        EventsMapAddressCommunicationComponentTapped = 491,
        EventsTextMessageCommunicationComponentTapped = 492,
        FeedbackCanceled = 493,
        FeedbackEmailSent = 494,
        FeedbackPromptShownFirst = 495,
        FeedbackRateUs = 496,
        GrantCalendarAccess = 497,
        Import_Contact = 498,
        Import_Lead = 499,
        LeadConverted = 500,
        LeadsCallCommunicationComponentTapped = 501,
        LeadsEmailCommunicationComponentTapped = 502,
        LeadsMapAddressCommunicationComponentTapped = 503,
        LeadsTextMessageCommunicationComponentTapped = 504,
        LogCallAsTask = 505,
        OpportunitiesCallCommunicationComponentTapped = 506,
        OpportunitiesEmailCommunicationComponentTapped = 507,
        OpportunitiesMapAddressCommunicationComponentTapped = 508,
        OpportunitiesTextMessageCommunicationComponentTapped = 509,
        OpportunityAssignedContact = 510,
        OrganizationsCallCommunicationComponentTapped = 511,
        OrganizationsEmailCommunicationComponentTapped = 512,
        OrganizationsMapAddressCommunicationComponentTapped = 513,
        OrganizationsTextMessageCommunicationComponentTapped = 514,
        OrgnizationCreated = 515,
        OtherCallCommunicationComponentTapped = 516,
        OtherEmailCommunicationComponentTapped = 517,
        OtherMapAddressCommunicationComponentTapped = 518,
        OtherTextMessageCommunicationComponentTapped = 519,
        ProjectsCallCommunicationComponentTapped = 520,
        ProjectsEmailCommunicationComponentTapped = 521,
        ProjectsMapAddressCommunicationComponentTapped = 522,
        ProjectsTextMessageCommunicationComponentTapped = 523,
        PushNotifications = 524,
        PushNotificationsDeclined = 525,
        PushNotificationsReceived = 526,
        ReferFriend_Hidden = 527,
        ResetSendEmail = 528,
        ResetSendEmailConfirm = 529,
        ResetSubmitSuccess = 530,
        SavedActivity = 531,
        ShareAddContact = 532,
        ShareAddLead = 533,
        SignIn = 534,
        TapGoogleAppsLogin = 535,
        TapO365Login = 536,
        TapSignIn = 537,
        TaskAssigned = 538,
        TasksCallCommunicationComponentTapped = 539,
        TasksEmailCommunicationComponentTapped = 540,
        TasksMapAddressCommunicationComponentTapped = 541,
        TasksTextMessageCommunicationComponentTapped = 542,
        Unknown = 543,
        ViewCallLoggingDialog = 544,
        WidgetInstalled = 545,
    }
}
