/*
 * Exposes localized display labels for lookup tables. On its first read, each property builds a
 * dictionary from a Lookups table, passing each value through the resource provider, and stores it
 * in a field. Later reads return that same instance. EventVisibility reuses the task visibility
 * labels, and VisibleTo returns its Lookups table without localizing it. A separate method picks a
 * business card scan message according to the remaining count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo
{
	[Serializable]
	public class CustomResources : ICustomResources
	{
		/// <summary>
		/// Stored at construction but used only on first property access, so the labels reflect
		/// what the provider returns at that moment.
		/// </summary>
		private IResourceProvider provider;
		private Dictionary<short, string> taskPriority;
		private Dictionary<string, string> taskStatus;
		private Dictionary<string, string> leadStatus;
		private Dictionary<string, string> leadStatusSimplified;
		private Dictionary<string, string> leadSource;
		private Dictionary<TaskRecurrence, string> taskRecurrence;
		private Dictionary<string, string> taskDateGroup;
		private Dictionary<bool, string> taskVisibility;
		private Dictionary<string, string> projectStatus;
		private Dictionary<string, string> opportunityState;
		private Dictionary<string, string> bidType;
		private Dictionary<string, string> linkType;
		private Dictionary<RelationshipDirection, string> relationshipDirection;
		private Dictionary<int, string> addContactOptions;
		private Dictionary<FileCloudProvider, string> fileCloudProviders;

		public CustomResources(IResourceProvider provider)
		{
			this.provider = provider;
		}

		public Dictionary<short, string> TaskPriority
		{
			get
			{
				// The ?? assignment builds the dictionary once and caches it, so later reads skip
				// localization; keys are copied from the lookup, and each value's ToString() is
				// the resource key passed to the provider.
				return this.taskPriority ?? (this.taskPriority =
							  Lookups.TaskPriority_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> TaskStatus
		{
			get
			{
				return this.taskStatus ?? (this.taskStatus =
							  Lookups.TaskStatus_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> LeadStatus
		{
			get
			{
				return this.leadStatus ?? (this.leadStatus =
							  Lookups.LeadStatus_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> LeadStatusSimplified
		{
			get
			{
				return this.leadStatusSimplified ?? (this.leadStatusSimplified =
							  Lookups.LeadStatusSimplified_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> LeadSource
		{
			get
			{
				return this.leadSource ?? (this.leadSource =
							  Lookups.LeadSource_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<TaskRecurrence, string> TaskRecurrence
		{
			get
			{
				return this.taskRecurrence ?? (this.taskRecurrence =
							  Lookups.TaskRecurrence_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> TaskDateGroup
		{
			get
			{
				return this.taskDateGroup ?? (this.taskDateGroup =
							  Lookups.TaskDateGroup_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<bool, string> TaskVisibility
		{
			get
			{
				return this.taskVisibility ?? (this.taskVisibility =
							  Lookups.TaskVisibility_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}
		
		/// <summary>
		/// Returns the very instance cached by TaskVisibility, so any change made to one dictionary
		/// shows in the other.
		/// </summary>
		public Dictionary<bool, string> EventVisibility
		{
			get { return TaskVisibility; }
		}

		public Dictionary<string, string> ProjectStatus
		{
			get
			{
				return this.projectStatus ?? (this.projectStatus =
							  Lookups.ProjectStatus_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<string, string> OpportunityState
		{
			get
			{
				// Unlike the other tables, keys here compare ignoring case, so "abc" and "ABC"
				// find the same label; ToDictionary throws if the lookup holds two keys that
				// differ only by case.
				return this.opportunityState ?? (this.opportunityState = 
							  Lookups.OpportunityState_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString()), StringComparer.OrdinalIgnoreCase));
			}
		}

		public Dictionary<string, string> BidType
		{
			get
			{
				return this.bidType ?? (this.bidType =
							  Lookups.BidType_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		/// <summary>
		/// Returned as is, neither localized nor cached here, so callers receive the Lookups
		/// dictionary itself.
		/// </summary>
		public Dictionary<string, AutomatableResourceName> VisibleTo
		{
			get { return Lookups.VisibleTo_Localizable; }
		}

		public Dictionary<string, string> LinkType
		{
			get
			{
				return this.linkType ?? (this.linkType =
							  Lookups.LinkType_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<RelationshipDirection, string> RelationshipDirection
		{
			get
			{
				return this.relationshipDirection ?? (this.relationshipDirection =
							  Lookups.RelationshipDirection_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<int, string> AddContactOptions
		{
			get
			{
				return this.addContactOptions ?? (this.addContactOptions =
							  Lookups.AddContact_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		public Dictionary<FileCloudProvider, string> FileCloudProviders
		{
			get
			{
				return this.fileCloudProviders ?? (this.fileCloudProviders = Lookups.CloudProvider_Localizable.ToDictionary(x => x.Key, x => provider.GetLocalizedString(x.Value.ToString())));
			}
		}

		/// <summary>
		/// Chooses the format by count: 0 gives the limit-reached text, 1 the single-scan text, and
		/// any other value, negatives included, the count text; null yields null.
		/// </summary>
		public string GetBusinessCardScansAvailableMessage(int? scansAvailable)
		{
			string msg = null;
			
			if(scansAvailable.HasValue)
			{
				switch(scansAvailable.Value)
				{
					case 0:
						msg = ResourceName.BusinessCardScan_LimitReached.ToLocalized();
						break;
					case 1:
						msg = ResourceName.BusinessCardScan_OneScanAvailable.ToLocalized();
						break;
					default:
						msg = ResourceName.BusinessCardScan_NumScansAvailable.ToLocalized();
						break;
				}
			}
			
			// The count fills placeholder {0}, so for 5 scans left the count text is formatted
			// with 5.
			return msg != null ? string.Format(msg, scansAvailable.HasValue ? scansAvailable.Value : 0) : null;
		}
	}
}
