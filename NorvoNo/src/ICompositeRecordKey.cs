/*
 * Identifies a record by type name plus numeric id; it is declared outside the NorvoNo namespace.
 */
using NorvoNo.BL.Contracts;

public interface ICompositeRecordKey
{
    string RECORD_TYPE { get; set; }
    long RECORD_ID { get; set; }
}
