/*
 * Initializes an opportunity conversion result by passing its OPPORTUNITY and PROJECT, each only
 * when non-null, to their own InitializeApiResponse overloads.
 */
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
    public static partial class AlrivanProtoBufParsers
    {
        static void InitializeApiResponse(OpportunityConversionResult x)
        {
        	if (x.OPPORTUNITY != null)
        	{
        		InitializeApiResponse(x.OPPORTUNITY);
        	}
        	if (x.PROJECT != null)
        	{
        		InitializeApiResponse(x.PROJECT);
        	}
        }
    }
}
