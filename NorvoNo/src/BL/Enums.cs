/*
 * Shared enums, string-constant status classes and small property interfaces for the business
 * layer. An enum variable holds only a number, and a member without an initializer takes the
 * previous value plus one, so inserting a member shifts every later value. Several enums declare
 * aliases that reuse an earlier value; where names share a value, ToString may return any of them.
 * Auth outcomes are plain string constants instead of enums, so they compare as ordinary text.
 */
namespace NorvoNo.BL
{
    /// <summary>
    /// Unknown at 0 is what a default-initialised value reads.
    /// </summary>
    public enum AndOr
    {
        Unknown = 0,
        And = 1,
        Or = 2
    }

    /// <summary>
    /// String constants rather than an enum, so a status is an ordinary string and any text outside
    /// this list is still a valid value.
    /// </summary>
    public static class AuthStatus
    {
        public const string APP_UPGRADE_NEEDED = "app_upgrade_needed";
        public const string SUCCESS = "success";
        public const string REQUIRED_FIELDS_MISSING = "required_fields_missing";
        public const string INVALID_EMAIL = "invalid_email";
        public const string INVALID_CREDENTIALS = "invalid_credentials";
        public const string GOOGLE_APPS_ACCOUNT_EXISTS = "google_apps_account_exists";
        public const string GOOGLE_APPS_AND_STANDARD_ACCOUNT_EXISTS = "google_apps_and_standard_account_exists";
        public const string RESET_LINK_EXPIRED = "reset_link_expired";
        public const string ERROR = "error";
    }

    public static class AuthUserInfoStatus
    {
        public const string REQUIRE_OFFICE365_LOGIN = "require_office365_login";
    }

    /// <summary>
    /// Unknown is 0 and the rest run 1 to 9 in declaration order, so ApiUpdateRecordImage is 9.
    /// </summary>
    public enum BackgroundSessionTaskKind
    {
        Unknown = 0,
        ApiGetRecordList,
        ApiGetRecord,
        ApiCheckRecords,
        ApiCreateRecord,
        ApiUpdateRecord,
        ApiDeleteRecord,
        ApiBulkPost,
        ApiDeleteRecordImage,
        ApiUpdateRecordImage
    }

    /// <summary>
    /// After NotAvailable each member is one more than the one before: AddActivitySet is 1 and
    /// MarkAsSpam 32, so EDIT is 33.
    /// </summary>
    public enum BulkAction
    {
        NotAvailable = 0,
        AddActivitySet,
        AddNote,
        AddLink,
        AddressCopy,
        AddTags,
        AddToCallList,
        AddToCampaign,
        AddToDashboard,
        AddToMarketingList,
        Archive,
        BulkEdit,
        ChangeDueDate,
        ChangeServiceFolder,
        ChangePermissions,
        ChangeRecordOwner,
        ChangeResponsibleUser,
        Complete,
        Delete,
        Export,
        ExportToMailchimp,
        MarkTaskStatus,
        PhoneNumberCopy,
        RemoveTags,
        SendEmail,
        ShareCard,
        SmartMerge,
        AcceptQueue,
        ApplyMacro,
        RunAppConnectRecipe,
        UnmarkAsSpam,
        Approve,
        MarkAsSpam,
        // Action types as the server names them in BULK_OPTIONS.
        EDIT,
        APPLY_MACRO,
        RECORD_OWNER,
        /// <summary>
        /// DELETE is 36 and Delete is 18: separate values, not aliases.
        /// </summary>
        DELETE,
        ADD_TAGS,
        ADD_LINKS,
        ADD_NOTES,
        OWNER,
        ACCEPT_QUEUE_LEADS
    }

    /// <summary>
    /// Hyperlink is 0, so an unset button type reads as a hyperlink.
    /// </summary>
    public enum CustomButtonType
    {
        Hyperlink = 0,
        Lambda,
        Webhook,
        AppConnectRecipe
    }

    public enum EmailScheduleType
    {
        Now = 0,
        In3Hours = 1,
        Custom = 2,
        // The names the send-email options use for the same three choices.
        None = Now,
        Delay = In3Hours,
        Specific = Custom,
        /// <summary>
        /// ScheduleDate and Specific both equal Custom (2), so ToString of that value may give any
        /// of the three names.
        /// </summary>
        ScheduleDate = Custom
    }

    /// <summary>
    /// ERROR has the same text as AuthStatus.ERROR, so a plain string compare cannot tell the two
    /// apart.
    /// </summary>
    public static class ExternalAuthStatus
    {
        public const string GOOGLE_APPS_RETREIVE_USERINFO_FAILED = "google_apps_retreive_userinfo_failed";
        public const string GOOGLE_APPS_INVALID_EMAIL = "google_apps_invalid_email";
        public const string GOOGLE_APPS_ACCOUNT_NOT_FOUND = "google_apps_account_not_found";
        public const string LOGIN_NOT_FOUND = "login_not_found";
        public const string LOGIN_DISABLED = "login_disabled";
        public const string ACCOUNT_DELETED = "account_deleted";
        public const string AUTHORIZATION_FAILED = "authorization_failed";
        public const string ERROR = "error";
    }

