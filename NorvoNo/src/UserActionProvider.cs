/*
 * Bundles the four communication-tap analytics actions (call, email, map address, text) for one
 * record kind, so code that holds a provider can report a tap without knowing the record kind.
 * Each static property builds a new instance on every read, and the private setters mean its
 * values are fixed once it is built.
 */
namespace NorvoNo
{
    public class UserActionProvider
    {
        /// <summary>
        /// Set only through the object initializers below, so a provider never changes after it is
        /// created.
        /// </summary>
        public UserAction Call { get; private set; }
        public UserAction Email { get; private set; }
        public UserAction MapAddress { get; private set; }
        public UserAction Txt { get; private set; }

        /// <summary>
        /// This expression-bodied property allocates a new provider on every access, so two reads
        /// never return the same reference, and the class does not override Equals.
        /// </summary>
        public static UserActionProvider Contact => new UserActionProvider
        {
            Call = UserAction.ContactsCallCommunicationComponentTapped,
            Email = UserAction.ContactsEmailCommunicationComponentTapped,
            MapAddress = UserAction.ContactsMapAddressCommunicationComponentTapped,
            Txt = UserAction.ContactsTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Lead => new UserActionProvider
        {
            Call = UserAction.LeadsCallCommunicationComponentTapped,
            Email = UserAction.LeadsEmailCommunicationComponentTapped,
            MapAddress = UserAction.LeadsMapAddressCommunicationComponentTapped,
            Txt = UserAction.LeadsTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Organization => new UserActionProvider
        {
            Call = UserAction.OrganizationsCallCommunicationComponentTapped,
            Email = UserAction.OrganizationsEmailCommunicationComponentTapped,
            MapAddress = UserAction.OrganizationsMapAddressCommunicationComponentTapped,
            Txt = UserAction.OrganizationsTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Opportunity => new UserActionProvider
        {
            Call = UserAction.OpportunitiesCallCommunicationComponentTapped,
            Email = UserAction.OpportunitiesEmailCommunicationComponentTapped,
            MapAddress = UserAction.OpportunitiesMapAddressCommunicationComponentTapped,
            Txt = UserAction.OpportunitiesTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Task => new UserActionProvider
        {
            Call = UserAction.TasksCallCommunicationComponentTapped,
            Email = UserAction.TasksEmailCommunicationComponentTapped,
            MapAddress = UserAction.TasksMapAddressCommunicationComponentTapped,
            Txt = UserAction.TasksTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Project => new UserActionProvider
        {
            Call = UserAction.ProjectsCallCommunicationComponentTapped,
            Email = UserAction.ProjectsEmailCommunicationComponentTapped,
            MapAddress = UserAction.ProjectsMapAddressCommunicationComponentTapped,
            Txt = UserAction.ProjectsTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Event => new UserActionProvider
        {
            Call = UserAction.EventsCallCommunicationComponentTapped,
            Email = UserAction.EventsEmailCommunicationComponentTapped,
            MapAddress = UserAction.EventsMapAddressCommunicationComponentTapped,
            Txt = UserAction.EventsTextMessageCommunicationComponentTapped
        };
        
        public static UserActionProvider Other => new UserActionProvider
        {
            Call = UserAction.OtherCallCommunicationComponentTapped,
            Email = UserAction.OtherEmailCommunicationComponentTapped,
            MapAddress = UserAction.OtherMapAddressCommunicationComponentTapped,
            Txt = UserAction.OtherTextMessageCommunicationComponentTapped
        };
        
        /// <summary>
        /// Custom objects have no map-address action, so MapAddress holds Unknown, and
        /// UserAnalyticsHandler.PostAction returns on that value without tracking anything.
        /// </summary>
        public static UserActionProvider CustomObject => new UserActionProvider
        {
            Call = UserAction.CustomObjectsCallCommunicationComponentTapped,
            Email = UserAction.CustomObjectsEmailCommunicationComponentTapped,
            MapAddress = UserAction.Unknown,
            Txt = UserAction.CustomObjectsTextMessageCommunicationComponentTapped
        };
        
        /// <summary>
        /// Fallback whose four actions are all Unknown, so UserAnalyticsHandler.PostAction drops
        /// any tap reported through it.
        /// </summary>
        public static UserActionProvider Undefined => new UserActionProvider
        {
            Call = UserAction.Unknown,
            Email = UserAction.Unknown,
            MapAddress = UserAction.Unknown,
            Txt = UserAction.Unknown
        };
    }
}
