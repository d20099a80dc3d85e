/*
 * Converts users into lightweight records and placeholder headers, and filters user lists to
 * active users, optionally mixing in queue users for one object type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo {
    public static class UserExtensions {
        /// <summary>
        /// A null user throws ArgumentNullException from FullName.
        /// </summary>
        public static DetailHeaderInfo ToPlaceholderDetailHeaderInfo(this User user) {

            return new DetailHeaderInfo() {
                FIELDS = new List<EntityField>() {
                    new EntityField() { FIELD_ID = "RECORD_NAME", STRING_VALUE = user.FullName() }
                }
            };
        }

        public static UserLite ToUserLite(this User user) {
            // A null user gives null, unlike the header method above.
            if (user == null) {
                return null;
            }

            return new UserLite() {
                ACTIVE = user.ACTIVE,
                CONTACT_ID = user.CONTACT_ID,
                EMAIL_ADDRESS = user.EMAIL_ADDRESS,
                NAME = user.FullName(),
                USER_ID = user.USER_ID
            };
        }

        static readonly string[] ServiceAppEntities = {
            "Ticket"
        };

        public static IEnumerable<UserLite> ToActiveUsers(this IEnumerable<UserLite> users, long? selectedUserId = null, string includeQueueUsersForObjectName = null, bool checkProductAccess = false) {
            if (users == null) {
                return Enumerable.Empty<UserLite>();
            }

            // Keeps active users plus the selected user even if inactive, ordered by name.
            var sortedUsers = users
                .Where(x => x.ACTIVE || (selectedUserId != null && x.USER_ID == selectedUserId.Value))
                .OrderBy(x => x.NAME);

            if (string.IsNullOrWhiteSpace(includeQueueUsersForObjectName)) {
                // Without an object name, queue users are dropped; this query stays deferred and
                // rereads the source when enumerated.
                return sortedUsers.Where(x => !x.IS_QUEUE_USER);
            }

            var results = new List<UserLite>();

            // Matching queue users come first, then ordinary users, each group in name order.
            results.AddRange(
                sortedUsers.Where(x => x.IS_QUEUE_USER && string.Equals(x.QUEUE_OBJECT_NAME, includeQueueUsersForObjectName, StringComparison.OrdinalIgnoreCase))
            );

            // For service entities such as Ticket, compared ignoring case, only non-queue users
            // with a service subscription are added.
            if (ServiceAppEntities.Contains(includeQueueUsersForObjectName, StringComparison.OrdinalIgnoreCase)) {
                results.AddRange(
                    sortedUsers.Where(x => !x.IS_QUEUE_USER && x.HasProductType(AlrivanProductType.SERVICE_SUBSCRIPTION))
                );
            }
            else {
                results.AddRange(
                    sortedUsers.Where(x => !x.IS_QUEUE_USER)
                );
            }

            return results;
        }
    }
}
