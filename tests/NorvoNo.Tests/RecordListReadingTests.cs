/*
 * Checks that lists of list rows read back intact from the two wire formats the app reads, and
 * that a task the app writes as JSON parses strictly. The protobuf test writes rows with the
 * library's own serializer and reads them with the app's reader, so matching values show both
 * sides agree on member numbers and on how dates, decimals and string lists are encoded. The JSON
 * test feeds hand-written text with an extra nested key to the app's record-list reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorvoNo;
using NorvoNo.BL;
using NorvoNo.JSON;
using NorvoNo.ProtocolBuffers;
using Xunit;

namespace NorvoNo.Tests
{
	public class RecordListReadingTests
	{
		/// <summary>
		/// Between them the two rows fill a string title, a date and a decimal side detail, and a
		/// string list, so each value kind is read back; the second row sets no SIDE_DETAIL.
		/// </summary>
		static List<ListHeader> SampleRows() => new List<ListHeader>
		{
			new ListHeader { ID = 7, OBJECT_NAME = "CONTACT", TITLE = new FieldValue { STRING_VALUE = "Ada Lovelace" },
				SIDE_DETAIL = new FieldValue { DATE_VALUE = new DateTime(2026, 3, 4, 5, 6, 7), DECIMAL_VALUE = 12.5m } },
			new ListHeader { ID = 9, OBJECT_NAME = "CONTACT", TITLE = new FieldValue { STRING_VALUE = "Alan Turing", STRING_VALUES = new List<string> { "a", "b" } } },
		};

		[Fact]
		public void ProtobufRecordListReadsAtTheProtoMemberNumbers()
		{
			var stream = new MemoryStream();
			ProtoBuf.Serializer.Serialize(stream, SampleRows());
			// After writing, the position sits at the end, so without rewinding the reader would
			// start with nothing left to read.
			stream.Position = 0;

			var rows = AlrivanProtoBufSerializer.Deserialize<List<ListHeader>>(stream);

			Assert.Equal(2, rows.Count);
			Assert.Equal(7, rows[0].ID);
			Assert.Equal("Ada Lovelace", rows[0].TITLE.STRING_VALUE);
			Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), rows[0].SIDE_DETAIL.DATE_VALUE);
			Assert.Equal(12.5m, rows[0].SIDE_DETAIL.DECIMAL_VALUE);
			Assert.Equal(new[] { "a", "b" }, rows[1].TITLE.STRING_VALUES);
		}

		[Fact]
		public void JsonRecordListReadsUpperSnakeKeysAndSkipsUnknownOnes()
		{
			var json = "[{\"ID\":7,\"OBJECT_NAME\":\"CONTACT\",\"UNKNOWN_KEY\":{\"X\":[1,2]},\"TITLE\":{\"STRING_VALUE\":\"Ada Lovelace\"}," +
				"\"SIDE_DETAIL\":{\"DATE_VALUE\":\"2026-03-04T05:06:07\"}},{\"ID\":9,\"TITLE\":{\"STRING_VALUE\":\"Alan Turing\"}}]";

			var rows = Serializer.JsonToRecordList<ListHeader>(json);

			Assert.Equal(2, rows.Count);
			Assert.Equal("Ada Lovelace", rows[0].TITLE.STRING_VALUE);
			Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), rows[0].SIDE_DETAIL.DATE_VALUE);
			Assert.Equal(9, rows[1].ID);
			// Text that is only whitespace gives null, not an empty list.
			Assert.Null(Serializer.JsonToRecordList<ListHeader>("  "));
		}

		[Fact]
		public void ATaskWrittenAsJsonWithAnApostropheInItsTitleReadsBackWithAStrictReader()
		{
			var json = new AlrivanJsonWriters().WriteTask(new Task { TITLE = "Call Clara's office" });

			// System.Text.Json by default does not accept single-quoted strings, so parsing here
			// shows the apostrophe was written in a form a strict reader takes.
			Assert.Equal("Call Clara's office", System.Text.Json.JsonDocument.Parse(json).RootElement.GetProperty("TITLE").GetString());
		}
	}
}
