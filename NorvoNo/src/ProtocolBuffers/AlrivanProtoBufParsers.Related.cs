/*
 * Reads a Related container and initializes every element of its twelve collections through the
 * InitializeApiResponse overload for each element type. Contacts, organisations, opportunities,
 * projects, notes, events, emails, tasks, comments, file attachments, leads and entities are
 * walked in that order. Because the Organisation and Project overloads call back into this one for
 * their own RELATED, nested data recurses through these methods until a level has no RELATED.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleRelated(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Related();
            AlrivanProtoBufSerializer.Read(item, RelatedFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(Related x)
        {
        	// A null collection is skipped as a whole; a present but empty one runs no calls.
        	if (x.CONTACTS != null)
        	{
        		foreach (var i in x.CONTACTS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	// Each organisation gets its date, tag and email domain ids stamped and its own nested
        	// RELATED walked before the next element.
        	if (x.ORGANISATIONS != null)
        	{
        		foreach (var i in x.ORGANISATIONS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.OPPORTUNITIES != null)
        	{
        		foreach (var i in x.OPPORTUNITIES)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	// Each project gets its tags stamped with PROJECT_ID and its own RELATED walked.
        	if (x.PROJECTS != null)
        	{
        		foreach (var i in x.PROJECTS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.NOTES != null)
        	{
        		foreach (var i in x.NOTES)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.EVENTS != null)
        	{
        		foreach (var i in x.EVENTS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.EMAILS != null)
        	{
        		foreach (var i in x.EMAILS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.TASKS != null)
        	{
        		foreach (var i in x.TASKS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.COMMENTS != null)
        	{
        		foreach (var i in x.COMMENTS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.FILE_ATTACHMENTS != null)
        	{
        		foreach (var i in x.FILE_ATTACHMENTS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	if (x.LEADS != null)
        	{
        		foreach (var i in x.LEADS)
        		{
        			InitializeApiResponse(i);
        		}
        	}

        	// ENTITIES is the last collection walked; each element goes to the overload matching
        	// its element type.
        	if (x.ENTITIES != null)
        	{
        		foreach (var i in x.ENTITIES)
        		{
        			InitializeApiResponse(i);
        		}
        	}
        }
    }
}
