/*
 * Holds a business card image's name, content type, size and S3 location, together with the note,
 * tags, visibility and responsible user to apply to it.
 */
using System.Collections.Generic;

namespace NorvoNo.BL
{
    // Occurs to not be a part of any protocol
	public class BusinessCard
	{
        public string ImageName { get; set; }
        public string ContentType { get; set; }
        public string Note { get; set; }        
        public List<string> Tags { get; set; }
        public string VisibleTo { get; set; }
        public long? VisibleToTeamId { get; set; }
        public List<int> VisibleToUserIds { get; set; }
        public int? ResponsibleUserId { get; set; }
        public long FileSize { get; set; }
        public S3Url S3Url { get; set; }
        public string ObjectName { get; set; }
	}    
}
