/*
 * Lookup tables that map keys to display strings, keyed by string, short, bool or enum types
 * depending on the table.
 */
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo
{
    public interface ICustomResources
    {
        /// <summary>
        /// Keyed by short rather than by the TaskPriority enum.
        /// </summary>
        Dictionary<short, string> TaskPriority { get; }

        Dictionary<string, string> TaskStatus { get; }

        Dictionary<string, string> LeadStatus { get; }

        Dictionary<string, string> LeadStatusSimplified { get; }

        Dictionary<string, string> LeadSource { get; }

        Dictionary<TaskRecurrence, string> TaskRecurrence { get; }

        Dictionary<string, string> TaskDateGroup { get; }

        /// <summary>
        /// Bool-keyed tables hold at most two entries, one for true and one for false.
        /// </summary>
        Dictionary<bool, string> TaskVisibility { get; }

        Dictionary<bool, string> EventVisibility { get; }

        Dictionary<string, string> ProjectStatus { get; }

        Dictionary<string, string> OpportunityState { get; }

        Dictionary<string, string> BidType { get; }

        /// <summary>
        /// Unlike the other tables, its values are AutomatableResourceName rather than plain
        /// strings.
        /// </summary>
        Dictionary<string, AutomatableResourceName> VisibleTo { get; }

        Dictionary<string, string> LinkType { get; }

        Dictionary<RelationshipDirection, string> RelationshipDirection { get; }

        Dictionary<int, string> AddContactOptions { get; }

        Dictionary<FileCloudProvider, string> FileCloudProviders { get; }

        /// <summary>
        /// Takes a nullable scan count and returns a message string.
        /// </summary>
        string GetBusinessCardScansAvailableMessage(int? scansAvailable);
    }
}
