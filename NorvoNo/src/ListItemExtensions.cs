/*
 * Builds a placeholder detail header from a list row's title, subtitle and icon URL; a null header
 * gives null.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo {
    public static class ListItemExtensions {
        public static DetailHeaderInfo ToPlaceholderDetailHeaderInfo(this ListHeader listHeader, string objectName) {
            if (listHeader == null) {
                return null;
            }

            var fields = new List<EntityField>();
            DetailHeaderInfo headerInfo = new DetailHeaderInfo();

            // Tickets, matched ignoring case, put the title in TICKET_NAME and the subtitle as
            // TICKET_NUMBER in a highlight item; every other object puts the title in RECORD_NAME
            // and drops the subtitle.
            if (string.Equals(objectName, "Ticket", StringComparison.OrdinalIgnoreCase)) {
                fields.Add(new EntityField() { FIELD_ID = "TICKET_NAME", STRING_VALUE = listHeader.TITLE?.STRING_VALUE });

                headerInfo.HIGHLIGHT_RENDER_ITEMS = new List<EntityRenderItem>() {
                    new EntityRenderItem() {
                        FIELDS = new List<EntityField>() {
                            new EntityField () { FIELD_ID = "TICKET_NUMBER", STRING_VALUE = listHeader.SUBTITLE?.STRING_VALUE }
                        }
                    }
                };
            }
            else {
                fields.Add(new EntityField() { FIELD_ID = "RECORD_NAME", STRING_VALUE = listHeader.TITLE?.STRING_VALUE });
            }

            headerInfo.FIELDS = fields;
            // A missing icon leaves the image URL null.
            headerInfo.IMAGE_URL = listHeader.ICON?.IMAGE_URL;

            return headerInfo;
        }
    }
}
