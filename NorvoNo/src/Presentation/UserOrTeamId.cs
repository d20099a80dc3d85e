/*
 * Identifies a user or a team by id, with a display name. Equality and hashing use only the two
 * ids, so the name never affects comparisons.
 */
namespace NorvoNo.Presentation
{
    public struct UserOrTeamId
    {
        public static UserOrTeamId Empty = new UserOrTeamId(null, null, null);
        public UserOrTeamId(long? userId, long? teamId, string name)
        {
            TeamId = teamId;
            UserId = userId;
            Name = name;
        }
        
        public long? TeamId { get; set; }
        public long? UserId { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            // When this type is used as a display value, text filtering and the selected-item text
            // see this name.
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is UserOrTeamId other)
            {
                // Two values whose ids match are equal even when their names differ.
                return TeamId == other.TeamId && UserId == other.UserId;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return TeamId.GetHashCode() ^ UserId.GetHashCode();
        }
    }
}