    /// <summary>
    /// Values follow declaration order from UNKNOWN at 0; near-duplicate spellings are distinct
    /// values, not aliases: MULTILINETEXT is 3 but MULTILINE_TEXT 24, NUMERIC 4 but NUMBER 25.
    /// </summary>
    public enum FieldType
    {
        UNKNOWN = 0,
        BIT,
        TEXT,
        MULTILINETEXT,
        NUMERIC,
        DROPDOWN,
        DATE,
        URL,
        EMAIL,
        PHONE,
        AUTONUMBER,
        LOOKUP,
        LOOKUPRELATIONSHIP,
        DATETIME,
        MULTISELECT,
        PERCENT,
        IMAGE,
        CURRENCYCODE,
        AVATAR,
        CHECKBOX,
        COLOR_HEX,
        CURRENCY,
        LINK_EMAIL,
        LOOKUP_SMALL,
        MULTILINE_TEXT,
        NUMBER,
        PERCENTAGE,
        STANDARD_ENTITY_LOOKUP,
        STANDARD_LOOKUP,
        TEXTAREA,
        UNHANDLED,
        YEAR,
        YES_NO
    }

    public enum FilterFieldOperator
    {
        Unknown = 0,
        Equals,
        NotEquals,
        GreaterThan,
        SmallerThan,
        GreaterOrEqualTo,
        SmallerOrEqualTo,
        Contains,
        NotContaining,
        StartsWith,
        EndsWith,
        /// <summary>
        /// Exist (11) and Exists (12) are separate values, not aliases.
        /// </summary>
        Exist,
        Exists,
        Empty,
        HasValue,
        BeforeOrOn,
        AfterOrOn,
        IsChecked,
        IsNotChecked,
        // Other spellings of the operators above; the parse ignores case, so they share values.
        NotEqual = NotEquals,
        LessThan = SmallerThan,
        GreaterThanOrEquals = GreaterOrEqualTo,
        LessThanOrEquals = SmallerOrEqualTo,
        DoesNotContain = NotContaining,
        Startswith = StartsWith,
        Endswith = EndsWith,
        Isempty = Empty,
        Notempty = HasValue,
        IsTrue = IsChecked,
        IsFalse = IsNotChecked,
        /// <summary>
        /// Follows the alias IsFalse, which equals IsNotChecked (18), so Hasselections is 19 and
        /// the next three are 20 to 22; putting a different alias directly above it would change
        /// all four and could make them collide with existing values.
        /// </summary>
        Hasselections,
        IncludesAnyOf,
        NotGreaterThan,
        NotLessThan
    }

    /// <summary>
    /// Unknown is 0 and the members run up to MultiCheckBox at 17; Number (13) is its own value,
    /// separate from NUMERIC (5).
    /// </summary>
    public enum FilterFieldType
    {
        Unknown = 0,
        TEXT,
        DROPDOWN,
        DATE,
        BIT,
        NUMERIC,
        URL,
        MULTILINETEXT,
        AUTONUMBER,
        DATETIME,
        LOOKUPRELATIONSHIP,
        PERCENT,
        MULTISELECT,
        Number,
        Double,
        CheckBox,
        Time,
        MultiCheckBox,
        // The parse ignores case, so these share the values of the same names above.
        Text = TEXT,
        Dropdown = DROPDOWN,
        DateTime = DATETIME
    }

    public interface ICategory
    {
        long CATEGORY_ID { get; set; }
        string CATEGORY_NAME { get; set; }
        bool ACTIVE { get; set; }
        string BACKGROUND_COLOR { get; set; }
    }

    /// <summary>
    /// Redeclares the three name properties with setters; a class with one public get/set property
    /// per name satisfies both this and IName.
    /// </summary>
    public interface IEditableName: IName
    {
        string FIRST_NAME { get; set; }
        string LAST_NAME { get; set; }
        string SALUTATION { get; set; }
    }

    public interface IEmailDomain
    {
        long EMAIL_DOMAIN_ID { get; set; }
        string EMAIL_DOMAIN { get; set; }
    }

    public interface IEntitySectionParent
    {
        System.Collections.Generic.List<EntitySection> SECTIONS { get; set; }
    }

    public interface IFTSIndexWithComments
    {
        string COMMENTS { get; set; }
    }

    public interface ILayoutRulesParent
    {
        System.Collections.Generic.List<ScreenLayoutRule> LAYOUT_RULES { get; set; }
    }

    public interface IListTypeIdentifier
    {
        string ListTypeIdentifier { get; }
    }

    /// <summary>
    /// Getters only, so code holding an IName can read a name but not change it.
    /// </summary>
    public interface IName
    {
        string FIRST_NAME { get; }
        string LAST_NAME { get; }
        string SALUTATION { get; }
    }

