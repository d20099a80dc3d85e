/*
 * Validates the visibility settings of a permissions object and normalizes it in place, clearing
 * the team or user IDs that the chosen visibility does not use. It returns at most one error, and
 * none when VISIBLE_TO is null or not a known value.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Validation;

namespace NorvoNo {
    public static class PermissionsInfoExtensions {
        public static IEnumerable<ValidationError> Validate(this PermissionsInfo permissionsInfo) {
            var errors = new List<ValidationError>();

            string message = string.Empty;
            ValidationErrorType errorType = ValidationErrorType.None;

            if (permissionsInfo.VISIBLE_TO != null) {
                // Compared upper-cased, so 'team' and 'Team' both match.
                switch (permissionsInfo.VISIBLE_TO.ToUpperInvariant()) {
                    case "EVERYONE":
                    case "OWNER":
                        permissionsInfo.VISIBLE_TEAM_ID = null;
                        permissionsInfo.VISIBLE_USER_IDS = string.Empty;
                        break;
                    case "TEAM":
                        // Team visibility needs a positive team ID; e.g. ID 0 gives the
                        // incorrect-team error and keeps the user IDs.
                        if (permissionsInfo.VISIBLE_TEAM_ID != null && permissionsInfo.VISIBLE_TEAM_ID.Value > 0) {
                            permissionsInfo.VISIBLE_USER_IDS = string.Empty;
                        }
                        else {
                            message = ResourceName.PermissionsIncorrectTeamError.ToLocalized();
                            errorType = ValidationErrorType.PermissionsIncorrectTeam;
                        }
                        break;
                    case "INDIVIDUALS":
                        if (!String.IsNullOrEmpty(permissionsInfo.VISIBLE_USER_IDS) && permissionsInfo.VISIBLE_USER_IDS.Split(',').Length > 0) {
                            permissionsInfo.VISIBLE_TEAM_ID = null;
                        }
                        else if (permissionsInfo.VISIBLE_TEAM_ID == null) {
                            message = ResourceName.PermissionsIncorrectIndividualError.ToLocalized();
                            errorType = ValidationErrorType.PermissionsIncorrectIndividual;
                        }
                        break;
                }
            }

            // Only a nonblank message adds an error, with the localized visibility label as the
            // property name and the message repeated as the value.
            if (!string.IsNullOrWhiteSpace(message)) {
                errors.Add(new ValidationError() {
                    Message = message,
                    ErrorType = errorType,
                    PropertyName = ResourceName.PermissionsInfo_Visibility.ToLocalized(),
                    PropertyValue = message,
                    MaxLength = 0
                });
            }

            return errors;
        }
    }
}
