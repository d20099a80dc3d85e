/*
 * Reads an Organisation and then prepares its nested data after deserialization. Date, tag and
 * email domain children get the parent's ORGANISATION_ID. RELATED, each custom field metadata
 * entry and both layouts go to their own InitializeApiResponse overloads. The organisation's own
 * instance hook runs last.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleOrganisation(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Organisation();
            AlrivanProtoBufSerializer.Read(item, OrganisationFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(Organisation x)
        {
        	// Any ORGANISATION_ID a child was read with is overwritten by the parent's value, so
        	// every date, tag and email domain matches its parent.
        	if (x.DATES != null)
        	{
        		foreach (var i in x.DATES)
        		{
        			i.ORGANISATION_ID = x.ORGANISATION_ID;
        		}
        	}

        	if (x.TAGS != null)
        	{
        		foreach (var i in x.TAGS)
        		{
        			i.ORGANISATION_ID = x.ORGANISATION_ID;
        		}
        	}

        	if (x.RELATED != null)
        	{
        		// The Related overload calls back into this one for each nested organisation, so
        		// recursion depth follows how deeply the data nests.
        		InitializeApiResponse(x.RELATED);
        	}

        	if (x.EMAILDOMAINS != null)
        	{
        		foreach (var i in x.EMAILDOMAINS)
        		{
        			i.ORGANISATION_ID = x.ORGANISATION_ID;
        		}
        	}

        	if (x.CUSTOMFIELDS_METADATA != null)
        	{
        		foreach (var i in x.CUSTOMFIELDS_METADATA)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.EDIT_LAYOUT != null)
        	{
        		InitializeApiResponse(x.EDIT_LAYOUT);
        	}

        	if (x.DETAIL_LAYOUT != null)
        	{
        		InitializeApiResponse(x.DETAIL_LAYOUT);
        	}
        	// Runs after every child collection has been stamped and initialized, so the hook sees
        	// finished children.
        	x.InitializeApiResponse();
        }
    }
}
