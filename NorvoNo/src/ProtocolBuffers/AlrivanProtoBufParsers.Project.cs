/*
 * Reads a Project and then prepares its nested data. Each tag is given the project's PROJECT_ID,
 * and RELATED, each custom field metadata entry and both layouts go to their own overloads, each
 * skipped when null. The project's instance hook runs last.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        public static object ReadSingleProject(global::ProtoBuf.ProtoReader protoReader)
        {
            var item = new Project();
            AlrivanProtoBufSerializer.Read(item, ProjectFields.Value, protoReader);
            InitializeApiResponse(item);
            return item;
        }

        static void InitializeApiResponse(Project x)
        {
        	if (x.TAGS != null)
        	{
        		foreach (var i in x.TAGS)
        		{
        			// Overwrites any id the tag was read with, so every tag matches its parent
        			// project.
        			i.PROJECT_ID = x.PROJECT_ID;
        		}
        	}

        	if (x.RELATED != null)
        	{
        		InitializeApiResponse(x.RELATED);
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
        	// Runs after all children are stamped and initialized, so it sees them finished.
        	x.InitializeApiResponse();
        }
    }
}