    /// <summary>
    /// OCCASION_DATE is nullable, so a remembered date can exist with no date set.
    /// </summary>
    public interface IRememberDate
    {
        long DATE_ID { get; set; }
        string OCCASION_NAME { get; set; }
        System.Nullable<System.DateTime> OCCASION_DATE { get; set; }
        bool REPEAT_YEARLY { get; set; }
        bool CREATE_TASK_YEARLY { get; set; }
    }

    public interface IScreenLayoutMetadataParent
    {
        ScreenLayoutMetadata DETAIL_LAYOUT { get; set; }
        ScreenLayoutMetadata EDIT_LAYOUT { get; set; }
    }

    /// <summary>
    /// T is constrained to ITag, so any tag type can be used while the list stays typed.
    /// </summary>
    public interface ITagsParent<T> where T : ITag
    {
        System.Collections.Generic.List<T> TAGS { get; set; }
    }

    public interface IUsedWithLoadMoreStrategy
    {
        bool IsLoadMore { get; set; }
    }

    /// <summary>
    /// Read-only, so code holding an IWorth can report a bid but not change it; the amount and
    /// duration may be null.
    /// </summary>
    public interface IWorth
    {
        string BID_TYPE { get; }
        string BID_CURRENCY { get; }
        System.Nullable<decimal> BID_AMOUNT_DECIMAL { get; }
        System.Nullable<int> BID_DURATION { get; }
    }

    /// <summary>
    /// NotAvailable at 0 is the default; the statuses run 1 to 5 from NoRecords to
    /// OverLimitReached.
    /// </summary>
    public enum ImportStatus
    {
        NotAvailable = 0,
        NoRecords,
        Success,
        RecordLimitReached,
        Error,
        OverLimitReached,
        // Other names the import screen and its view model use for the statuses above.
        None = NotAvailable,
        NothingToImport = NoRecords,
        LimitReached = RecordLimitReached,
        ImportFailure = Error,
        MaxLimitReached = OverLimitReached
    }

    /// <summary>
    /// NotAvailable is 0; spellings such as AddNew_Opportunity and AddNewOpportunity are separate
    /// values, not aliases.
    /// </summary>
    public enum AlrivanAction
    {
        NotAvailable = 0,
        AddLink,
        AddTags,
        ChangeRecordOwner,
        ChangePermissions,
        EditFields,
        CopyPhonesAndAddresses,
        AddTask,
        AddOpportunity,
        AddProject,
        AddContact,
        MarkTaskStatus,
        GenerateMergeDocument,
        SendEmailDocumentMerge,
        Clone,
        ChangeToLead,
        ChangeToContact,
        ConvertLead,
        MoveTicketToSpam,
        AddTicket,
        AddNew_Contact,
        AddNew_Opportunity,
        AddNew_Project,
        AddNew_Ticket,
        AddNewCase,
        AddNewOpportunity,
        ChangeTo_Contact,
        ChangeTo_Lead,
        ManageDocumentEmail,
        MarkTask
    }

    /// <summary>
    /// ShowField is set to 1, the same value it would get after Unknown; the server names then run
    /// from SHOW at 7 to UNSET_REQUIRED at 12.
    /// </summary>
    public enum LayoutRuleActionType
    {
        Unknown = 0,
        ShowField = 1,
        ShowSection,
        HideField,
        HideSection,
        MarkAsRequired,
        MarkAsNotRequired,
        // Action types as the server names them in layout rules.
        SHOW,
        HIDE,
        COLLAPSE_SECTION,
        UNCOLLAPSE_SECTION,
        SET_REQUIRED,
        UNSET_REQUIRED
    }

    /// <summary>
    /// Open, not Unknown, is 0, so a default-initialised status reads Open; Unknown is -1.
    /// </summary>
    public enum LeadStatusType
    {
        Open = 0,
        Closed = 1,
        Unknown = -1,
        Converted = 2
    }

    /// <summary>
    /// Details through Activity take 1 to 4 in the order written.
    /// </summary>
    public enum ObjectScreenType
    {
        Unknown = 0,
        Details, Edit, Related, Activity
    }

    /// <summary>
    /// Forward is 0, so an unset direction reads Forward.
    /// </summary>
    [System.Serializable]
    public enum RelationshipDirection
    {
        Forward = 0,
        Reverse = 1
    }

    /// <summary>
    /// Each value is explicit, so reordering the lines does not change them; LOGIN at 0 is the
    /// default.
    /// </summary>
    public enum SecurityLogActionType
    {
        LOGIN = 0,
        PASSWORD_CHANGE_REQUEST = 1,
        PASSWORD_CHANGE = 2,
        USER_SIGNIN = 3
    }

    public enum TaskRecurrence
    {
        None = 0,
        Daily = 1,
        Weekday = 2,
        Weekly = 3,
        Biweekly = 4,
        Monthly = 5,
        Bimonthly = 6,
        Quarterly = 7,
        Sixmonthly = 8,
        Yearly = 9,
        /// <summary>
        /// Another name for None (0), so both names stand for the same value.
        /// </summary>
        NONREPEATING = None
    }
}
